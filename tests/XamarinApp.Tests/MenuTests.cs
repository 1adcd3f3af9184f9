/*
 * Checks that each side-menu entry shows its page in the detail area. Also checks that closing the
 * session returns to login and stops the services page's timer.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using XamarinApp.Pages;
using XamarinApp.Pages.Jornada;

namespace XamarinApp.Tests
{
    public class MenuTests
    {
        [Theory]
        [InlineData("btnJornada_Clicked", typeof(NewServicesPage))]
        [InlineData("btnAyer_Clicked", typeof(NewServicesPage))]
        [InlineData("btnManyana_Clicked", typeof(NewServicesPage))]
        [InlineData("btnInformacion_Clicked", typeof(InfoPage))]
        [InlineData("btnHMD_Clicked", typeof(HistoricoHMD))]
        [InlineData("consultaHMD_Clicked", typeof(HMDPage))]
        [InlineData("averiasLayout_Clicked", typeof(AveriasPage))]
        [InlineData("btnSoporte_Clicked", typeof(SoportePage))]
        public async Task EachMenuEntryOpensItsPage(string entry, Type page)
        {
            var main = await Start.LoggedIn();
            Xamarin.DateTimePopups.DateTimePopups.Picked = DateTime.Today;
            // Before the history page opens, it is given an HMD record dated today for the
            // logged-in driver.
            if (page == typeof(HistoricoHMD))
                await Services.AppService.logRegistroHMD(new Models.RegistroHMD
                    { IdConductor = Services.AppService.GetConductor().IDconductor, FechaEstructura = DateTime.Today, Maletas = 2 });
            // A blank detail page is put in first, so the services page shown after login can't
            // satisfy the wait for the three day entries.
            main.Detail = new NavigationPage(new ContentPage());
            Start.Tap(main.Master, entry);
            await Start.Until(() => ((NavigationPage)main.Detail).RootPage.GetType() == page);
        }

        [Fact]
        public async Task CloseSessionReturnsToTheLoginPage()
        {
            var main = await Start.LoggedIn();
            var services = ((NavigationPage)main.Detail).RootPage;
            await Start.Until(() => Start.Field<System.Timers.Timer>(services, "timer") != null);
            // The close-session prompt is answered yes.
            Host.Program.AlertAnswer = true;
            Start.Tap(main.Master, "btnCerrarSesion_Clicked");
            await Start.Until(() => Start.App.MainPage is NewLoginPage);
            // A null timer field shows that the services page stopped its refresh on logout.
            Assert.Null(Start.Field<System.Timers.Timer>(services, "timer"));
        }
    }
}
