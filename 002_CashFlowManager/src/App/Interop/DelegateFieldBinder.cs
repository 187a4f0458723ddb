/*
 * Fills the public fields of a type found by row number with delegates, one per field, built from
 * methods in the same module. Each field's own metadata token is shifted into a method token, that
 * method is resolved, and a delegate of the resolved type is stored in the field. Every reflection
 * step goes through a small non-inlined wrapper that takes object arguments. The static
 * constructor runs the bootstrap and caches a manifest module, and every later lookup resolves its
 * tokens against that cached module.
 */
namespace App.Interop
{
    using System;
    using System.Runtime.CompilerServices;

    internal partial class DelegateFieldBinder
    {
        /// <summary>
        /// Set once by the static constructor; BindDelegateFields resolves both its type token and
        /// every method token against this module, so both must be defined in it.
        /// </summary>
        internal static object OwnerModule;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateFieldBinder()
        {
            InitializeRuntime();
            kuoxiYVudw88YhjdrXhb(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveModuleType(object module, int token)
        {
            return ((System.Reflection.Module) module).ResolveType(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMetadataToken(object member)
        {
            return ((System.Reflection.MemberInfo) member).MetadataToken;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveMethodHandle(object module, int token)
        {
            return ((System.Reflection.Module) module).ResolveMethod(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDelegateFrom(Type type, object method)
        {
            return Delegate.CreateDelegate(type, (System.Reflection.MethodInfo) method);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFieldValue(object field, object target, object value)
        {
            ((System.Reflection.FieldInfo) field).SetValue(target, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            AppState.AppBootstrap.aufuPLMzmFSqa();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateFieldBinder()
        {
            InitializeRuntime();
            // The type is resolved from a fixed token through TokenResolver, and only its assembly
            // is kept, so OwnerModule becomes that assembly's manifest module.
            OwnerModule = GetManifestModule(ToType(GetModuleTypeHandle(33554496)).Assembly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle GetModuleTypeHandle(int token)
        {
            return TokenResolver.LiUuPL1VyWEaR(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ToType(System.RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetManifestModule(object assembly)
        {
            return ((System.Reflection.Assembly) assembly).ManifestModule;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindDelegateFields(int typemdt)
        {
            System.Type type2;
            System.Reflection.FieldInfo info;
            System.Reflection.MethodInfo info2;
            System.Reflection.FieldInfo[] infoArray;
            // typemdt is a row number; adding 0x2000000 puts it in the TypeDef token range, e.g.
            // typemdt 5 gives token 0x2000005.
            type2 = ResolveModuleType(OwnerModule, 0x2000000 + typemdt);
            infoArray = type2.GetFields();
            for (int num2 = 0; num2 < infoArray.Length; num2++)
            {
                info = infoArray[num2];
                // Field tokens lie in the 0x04 table, so adding 0x6000000 moves them to 0x0A, e.g.
                // field 0x04000003 gives 0x0A000003; ResolveMethod throws if that token names no
                // method.
                info2 = (System.Reflection.MethodInfo) ResolveMethodHandle(OwnerModule, GetMetadataToken(info) + 0x6000000);
                // The delegate's type is type2 itself, so type2 must be a delegate type matching
                // each method's signature, and the null target works only because every field is
                // static.
                SetFieldValue(info, null, (System.MulticastDelegate) CreateDelegateFrom(type2, info2));
            }
        }

        internal delegate void VoidHandler(object o);
    }
}
