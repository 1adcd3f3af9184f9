// Stand-in for the Android head's activity: sets up the platform, points the app at the server
// named by the setting, creates the real App and starts it, then tells which page is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XamarinApp;
using XamarinApp.Services;

namespace Host
{
    public static class Program
    {
        /// <summary>The alerts the app asked the platform to show, and the answers given.</summary>
        public static readonly List<string> Alerts = new List<string>();
        /// <summary>The answer the "user" gives to the next alerts and prompts (accept, text).</summary>
        public static bool AlertAnswer;
        public static string PromptAnswer;
        static bool ready;
        static readonly Android.Content.Context context = new Android.Content.Context();
        /// <summary>The native renderer of each shown element that has one.</summary>
        public static readonly Dictionary<Element, object> Renderers = new Dictionary<Element, object>();

        /// <summary>What MainActivity.OnCreate does: Forms.Init, LoadApplication(new App()), OnStart.</summary>
        public static App Start(string server = null)
        {
            if (!ready)
            {
                Device.PlatformServices = new PlatformServices();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                DependencyService.Register<FileService>();
                DependencyService.Register<IDeserializer, Deserializer>();
                MessagingCenter.Subscribe<Page, AlertArguments>(Alerts, Page.AlertSignalName, (page, alert) =>
                {
                    Alerts.Add(alert.Title + ": " + alert.Message);
                    alert.SetResult(alert.Cancel == null || AlertAnswer);
                });
                MessagingCenter.Subscribe<Page, PromptArguments>(Alerts, Page.PromptSignalName, (page, prompt) =>
                {
                    Alerts.Add(prompt.Title + ": " + prompt.Message);
                    prompt.SetResult(PromptAnswer);
                });
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(Alerts, Page.ActionSheetSignalName, (page, sheet) =>
                {
                    Alerts.Add(sheet.Title);
                    sheet.SetResult(sheet.Cancel);
                });
                ready = true;
            }
            server ??= Environment.GetEnvironmentVariable("XAMARINAPP_SERVER") ?? "http://127.0.0.1:5080";
            ConnectivityService.DNS1 = ConnectivityService.DNS2 = ConnectivityService.DNSBeta = ConnectivityService.Adress = server;

            // The device's GPS position, "latitude,longitude" (none when unset).
            var gps = Environment.GetEnvironmentVariable("XAMARINAPP_GPS")?.Split(',');
            if (gps?.Length == 2)
                SetPosition(double.Parse(gps[0], CultureInfo.InvariantCulture), double.Parse(gps[1], CultureInfo.InvariantCulture));
            Directory.CreateDirectory(FileService.Folder);
            // The app's cache folder (its temp path), which its "Borrar caché" empties, as on a device.
            Environment.SetEnvironmentVariable("TMPDIR", Path.Combine(FileService.Folder, "cache") + "/");
            Directory.CreateDirectory(Path.GetTempPath());
            App.DbRoute = Path.Combine(FileService.Folder, "local.sqlite");
            var app = new App();
            Application.Current = app;
            // Forms.Init's registrar: the renderers that the loaded assemblies export (App's
            // Initializer.Init has loaded the CollectionView's).
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            // What the renderers do: every element shown is enabled on the platform (so pending
            // alerts go out); the shown page appears, with a flyout's menu and detail and a
            // navigation page's pushed pages, and the page it replaces disappears.
            var hooked = new HashSet<Element>();
            void Shown(Element element)
            {
                foreach (var e in new[] { element }.Concat(element.Descendants()))
                {
                    if (e is VisualElement v) v.IsPlatformEnabled = true;
                    if (!hooked.Add(e)) continue;
                    var renderer = Registrar.Registered.GetHandlerType(e.GetType());
                    if (renderer != null)
                    {
                        Renderers[e] = Activator.CreateInstance(renderer, context);
                        renderer.GetMethod("SetElement").Invoke(Renderers[e], new object[] { e });
                    }
                    if (e is NavigationPage n)
                    {
                        n.Pushed += (s, a) => { n.Navigation.NavigationStack.Reverse().Skip(1).FirstOrDefault()?.SendDisappearing(); a.Page.SendAppearing(); };
                        n.Popped += (s, a) => { a.Page.SendDisappearing(); n.CurrentPage.SendAppearing(); };
                        n.PoppedToRoot += (s, a) => n.CurrentPage.SendAppearing();
                    }
                    if (e is FlyoutPage f)
                    {
                        f.PropertyChanging += (s, a) => { if (a.PropertyName == nameof(FlyoutPage.Detail)) f.Detail?.SendDisappearing(); };
                        f.PropertyChanged += (s, a) => { if (a.PropertyName == nameof(FlyoutPage.Detail) && app.MainPage == f) f.Detail.SendAppearing(); };
                    }
                }
            }
            void Appear(Page page)
            {
                page.SendAppearing();
                if (page is FlyoutPage f) { f.Flyout.SendAppearing(); f.Detail.SendAppearing(); }
            }
            void Disappear(Page page)
            {
                page?.SendDisappearing();
                if (page is FlyoutPage f) { f.Flyout.SendDisappearing(); f.Detail.SendDisappearing(); }
            }
            Page shown = app.MainPage;
            app.DescendantAdded += (s, e) => Shown(e.Element);
            app.ModalPushed += (s, e) => { Shown(e.Modal); e.Modal.SendAppearing(); };
            app.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName != nameof(Application.MainPage) || app.MainPage == shown) return;
                Disappear(shown);
                shown = app.MainPage;
                Shown(shown);
                Appear(shown);
            };
            Shown(shown);
            app.SendStart();
            Appear(shown);
            return app;
        }

        /// <summary>Gives the device a GPS position.</summary>
        public static void SetPosition(double latitude, double longitude)
        {
            Xamarin.Essentials.Geolocation.Position = new Xamarin.Essentials.Location(latitude, longitude);
            Plugin.Geolocator.CrossGeolocator.Current.IsGeolocationAvailable = true;
        }

        public static void Main(string[] args)
        {
            var app = Start(args.FirstOrDefault());
            Page page = app.MainPage;
            var fields = page.FindByName<View>("Usuario") != null ? "Usuario, Contraseña, chkProveedor" : "";
            Console.WriteLine($"Shown: {page.GetType().Name} \"{page.Title}\" {fields}");
        }
    }
}
