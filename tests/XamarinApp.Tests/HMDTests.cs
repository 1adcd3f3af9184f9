/*
 * Runs a whole day for driver 002201 and then reads it back. The first service is started, its
 * stops are finished and the service is ended. The day is then closed through the BeldeLix form.
 * After a new login, the HMD query for today must show the entered hours and suitcases and build a
 * control sheet PDF that contains them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XamarinForms.CollectionView;
using Xamarin.Forms;
using Xunit;
using XamarinApp.Pages;
using XamarinApp.Pages.Jornada;
using XamarinApp.Services;

namespace XamarinApp.Tests
{
    public class HMDTests
    {
        [Fact]
        public async Task BeldeLixFormEndsTheDayAndItsHMDIsShownForThatDay()
        {
            var page = await Start.DayStarted("002201");
            // The first row is tapped; the done check below expects it to be service 501.
            await Start.TapRow<Models.Service>(page, "servicesListView", s => true);
            var detail = await Start.Opened<NewServicesDetailPage>(page);
            await Start.Click(detail, "StartServiceButton", "OnStartService");
            await Start.FinishStops(detail);
            await Start.Click(detail, "EndServiceButton", "OnEndService");
            await Start.Until(() => AppService.isServiceDone(501).Result);

            await Start.Click(page, "FinalizarJornadaButton", "FinalizarJornadaClicked");
            var form = await Start.Opened<BeldeLixPage>(page);
            await Start.Until(() => !Start.Field<bool>(form, "cargando") && Start.Field<Entry>(form, "maletasEntry").Text != null);
            Start.Field<TimePicker>(form, "inicioJornadaPicker").Time = new TimeSpan(7, 0, 0);
            Start.Field<TimePicker>(form, "inicioDescansoPicker").Time = new TimeSpan(12, 0, 0);
            Start.Field<TimePicker>(form, "finDescansoPicker").Time = new TimeSpan(13, 0, 0);
            Start.Field<TimePicker>(form, "finJornadaPicker").Time = new TimeSpan(17, 0, 0);
            Start.Field<Entry>(form, "maletasEntry").Text = "3";
            Start.Tap(form, "ConfirmarHMD_Clicked");
            // Confirming the form ends the session, so the app returns to the login page.
            await Start.Until(() => Start.App.MainPage is NewLoginPage);

            var main = await Start.LoggedIn("002201");
            // The date popup is preset to today so that the query picks the day just closed.
            Xamarin.DateTimePopups.DateTimePopups.Picked = DateTime.Today;
            Start.Tap(main.Master, "consultaHMD_Clicked");
            await Start.Until(() => ((NavigationPage)main.Detail).RootPage is HMDPage);
            var hmd = ((NavigationPage)main.Detail).RootPage;
            await Start.Until(() => Start.Field<Label>(hmd, "labelMaletas").Text == "3");
            // 7:00 to 17:00 is ten hours; taking off the 12:00-13:00 break gives 09:00. PadLeft
            // also accepts a label shown as 9:00.
            Assert.Equal("09:00", Start.Field<Label>(hmd, "labelHorasTrabajadas").Text.PadLeft(5, '0'));
            Assert.True(Start.Field<StackLayout>(hmd, "layoutConDescanso").IsVisible);
            Assert.Equal("07:00 12:00 13:00 17:00", string.Join(" ", new[] { "labelInicioJornadaDesc", "labelInicioDescanso", "labelFinDescanso", "labelFinJornadaDesc" }.Select(l => Start.Field<Label>(hmd, l).Text)));

            Start.Tap(hmd, "HojaControl_Clicked");
            await Start.Opened<PdfPage>(hmd);
            // The sheet is read from hojaControl.pdf in the temp folder as Latin1 text, so plain
            // strings inside it can be matched.
            var sheet = System.Text.Encoding.Latin1.GetString(System.IO.File.ReadAllBytes(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hojaControl.pdf")));
            Assert.Contains("Inicio de jornada", sheet);
            Assert.Contains("Maletas 3", sheet);
        }
    }
}
