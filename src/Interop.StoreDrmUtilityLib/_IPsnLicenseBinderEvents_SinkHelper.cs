/*
 * Receives install-progress callbacks from the COM source and forwards them to one managed
 * handler. Any cancel flag the handler sets travels back through the ref argument.
 */
namespace StoreDrmUtilityLib
{
using System.Runtime.InteropServices;

[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
public sealed class _IPsnLicenseBinderEvents_SinkHelper : global::StoreDrmUtilityLib._IPsnLicenseBinderEvents
{
    
    public _IPsnLicenseBinderEvents_Fire_InstallProgressEventHandler m_Fire_InstallProgressDelegate;
    
    /// <summary>
    /// Advise cookie assigned by the event provider and later used to unadvise this sink.
    /// </summary>
    public int m_dwCookie;
    
    public void Fire_InstallProgress(int hrCurrent, string bstrErrDescription, ulong ullNumOfBytesInstalled, ulong ullTotalNumOfBytes, [In, Out] ref bool pbCancelInstall)
    {
        // Callbacks that arrive before a handler is attached are dropped without error.
        if ((m_Fire_InstallProgressDelegate != null))
        {
            m_Fire_InstallProgressDelegate(hrCurrent, bstrErrDescription, ullNumOfBytesInstalled, ullTotalNumOfBytes, ref pbCancelInstall);
        }
    }
    
    internal _IPsnLicenseBinderEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_Fire_InstallProgressDelegate = null;
    }
}
}
