/*
 * Covers login at two levels: the login API called directly, and the login page driven by setting
 * its entries and running its handlers. The local LoginPage helper sets the page up like
 * Start.LoggedIn but leaves the tap to the test. Each test can then run Login or BorrarCacheTap
 * itself and wait for the resulting alert.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using XamarinApp.Models;
using XamarinApp.Pages;
using XamarinApp.Services;

namespace XamarinApp.Tests
{
    public class LoginTests
    {
        [Fact]
        public async Task LoginServiceLogsInTheSeedUserAndRefusesAWrongPassword()
        {
            // Reading App starts the test server and the app once, and the connectivity check and
            // API calls below depend on that.
            _ = Start.App;
            Assert.True(await ConnectivityService.IsConnectionAvailableAsync());
            var ok = await new LoginServiceAPI().authenticate(new LoginRequest { Username = "001101", Password = "1234" });
            Assert.False(string.IsNullOrEmpty(ok.AccessToken));
            Assert.Contains("001101", ok.JSONConductor, StringComparison.OrdinalIgnoreCase);
            // A wrong password gives null instead of a response.
            Assert.Null(await new LoginServiceAPI().authenticate(new LoginRequest { Username = "001101", Password = "0000" }));
        }

        static NewLoginPage LoginPage(string user, string password, bool proveedor = false)
        {
            var app = Start.App;
            var login = new NewLoginPage();
            app.MainPage = login;
            login.FindByName<Entry>("Usuario").Text = user;
            login.FindByName<Entry>("Contraseña").Text = password;
            login.FindByName<CheckBox>("chkProveedor").IsChecked = proveedor;
            // Alerts are cleared so that a later Contains only matches messages from this page.
            Host.Program.Alerts.Clear();
            return login;
        }

        [Theory]
        [InlineData("001101", false)]
        [InlineData("proveedor1", true)]
        public async Task LoginPageOpensTheMainPage(string user, bool proveedor)
        {
            await Start.LoggedIn(user, proveedor);
            Assert.Equal(proveedor, AppService.EsProveedor);
        }

        [Fact]
        public async Task LoginPageRefusesAShortUserAndAWrongPassword()
        {
            // "con" is a user name that is too short, so it gets the invalid-user message.
            Start.Tap(LoginPage("con", "1234"), "Login");
            await Start.Until(() => Host.Program.Alerts.Contains("Error: Debe introducir un usuario válido"));
            Start.Tap(LoginPage("001101", "0000"), "Login");
            await Start.Until(() => Host.Program.Alerts.Contains("Error: Las credenciales son incorrectas"));
            Assert.IsType<NewLoginPage>(Start.App.MainPage);
        }

        [Fact]
        public async Task ClearingTheCacheLeavesTheLocalDatabaseEmptyAndReady()
        {
            await Start.LoggedIn("001101");
            Assert.NotEmpty(await AppService.GetAllServices());
            Start.Tap(LoginPage("", ""), "BorrarCacheTap");
            await Start.Until(() => Host.Program.Alerts.Contains("Hecho: Caché borrada con éxito"));
            Assert.Empty(await AppService.GetAllServices());
        }

        [Fact]
        public async Task OfflineLoginOpensTheStartedDayFromTheLocalDatabase()
        {
            // Starting the day online first leaves it in the local database for the offline login.
            await Start.DayStarted("001103");
            // The address is saved, then pointed at another loopback port so the app can't reach
            // the test server. The finally block restores it for the tests that run after this
            // one.
            var server = ConnectivityService.Adress;
            ConnectivityService.Adress = "http://127.0.0.1:9";
            try
            {
                await Start.LoggedIn("001103");
                Assert.Equal(1, AppService.CurrentWorkDay);
                Assert.Equal(401, Assert.Single(await AppService.GetAllServices()).Id);
                // Offline, a wrong password is refused with a message asking for a login with a
                // connection.
                Start.Tap(LoginPage("001103", "0000"), "Login");
                await Start.Until(() => Host.Program.Alerts.Contains("Error: Debe hacer login con conexión"));
            }
            finally { ConnectivityService.Adress = server; }
        }
    }
}
