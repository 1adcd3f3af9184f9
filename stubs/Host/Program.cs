// Stand-in for the Android head's activity: sets up the platform, points the app at the server
// named by the setting, creates the real App and starts it, then tells which page is shown.
using System;
using System.Collections.Generic;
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

        /// <summary>What MainActivity.OnCreate does: Forms.Init, LoadApplication(new App()), OnStart.</summary>
        public static App Start(string server = null)
        {
            if (!ready)
            {
                Device.PlatformServices = new PlatformServices();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                DependencyService.Register<FileService>();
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

            var app = new App();
            Application.Current = app;
            app.SendStart();
            return app;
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
