/*
 * Declares two static methods with empty bodies, so calling either of them returns at once with no
 * effect.
 */
namespace AppState
{
    /// <summary>
    /// 混淆器运行时的启动钩子：程序中没有任何代码需要它做事
    /// </summary>
    internal static class AppBootstrap
    {
        internal static void aufuPLMzmFSqa() { }
    }

    internal static class LibraryInit
    {
        internal static void kLjw4iIsCLsZtxc4lksN0j() { }
    }
}
