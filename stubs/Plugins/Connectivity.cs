// Stand-in for Plugin.Connectivity (not served here): a real TCP probe of the host. Where the
// address names its own port, that port is probed instead of the one passed in.
using System;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Plugin.Connectivity
{
    public class CrossConnectivity : IDisposable
    {
        public static CrossConnectivity Current { get; } = new CrossConnectivity();

        public async Task<bool> IsRemoteReachable(string host, int port = 80, int msTimeout = 5000)
        {
            if (Uri.TryCreate(host, UriKind.Absolute, out var uri))
            {
                host = uri.Host;
                if (!uri.IsDefaultPort) port = uri.Port;
            }
            try
            {
                using (var client = new TcpClient())
                {
                    var connect = client.ConnectAsync(host, port);
                    return await Task.WhenAny(connect, Task.Delay(msTimeout)) == connect && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose() { }
    }
}
