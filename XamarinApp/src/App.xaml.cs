/*
 * Sets up the application: initialises the DevExpress collection view, loads the XAML resources
 * and opens on the login page. It then tracks moving between foreground and background, stopping
 * the periodic background jobs on sleep and restarting them on resume.
 */
using System.Diagnostics;
using XamarinApp.Models;
using XamarinApp.Models.Requests;
using XamarinApp.Pages;
using XamarinApp.Pages.Jornada;
using XamarinApp.Services;
using XamarinApp.Services.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Pages.PopUps;
using Newtonsoft.Json;
using Matcha.BackgroundService;
using Xamarin.Essentials;

namespace XamarinApp
{
    public partial class App : Xamarin.Forms.Application
    {

        /// <summary>
        /// Assigned by the MainPage constructor, so it stays null until a login reaches the main
        /// screen.
        /// </summary>
        public static FlyoutPage masterDetail { get; set; }
        public static string DbRoute;

        public App()
        {
            DevExpress.XamarinForms.CollectionView.Initializer.Init();

            InitializeComponent();

            MainPage = new NewLoginPage();
        }

        protected override void OnStart()
        {
            // AppService.SegundoPlano is true only between OnSleep and the next OnStart or
            // OnResume.
            AppService.SegundoPlano = false;
        }
        protected override void OnSleep()
        {
            BackgroundAggregatorService.StopBackgroundService();
            AppService.SegundoPlano = true;
        }

        protected override void OnResume()
        {
            BackgroundAggregatorService.StartBackgroundService();
            AppService.SegundoPlano = false;
        }

        public static Stopwatch backgroundServerLoad = new Stopwatch();
    }
}
