/*
 * Walks driver 001102 through a whole work day on the services page: start the day, take and end a
 * rest, then open the single service, start it, finish its stops, end it, and end the day. Each
 * step is confirmed by polling AppService work-day state or service flags. Ending the day must
 * return to login with a confirmation alert.
 */
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XamarinForms.CollectionView;
using Xamarin.Forms;
using Xunit;
using XamarinApp.Models;
using XamarinApp.Pages;
using XamarinApp.Pages.Jornada;
using XamarinApp.Services;

namespace XamarinApp.Tests
{
    public class WorkDayTests
    {
        [Fact]
        public async Task WorkDayStartsRestsAndEndsOnceItsServiceIsDone()
        {
            var main = await Start.LoggedIn("001102");
            var page = (NewServicesPage)((NavigationPage)main.Detail).RootPage;
            // Preset answers make confirmations accept and prompts return 1000, so the button
            // handlers run without waiting for input.
            Host.Program.AlertAnswer = true;
            Host.Program.PromptAnswer = "1000";

            await Start.Click(page, "IniciarJornadaButton", "IniciarJornadaClicked");
            await Start.Until(() => AppService.CurrentWorkDay == 1);
            Start.Tap(page, "RefreshView_Refreshing");
            await Start.Click(page, "IniciarDescansoButton", "IniciarDescansoClicked");
            await Start.Until(() => AppService.CurrentWorkDay == 3);
            await Start.Click(page, "FinalizarDescansoButton", "FinalizarDescansoClicked");
            await Start.Until(() => AppService.CurrentWorkDay == 4);
            // Besides the in-memory state, the newest logged work-day entry must also reach Estado
            // 4 before the service is touched.
            await Start.Until(() => AppService.getLastWorkDayLog().Result[0].Estado == 4);

            // The day ends only once its service is started and finished on its detail page.
            var service = (await AppService.GetAllServices()).Single();
            // Tapping that service's row opens its detail page, pushed onto the page's navigation
            // stack.
            await Start.TapRow<Service>(page, "servicesListView", s => s.Id == service.Id);
            await Start.Until(() => page.Navigation.NavigationStack.Last() is NewServicesDetailPage);
            var detail = (NewServicesDetailPage)page.Navigation.NavigationStack.Last();
            await Start.Click(detail, "StartServiceButton", "OnStartService");
            await Start.Until(() => AppService.isServiceStarted(service.Id).Result);
            await Start.FinishStops(detail);
            await Start.Click(detail, "EndServiceButton", "OnEndService");
            await Start.Until(() => AppService.isServiceDone(service.Id).Result);

            Start.Tap(page, "RefreshView_Refreshing");
            await Start.Click(page, "FinalizarJornadaButton", "FinalizarJornadaClicked");
            // Ending the day logs the driver out, so the app's main page becomes a login page.
            await Start.Until(() => Start.App.MainPage is NewLoginPage);
            Assert.Contains("Jornada Finalizada: La jornada se ha finalizado", Host.Program.Alerts);
        }
    }
}
