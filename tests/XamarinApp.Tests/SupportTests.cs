/*
 * Drives the support screens of a logged-in app from its menu. The info page must show driver code
 * 001101 and the company AppService reports. The support page must reject an empty suggestion,
 * send a filled one, record the failed mail as an uploaded error, and request a tel: link for its
 * number.
 */
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using XamarinApp.LocalDB;
using XamarinApp.Pages;

namespace XamarinApp.Tests
{
    public class SupportTests
    {
        [Fact]
        public async Task InfoShowsTheDriverAndCompany()
        {
            var main = await Start.LoggedIn();
            Start.Tap(main.Master, "btnInformacion_Clicked");
            // Navigation completes asynchronously, so the test polls until the detail root is an
            // InfoPage before casting it.
            await Start.Until(() => ((NavigationPage)main.Detail).RootPage is InfoPage);
            var info = (InfoPage)((NavigationPage)main.Detail).RootPage;
            Assert.Equal("001101", Start.Field<Label>(info, "codigoChoferLabel").Text);
            Assert.Equal(Services.AppService.GetConductor().Empresa, Start.Field<Label>(info, "nombreEmpresaLabel").Text);
        }

        /// <summary>No mail server is reachable here: the app reports the failed mail through its error upload.</summary>
        [Fact]
        public async Task SuggestionIsSentAndAFailedMailIsUploadedAsAnError()
        {
            var main = await Start.LoggedIn();
            Start.Tap(main.Master, "btnSoporte_Clicked");
            await Start.Until(() => ((NavigationPage)main.Detail).RootPage is SoportePage);
            var soporte = (SoportePage)((NavigationPage)main.Detail).RootPage;
            Start.Tap(soporte, "EnviarSugerencia");
            // An empty entry must produce this alert before anything is sent.
            await Start.Until(() => Host.Program.Alerts.Contains("Atención: No puedes enviar una sugerencia vacía"));

            Start.Field<Entry>(soporte, "entrySugerencia").Text = "El GPS tarda en conectar";
            Start.Tap(soporte, "EnviarSugerencia");
            await Start.Until(() => Host.Program.Alerts.Contains("Enviado: Mensaje enviado correctamente"));
            var db = await LocalDatabase.Instance;
            // LastSynced not earlier than FechaHora shows the error record was uploaded after it
            // was logged, not merely stored.
            await Start.Until(() => db.GetAllErrores().Result.Any(e => e.Titulo == "Error al enviar correo" && e.LastSynced >= e.FechaHora));

            Start.Tap(soporte, "PhoneNumberTapped");
            // The tap must leave a tel: link with the page's number among Opened.Requests.
            Assert.Contains("tel:" + soporte.Telefono, Xamarin.Essentials.Opened.Requests);
        }
    }
}
