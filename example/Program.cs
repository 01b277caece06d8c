/*
 * Drives a simulated licence install. It creates a binder COM object and gets its install-progress
 * event interface. It subscribes a handler that prints each report and asks to cancel once more
 * than half the bytes are in. It then fires reports in 250-byte steps until one comes back
 * cancelled, and finally unsubscribes and disposes the event interface.
 */
namespace StoreDrmUtilityLib.Example
{
    using System;
    using StoreDrmUtilityLib.Stubs;

    internal static class Program
    {
        private static void Main()
        {
            object binder = StoreDrmUtility.CreateBinder();
            _IPsnLicenseBinderEvents_Event events = StoreDrmUtility.Events<_IPsnLicenseBinderEvents_Event>(binder);
            _IPsnLicenseBinderEvents_Fire_InstallProgressEventHandler handler = (int hrCurrent, string bstrErrDescription, ulong installed, ulong total, ref bool cancel) =>
            {
                Console.WriteLine("progress 0x{0:X8} {1}: {2} of {3} bytes", hrCurrent, bstrErrDescription, installed, total);
                // With total 1000, the reports at 0, 250 and 500 leave cancel false, because 1000
                // does not exceed 1000; the report at 750 sets it, because 1500 does.
                cancel = installed * 2 > total;
            };
            events.Fire_InstallProgress += handler;
            for (ulong installed = 0; installed <= 1000; installed += 250)
            {
                // A true result is taken as a cancelled install and ends the loop, which happens
                // here at 750 bytes.
                if (StoreDrmUtility.FireInstallProgress(binder, 0, "licence.dat", installed, 1000))
                {
                    Console.WriteLine("install cancelled");
                    break;
                }
            }
            events.Fire_InstallProgress -= handler;
            ((IDisposable)events).Dispose();
        }
    }
}
