/*
 * Starts the stub back end once per test class with real Kestrel on port 0. The operating system
 * picks a free loopback port, and Url holds the first address Kestrel reports after StartServer.
 */
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace NordaDor.Tests
{
    /// <summary>
    /// Starts stubs/BackEndServer in-process on a loopback port chosen at run time.
    /// </summary>
    public class BackEndServerFixture : IDisposable
    {
        private readonly WebApplicationFactory<Program> _factory = new();

        public string Url { get; }

        public BackEndServerFixture()
        {
            _factory.UseKestrel(0);
            _factory.StartServer();
            // Addresses are only known once the server has started, so this must follow
            // StartServer.
            Url = _factory.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        }

        public void Dispose() => _factory.Dispose();
    }
}
