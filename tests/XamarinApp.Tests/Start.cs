using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using XamarinApp;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XamarinApp.Tests
{
    /// <summary>The server stand-in on a free port and the app started by the host, once for all tests.</summary>
    public static class Start
    {
        static readonly Lazy<App> started = new Lazy<App>(() =>
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = Assembly.Load("Server").EntryPoint;
            new Thread(() => server.Invoke(null, new object[] { new[] { port.ToString() } })) { IsBackground = true }.Start();
            Url = $"http://127.0.0.1:{port}";
            for (int i = 0; i < 100 && !Plugin.Connectivity.CrossConnectivity.Current.IsRemoteReachable(Url).Result; i++)
                Thread.Sleep(100);
            Host.FileService.Folder = Path.Combine(Path.GetTempPath(), "xamarinapp-tests-" + Guid.NewGuid().ToString("N"));
            var app = Host.Program.Start(Url);
            Host.Program.SetPosition(39.5696, 2.6502);
            FirstPage = app.MainPage;
            return app;
        });

        /// <summary>The page shown when the app started.</summary>
        public static Xamarin.Forms.Page FirstPage;

        public static string Url;
        public static App App => started.Value;

        /// <summary>Logs the driver (or the proveedor) in through the login page: the main page is shown.</summary>
        public static async Task<Pages.MainPage> LoggedIn(string user = "001101", bool proveedor = false)
        {
            var app = App;
            var login = new Pages.NewLoginPage();
            app.MainPage = login;
            login.FindByName<Xamarin.Forms.Entry>("Usuario").Text = user;
            login.FindByName<Xamarin.Forms.Entry>("Contraseña").Text = "1234";
            login.FindByName<Xamarin.Forms.CheckBox>("chkProveedor").IsChecked = proveedor;
            Host.Program.Alerts.Clear();
            Tap(login, "Login");
            await Until(() => App.MainPage is Pages.MainPage);
            return (Pages.MainPage)App.MainPage;
        }

        /// <summary>Logs the driver in and starts the work day on the services page, unless it is on.</summary>
        public static async Task<Pages.Jornada.NewServicesPage> DayStarted(string user = "001101")
        {
            var main = await LoggedIn(user);
            var page = (Pages.Jornada.NewServicesPage)((NavigationPage)main.Detail).RootPage;
            Host.Program.AlertAnswer = true;
            Host.Program.PromptAnswer = "1000";
            await Until(() => Field<object>(page, "servicios") != null && !Field<bool>(page, "cargando"));
            if (Services.AppService.CurrentWorkDay != 1)
            {
                await Click(page, "IniciarJornadaButton", "IniciarJornadaClicked");
                await Until(() => Services.AppService.CurrentWorkDay == 1);
            }
            await Until(() => !Field<bool>(page, "cargando"));
            return page;
        }

        /// <summary>The native list that the platform shows for a DXCollectionView.</summary>
        public static DevExpress.XamarinForms.CollectionView.Android.NativeCollectionView Native(DevExpress.XamarinForms.CollectionView.DXCollectionView list) =>
            ((DevExpress.XamarinForms.CollectionView.Android.CollectionViewRenderer)Host.Program.Renderers[list]).Control;

        /// <summary>Taps the row of a page's list that shows the item the condition picks, once it is shown.</summary>
        public static async Task TapRow<T>(Page page, string list, Func<T, bool> item)
        {
            var rows = Native(Field<DevExpress.XamarinForms.CollectionView.DXCollectionView>(page, list));
            await Until(() => rows.Rows.OfType<T>().Any(item) && !Field<bool>(page, "cargando"));
            rows.PerformItemClick(rows.Rows.ToList().FindIndex(r => r is T t && item(t)));
        }

        /// <summary>Finishes each stop of a started service from its detail page, as the driver does.</summary>
        public static async Task FinishStops(Pages.Jornada.NewServicesDetailPage detail)
        {
            await Until(() => Field<Button>(detail, "EntradasButton").IsVisible && !Field<bool>(detail, "cargando"));
            foreach (var stop in Field<System.Collections.Generic.List<Models.Stoppage>>(detail, "stoppages").Select(s => s.Id).ToList())
            {
                await TapRow<Models.Stoppage>(detail, "stoppagesListView", s => s.Id == stop);
                var stopPage = await Opened<Pages.Jornada.NewStoppagePage>(detail);
                await Until(() => !Field<bool>(stopPage, "cargando"));
                Tap(stopPage, "FinalizarParada_Clicked");
                await Until(() => detail.Navigation.NavigationStack.Last() == detail);
            }
        }

        /// <summary>Runs a page's event handler as a tap or click does.</summary>
        public static void Tap(object page, string handler, EventArgs args = null, object sender = null) =>
            page.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(page, new object[] { sender ?? page, args ?? EventArgs.Empty });

        /// <summary>A named element of a page, whether its view is XAML or built in code.</summary>
        public static T Field<T>(object page, string name) =>
            (T)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(page);

        /// <summary>Clicks a page's button once it shows and the page is not loading.</summary>
        public static async Task Click(Page page, string button, string handler)
        {
            await Until(() => Field<Button>(page, button).IsVisible && !Field<bool>(page, "cargando"));
            Tap(page, handler);
        }

        /// <summary>The page that a page's navigation has opened on top.</summary>
        public static async Task<T> Opened<T>(Page page) where T : Page
        {
            await Until(() => page.Navigation.NavigationStack.Last() is T);
            return (T)page.Navigation.NavigationStack.Last();
        }

        /// <summary>Waits until the condition holds (the app's handlers are async void).</summary>
        public static async Task Until(Func<bool> condition, int seconds = 20)
        {
            for (var end = DateTime.Now.AddSeconds(seconds); !condition() && DateTime.Now < end;)
                await Task.Delay(50);
            Assert.True(condition(), string.Join("\n", Host.Program.Alerts));
        }
    }
}
