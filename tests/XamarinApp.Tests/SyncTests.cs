/*
 * Covers offline sync and concurrent reloads. An HMD record logged while the server is unreachable
 * stays unsynced until the periodic services refresh sends it. Two reloads started together must
 * leave exactly services 101 and 102.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using XamarinApp.LocalDB;
using XamarinApp.Models;
using XamarinApp.Services;

namespace XamarinApp.Tests
{
    public class SyncTests
    {
        [Fact]
        public async Task RegisterSavedOfflineIsSentByTheServicesRefreshOnceTheServerIsReachable()
        {
            await Start.LoggedIn();
            var conductor = AppService.GetConductor();
            var dia = DateTime.Today.AddDays(-3);
            var db = await LocalDatabase.Instance;
            var server = ConnectivityService.Adress;
            // Loopback port 1 normally has no listener, so the record must stay local; finally
            // restores the real address even if an assertion fails.
            ConnectivityService.Adress = "http://127.0.0.1:1";
            try
            {
                await AppService.logRegistroHMD(new RegistroHMD
                    { IdConductor = conductor.IDconductor, IdEmpresa = conductor.IdEmpresa, FechaEstructura = dia, Maletas = 7, FechaHoraCreacion = DateTime.Now });
                Assert.Contains(await db.GetRegistrosHMDNotSynced(), r => r.FechaEstructura == dia);
            }
            finally
            {
                ConnectivityService.Adress = server;
            }
            // Runs the last registered job of that type; it must report success and clear the
            // record.
            Assert.True(await BackgroundTests.Registered().Last(t => t.GetType().Name == "PeriodicRefreshServices").StartJob());
            Assert.DoesNotContain(await db.GetRegistrosHMDNotSynced(), r => r.FechaEstructura == dia);
            Assert.Equal("7", (await AppService.GetHMD(dia))["Maletas"]);
        }

        [Fact]
        public async Task ReloadsAskedAtOnceRunOneAfterTheOther()
        {
            await Start.LoggedIn();
            await Task.WhenAll(AppService.pushChangesAndReloadDb2(borrar: true), AppService.pushChangesAndReloadDb2(borrar: true));
            // Ids 101 and 102 must each appear once after both reloads; sorting ignores list
            // order.
            Assert.Equal(new[] { 101L, 102L }, (await AppService.GetAllServices()).Select(s => s.Id).OrderBy(id => id));
        }
    }
}
