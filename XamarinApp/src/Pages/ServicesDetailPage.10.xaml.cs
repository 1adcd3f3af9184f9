using Plugin.LocalNotification.EventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using DevExpress.XamarinForms.CollectionView;
using System.Net.Http;
using Plugin.Media.Abstractions;
using Plugin.Media;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using XamarinApp.Pages.Jornada;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesDetailPage : ContentPage
    {
    }
}
