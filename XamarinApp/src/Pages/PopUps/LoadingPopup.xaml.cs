/*
 * Shows a spinner beside a message the caller may replace while work runs; taps outside do not
 * close it, so the caller must call CloseThis.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPopup : Popup
    {
        public LoadingPopup(string mensaje)
        {
            InitializeComponent();

            mensajeLabel.Text = mensaje;
        }

        public void ChangeMessage(string message)
        {
            mensajeLabel.Text = message;
        }

        public void CloseThis()
        {
            Dismiss(null);
        }
    }
}
