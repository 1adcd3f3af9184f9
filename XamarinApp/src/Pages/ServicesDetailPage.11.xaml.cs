/*
 * Page whose constructor only builds the compiled XAML layout, which binds labels to one service's
 * pickup point, time (hours and minutes), zone and adult, child and baby counts.
 */
using DevExpress.XamarinForms.CollectionView;
using Plugin.LocalNotification;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using XamarinApp.Helpers;
using XamarinApp.Manager;
using XamarinApp.Models;
using XamarinApp.Services;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesDetailPage : ContentPage
    {
        /// <summary>
        /// Static, so one value is shared by every instance of this page and any class can read or
        /// set it.
        /// </summary>
        public static bool yyAbierto = false;
        public static bool refrescar = false;
        DetailMenuPage menu;
        ServicioAppManager servicioAppManager;

        public ServicesDetailPage()
        {
            // Must run before any XAML-declared element is used.
            InitializeComponent();
        }
    }
}
