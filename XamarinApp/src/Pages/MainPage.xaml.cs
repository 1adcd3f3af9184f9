/*
 * Main screen shown after a successful login. It pairs a Master menu with a navigation stack whose
 * first page depends on AppService.EsProveedor, keeps the display on, and registers itself as
 * App.masterDetail.
 */
using XamarinApp.Models;
using XamarinApp.Pages.Jornada;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.Services.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : MasterDetailPage
    {
        public MainPage()
        {
            InitializeComponent();

            
            Master = new Master();

            if (!AppService.EsProveedor) Detail = new NavigationPage(new NewServicesPage());
            else Detail = new NavigationPage(new NewServicesPageProveedor());


            DeviceDisplay.KeepScreenOn = true;
            App.masterDetail = this;


            
        }

        
    }
}
