/*
 * Checks the background work that login sets up. Registered reads the background service's private
 * factory dictionary by reflection and calls each factory, so the tests get fresh task objects.
 * One test logs in twice and runs every registered task. The other drives the app through sleep
 * and resume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Matcha.BackgroundService;
using Xunit;
using XamarinApp.Services;

namespace XamarinApp.Tests
{
    public class BackgroundTests
    {
        /// <summary>The periodic tasks the app has registered with the background service.</summary>
        internal static List<IPeriodicTask> Registered() =>
            ((Dictionary<Type, Func<IPeriodicTask>>)typeof(BackgroundAggregatorService).GetField("factories", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(BackgroundAggregatorService.Instance)).Values.Select(f => f()).ToList();

        [Fact]
        public async Task EachLoginRegistersTokenResponseTimeAndServicesRefreshesOnceThatRun()
        {
            // Logging in twice checks that a second login still leaves exactly the same three
            // tasks, since the dictionary holds one factory per type.
            await Start.LoggedIn();
            await Start.LoggedIn();
            var tasks = Registered();
            Assert.Equal(new[] { "PeriodicRefreshResponseTime", "PeriodicRefreshServices", "PeriodicRefreshTokenCall" },
                tasks.Select(t => t.GetType().Name).OrderBy(n => n));
            // The token is kept here so that the refresh task's effect shows up as a changed value
            // after the jobs run.
            var token = AppService.AccessToken;
            foreach (var task in tasks)
                Assert.True(await task.StartJob());
            Assert.NotEqual(token, AppService.AccessToken);
            Assert.NotNull(await AppService.getConfiguracionGeneral());
        }

        [Fact]
        public async Task BackgroundServiceStopsOnSleepAndRunsAgainOnResume()
        {
            await Start.LoggedIn();
            Assert.True(BackgroundAggregatorService.IsRunning);
            Start.App.SendSleep();
            Assert.False(BackgroundAggregatorService.IsRunning);
            // Sleep also sets the app's background flag, and resume clears it again.
            Assert.True(AppService.SegundoPlano);
            Start.App.SendResume();
            Assert.True(BackgroundAggregatorService.IsRunning);
            Assert.False(AppService.SegundoPlano);
        }
    }
}
