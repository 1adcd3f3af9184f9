/*
 * A background task that renews the access token on a fixed minute interval through
 * AppService.refreshAccessToken, and skips the renewal while the backend is unreachable.
 */
using Matcha.BackgroundService;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using XamarinApp.Services;

namespace XamarinApp.Services
{
    class PeriodicRefreshTokenCall : IPeriodicTask
    {
        public PeriodicRefreshTokenCall(int minutes)
        {
            this.Interval = TimeSpan.FromMinutes(minutes);
        }

        public TimeSpan Interval { get; set; }

        public async Task<bool> StartJob()
        {
            try
            {


                var conected = await ConnectivityService.IsConnectionAvailableAsync();

                // Offline runs still return true, and only an exception from the refresh returns
                // false.
                if (!conected)
                {
                    return true;
                }

                await AppService.refreshAccessToken();

                return true;
            }
            catch (Exception ex)
            {

                return false;
            }
        }
    }
}
