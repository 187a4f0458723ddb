/*
 * Turns a metadata token from this module into a runtime type handle; the second type only holds a
 * static method with an empty body.
 */
namespace App.Interop
{
    /// <summary>
    /// 按本模块的元数据标记取类型句柄
    /// </summary>
    internal static class TokenResolver
    {
        internal static System.RuntimeTypeHandle LiUuPL1VyWEaR(int token)
        {
            // The token is resolved in the module that declares TokenResolver, so it must name a
            // type defined there.
            return typeof(TokenResolver).Module.ResolveType(token).TypeHandle;
        }
    }

    internal partial class DelegateFieldBinder
    {
        // 混淆器在基类构造调用处放的代理调用；基类为 object，无事可做
        static void kuoxiYVudw88YhjdrXhb(object o) { }
    }
}
