using System.Net;
using System.Net.Sockets;

/// <summary>
/// Shared by the test projects (each links this file): a free port on 127.0.0.1 for the stand-ins
/// a test starts.
/// </summary>
internal static class TestPorts
{
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
