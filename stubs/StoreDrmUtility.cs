// Stand-in for the StoreDrmUtility COM server: the DllImports of StoreDrmUtility.c, and the .NET Framework's part that makes a COM object's event provider.
namespace StoreDrmUtilityLib.Stubs
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    internal static class StoreDrmUtility
    {
        [global::System.Runtime.InteropServices.DllImport("StoreDrmUtility")]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        internal static extern object CreateBinder();

        [global::System.Runtime.InteropServices.DllImport("StoreDrmUtility")]
        internal static extern bool FireInstallProgress([MarshalAs(UnmanagedType.IUnknown)] object binder, int hrCurrent, [MarshalAs(UnmanagedType.BStr)] string bstrErrDescription, ulong installed, ulong total);

        internal static T Events<T>(object comObject)
        {
            ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            // Each call builds a new provider in this stub, unlike the .NET Framework, which keeps
            // one provider per COM object and event interface.
            return (T)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { comObject }, null);
        }
    }
}
