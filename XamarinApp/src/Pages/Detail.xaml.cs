/*
 * Placeholder page that sets DeviceDisplay.KeepScreenOn when it is built, and nothing here turns
 * it off again.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Detail : ContentPage
    {
        public Detail()
        {
            InitializeComponent();
            DeviceDisplay.KeepScreenOn = true;
        }
    }
}
