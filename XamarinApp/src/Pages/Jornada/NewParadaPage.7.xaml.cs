using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Pages.Jornada.ViewModels;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewParadaPage : ContentPage
    {
    }
}
