/*
 * Shows a message with Sí and No buttons; each button dismisses the popup with true or false,
 * which becomes the result its caller awaits.
 */
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoolPopup : Popup
    {
        public BoolPopup(string mensaje)
        {
            InitializeComponent ();
            Mensaje.Text = mensaje;
        }

        void YesButton(object sender, EventArgs e)
        {
            Dismiss(true);
        }

        void NoButton(object sender, EventArgs e)
        {
            Dismiss(false);
        }
    }
}
