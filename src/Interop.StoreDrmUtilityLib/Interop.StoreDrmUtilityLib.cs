/*
 * Declares managed views of COM types: a dispatch-only event interface with one install-progress
 * callback, a delegate with the same parameters and marshalling so managed handlers can be
 * attached, and an enum of device kinds. Warning 1591 is disabled around the block because these
 * public members carry no XML docs.
 */
#pragma warning disable 1591

namespace StoreDrmUtilityLib
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this GUID binds to an existing COM interface, and IDispatch typing means
    /// callers reach members through Invoke by dispatch id.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("EF385446-0051-483F-A16F-5A2584556331")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IPsnLicenseBinderEvents
    {
        /// <summary>
        /// Dispatch id 1 identifies this callback, and InternalCall marks it as having no managed
        /// body. The by-ref bool is marshalled in and out, so a value the handler assigns goes back
        /// to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Fire_InstallProgress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Error)] int hrCurrent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrErrDescription, [System.Runtime.InteropServices.InAttribute()] ulong ullNumOfBytesInstalled, [System.Runtime.InteropServices.InAttribute()] ulong ullTotalNumOfBytes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool pbCancelInstall);
    }

    /// <summary>
    /// The parameters must stay identical to Fire_InstallProgress, including marshalling, for the
    /// handler to match the callback.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IPsnLicenseBinderEvents_Fire_InstallProgressEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Error)] int hrCurrent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrErrDescription, [System.Runtime.InteropServices.InAttribute()] ulong ullNumOfBytesInstalled, [System.Runtime.InteropServices.InAttribute()] ulong ullTotalNumOfBytes, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool pbCancelInstall);

	/// <summary>
	/// Members take implicit values 0, 1 and 2 in declaration order, so reordering them changes the
	/// numbers any unmanaged side sees.
	/// </summary>
	public enum tagDeviceType
	{

		/// <summary>
		/// Value 0, which is also the enum's default.
		/// </summary>
		DeviceTypeUnknown,

		DeviceTypePSP,

		DeviceTypePC,
	}
}
#pragma warning restore 1591
