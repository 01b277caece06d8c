/*
 * Declares the managed event interface for the binder's install-progress callbacks; its attribute
 * names the source interface and the provider class behind the event.
 */
namespace StoreDrmUtilityLib
{

[global::System.Runtime.InteropServices.ComEventInterface(typeof(global::StoreDrmUtilityLib._IPsnLicenseBinderEvents), typeof(global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_EventProvider))]
[global::System.Runtime.InteropServices.ComVisible(false)]
public interface _IPsnLicenseBinderEvents_Event
{
    event global::StoreDrmUtilityLib._IPsnLicenseBinderEvents_Fire_InstallProgressEventHandler Fire_InstallProgress;
}
}
