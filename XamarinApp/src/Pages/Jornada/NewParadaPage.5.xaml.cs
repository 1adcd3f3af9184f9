using DevExpress.XamarinForms.Editors;
using Matcha.BackgroundService;
using Plugin.LocalNotification;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Models.Jornada;
using XamarinApp.Pages.Jornada.Popups;
using XamarinApp.Services;
using XamarinApp.Services.Database;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewParadaPage : ContentPage
    {
    }
}
