/*
 * Checks that ServerCallManager refuses a method outside the interface it was given.
 */
using Microsoft.AspNetCore.SignalR.Client;
using NordaDor.Client;

namespace NordaDor.Tests
{
    public class ServerCallManagerTests
    {
        [Fact]
        public void InvokeMethodRefusesAMethodOutsideItsInterface()
        {
            var hub = new HubConnectionBuilder().WithUrl("http://127.0.0.1/hub").Build();
            var calls = new F4P4Client.ServerCallManager(hub, typeof(ISignalIRServer));
            var outside = typeof(AssetControllerServer).GetMethod(nameof(AssetControllerServer.DownloadAssetData))!;

            // The hub is built but never started, so the expected NotSupportedException has to
            // come from the interface check rather than from a send.
            Assert.Throws<NotSupportedException>(() => calls.InvokeMethod(outside, new object?[] { 1, 2 }));
        }
    }
}
