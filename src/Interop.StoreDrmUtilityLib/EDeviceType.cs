/*
 * Enumerates device kinds as integer codes exposed to COM under a fixed GUID, with zero meaning
 * unknown.
 */
namespace StoreDrmUtilityLib
{
using System.Runtime.InteropServices;

using System.Runtime.InteropServices.ComTypes;

[global::System.Runtime.InteropServices.GuidAttribute("39FB538B-7EC6-4FF8-B0FB-E34DA7E94FE8")]
public enum EDeviceType
{
    DeviceTypeUnknown = 0,
    DeviceTypePSP = 1,
    DeviceTypePC = 2,
}
}
