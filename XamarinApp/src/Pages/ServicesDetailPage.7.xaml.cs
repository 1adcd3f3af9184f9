using DevExpress.XamarinForms.CollectionView;
using Plugin.LocalNotification;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Plugins;
using XamarinApp.Services;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesDetailPage : ContentPage
    {
    }
}
