/*
 * Holds the backend base address and request timeout as mutable static fields that every service
 * constructor reads, and checks whether that backend can be reached and how long a check takes.
 * Both checks use the Plugin.Connectivity reachability call, and the emulator host address gets
 * separate handling.
 */
using Plugin.Connectivity;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
namespace XamarinApp.Services
{
    public static  class ConnectivityService
    {
        public static string DNSBeta = "https://ws-app-prod.example";
        public static string DNS2 = "https://ws-app-prod2.example";
        public static string DNS1 = "https://ws-app-test.example";
        /// <summary>
        /// Starts on DNS1, and reassigning it only affects service objects created afterwards.
        /// </summary>
        public static  string Adress =DNS1;
        /// <summary>
        /// Seconds, which the services convert with TimeSpan.FromSeconds.
        /// </summary>
        public static int TimeOut = 60;
        public static async Task<bool> IsConnectionAvailableAsync()
        {
            try
            {

                var current = Xamarin.Essentials.Connectivity.NetworkAccess;

                // Without full internet access the remote probe is skipped and the result is
                // false.
                if (current != NetworkAccess.Internet)
                    return false;

                var reachable = false;
                if (Adress.Contains("10.0.2.2"))
                {
                     // Emulator host address: it is probed on a fixed local port instead of 443,
                     // with the same 3-second limit.
                     reachable = await CrossConnectivity.Current.IsRemoteReachable("https://10.0.2.2", 44318, 3000);
                    return reachable;
                }
                else
                {
                     reachable = await CrossConnectivity.Current.IsRemoteReachable(Adress, 443, 3000);
                    return reachable;
                }
             

            }
            catch (Exception ex)
            {
                // Any failure in the probe counts as unreachable.
                return false;
            }

        }


        /// <summary>
        /// Returns milliseconds for one reachability probe: 0 for the emulator host, 10000 when the
        /// probe fails within its 10-second limit, otherwise the elapsed wall time. For example, a
        /// probe that finishes 250 ms after start returns about 250.
        /// </summary>
        public static async Task<double> GetConnectionTime()
        {
            var start = DateTime.Now;
            if (Adress.Contains("10.0.2.2"))
            {
                return 0;
            }
            if (await CrossConnectivity.Current.IsRemoteReachable(Adress, 443 , 10000) == false)
                {
                return 10000;
            }
            var finish = DateTime.Now;
            return (finish - start).TotalMilliseconds;
        }

    }
}
