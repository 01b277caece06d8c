/*
 * Tests how the install-progress event provider relays reports fired on a binder to the subscribed
 * handlers. Each test gets a provider over the binder field and attaches handlers made by Handler,
 * which log their name, arguments and incoming cancel flag into calls. It then fires one fixed
 * report through Fire and checks the log and the returned cancel result. xUnit makes a new class
 * instance for each test, so binder and calls start fresh every time.
 */
namespace StoreDrmUtilityLib.Tests
{
    using System;
    using System.Collections.Generic;
    using StoreDrmUtilityLib.Stubs;
    using Xunit;

    public class EventProviderTests
    {
        private readonly object binder = StoreDrmUtility.CreateBinder();
        private readonly List<string> calls = new List<string>();

        private _IPsnLicenseBinderEvents_Event Events()
        {
            return StoreDrmUtility.Events<_IPsnLicenseBinderEvents_Event>(binder);
        }

        private _IPsnLicenseBinderEvents_Fire_InstallProgressEventHandler Handler(string name, bool cancelInstall = false)
        {
            return (int hrCurrent, string bstrErrDescription, ulong installed, ulong total, ref bool cancel) =>
            {
                calls.Add(string.Format("{0} {1} {2} {3}/{4} {5}", name, hrCurrent, bstrErrDescription, installed, total, cancel));
                // Keeping a flag that an earlier handler set means one cancelling handler is
                // enough for the whole fire.
                cancel = cancel || cancelInstall;
            };
        }

        private bool Fire()
        {
            // These fixed arguments appear in every log entry as "-2147467259 disk full 3/7".
            return StoreDrmUtility.FireInstallProgress(binder, -2147467259, "disk full", 3, 7);
        }

        [global::Xunit.Fact]
        public void SubscribedHandlersEachReceiveProgress()
        {
            _IPsnLicenseBinderEvents_Event events = Events();
            events.Fire_InstallProgress += Handler("a");
            events.Fire_InstallProgress += Handler("b");
            Assert.False(Fire());
            Assert.Equal(new[] { "a -2147467259 disk full 3/7 False", "b -2147467259 disk full 3/7 False" }, calls);
        }

        [global::Xunit.Fact]
        public void HandlerCancelReachesTheServer()
        {
            _IPsnLicenseBinderEvents_Event events = Events();
            events.Fire_InstallProgress += Handler("a", true);
            events.Fire_InstallProgress += Handler("b");
            Assert.True(Fire());
            // The second handler logs True, so the provider is expected to hand the first
            // handler's flag on to later ones.
            Assert.Equal("b -2147467259 disk full 3/7 True", calls[1]);
        }

        [global::Xunit.Fact]
        public void UnsubscribeStopsOnlyThatHandlerAndTheLastDisconnects()
        {
            _IPsnLicenseBinderEvents_Event events = Events();
            _IPsnLicenseBinderEvents_Fire_InstallProgressEventHandler a = Handler("a"), b = Handler("b");
            events.Fire_InstallProgress += a;
            events.Fire_InstallProgress += b;
            events.Fire_InstallProgress -= a;
            // Removing a delegate that was never added is expected to change nothing and not
            // throw.
            events.Fire_InstallProgress -= Handler("never added");
            Fire();
            Assert.Equal(new[] { "b" }, calls.ConvertAll(call => call.Split(' ')[0]));
            events.Fire_InstallProgress -= b;
            Fire();
            // With the last handler removed, the fire adds no entry, so calls still holds only the
            // entry logged for b.
            Assert.Single(calls);
            // Subscribing after the list emptied must connect again, so the next fire reaches a.
            events.Fire_InstallProgress += a;
            Fire();
            Assert.StartsWith("a ", calls[1]);
        }

        [global::Xunit.Fact]
        public void DisposeUnadvisesEveryHandler()
        {
            _IPsnLicenseBinderEvents_Event events = Events();
            events.Fire_InstallProgress += Handler("a");
            events.Fire_InstallProgress += Handler("b");
            ((IDisposable)events).Dispose();
            Fire();
            Assert.Empty(calls);
        }
    }
}
