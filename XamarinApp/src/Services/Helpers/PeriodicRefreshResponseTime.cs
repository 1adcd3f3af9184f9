/*
 * Background job that measures connection response time every Interval, set in seconds by the
 * constructor, and stores it in AppService.RESPONSE_TIME.
 */
using System;
using System.Threading.Tasks;
using Matcha.BackgroundService;

namespace XamarinApp.Services.Helpers
{
    class PeriodicRefreshResponseTime : IPeriodicTask
    {
        public PeriodicRefreshResponseTime(int seconds)
        {
            Interval = TimeSpan.FromSeconds(seconds);
        }

        public TimeSpan Interval { get; set; }

        public async Task<bool> StartJob()
        {
            try
            {
                double responseTime = await ConnectivityService.GetConnectionTime();
                AppService.RESPONSE_TIME = responseTime;
                return true;
                
            }
            catch (Exception)
            {
                // A failed probe stores 10000, so readers see a very slow connection instead of
                // the last good value.
                AppService.RESPONSE_TIME = 10000;
                return true;
            }

        }
    }
}
