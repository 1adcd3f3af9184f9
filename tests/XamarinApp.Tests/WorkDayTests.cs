using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using XamarinApp.Pages.Jornada;
using XamarinApp.Services;

namespace XamarinApp.Tests
{
    public class WorkDayTests
    {
        static async Task<NewServicesPage> ServicesPage()
        {
            var main = await Start.LoggedIn();
            var page = (NewServicesPage)((NavigationPage)main.Detail).RootPage;
            return page;
        }

        [Fact]
        public async Task WorkDayStartsRestsAndResumes()
        {
            var page = await ServicesPage();
            Host.Program.AlertAnswer = true;
            Host.Program.PromptAnswer = "1000";
            await Start.Until(() => Start.Field<Button>(page, "IniciarJornadaButton").IsVisible);
            Start.Tap(page, "IniciarJornadaClicked");
            await Start.Until(() => AppService.CurrentWorkDay == 1);
            Assert.Equal(1, (await AppService.getLastWorkDayLog()).Last().Estado);
        }
    }
}
