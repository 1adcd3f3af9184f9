using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using XamarinApp;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XamarinApp.Tests
{
    /// <summary>The server stand-in on a free port and the app started by the host, once for all tests.</summary>
    public static class Start
    {
        static readonly Lazy<App> started = new Lazy<App>(() =>
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = Assembly.Load("Server").EntryPoint;
            new Thread(() => server.Invoke(null, new object[] { new[] { port.ToString() } })) { IsBackground = true }.Start();
            Url = $"http://127.0.0.1:{port}";
            for (int i = 0; i < 100 && !Plugin.Connectivity.CrossConnectivity.Current.IsRemoteReachable(Url).Result; i++)
                Thread.Sleep(100);
            return Host.Program.Start(Url);
        });

        public static string Url;
        public static App App => started.Value;

        /// <summary>Waits until the condition holds (the app's handlers are async void).</summary>
        public static async Task Until(Func<bool> condition, int seconds = 20)
        {
            for (var end = DateTime.Now.AddSeconds(seconds); !condition() && DateTime.Now < end;)
                await Task.Delay(50);
            Assert.True(condition(), string.Join("\n", Host.Program.Alerts));
        }
    }
}
