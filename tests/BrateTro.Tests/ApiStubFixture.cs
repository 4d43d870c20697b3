/*
 * Shared xUnit fixture for the "api" collection: it starts one ApiServer on a loopback port and
 * points the static Service.ApiPath at it. Every test class in the collection uses this same
 * server until Dispose stops it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ApiStub;
using Xunit;

namespace BrateTro.Tests
{
    /// <summary>
    /// Starts the web API's replacement on a free loopback port and points Service.ApiPath at it.
    /// </summary>
    public class ApiStubFixture : IDisposable
    {
        private readonly ApiServer server;

        public ApiStubFixture()
        {
            // Binding port 0 lets the system pick a free port, which is read back and released
            // before ApiServer listens on it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ApiPath = "http://127.0.0.1:" + port;
            server = new ApiServer(ApiPath + "/", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            server.Start();
            Service.Service.ApiPath = ApiPath;
        }

        public string ApiPath { get; private set; }

        public void Dispose()
        {
            server.Stop();
        }
    }

    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiStubFixture>
    {
    }
}
