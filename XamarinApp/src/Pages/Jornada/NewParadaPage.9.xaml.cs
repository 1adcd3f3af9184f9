using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewParadaPage : ContentPage
    {
    }
}
