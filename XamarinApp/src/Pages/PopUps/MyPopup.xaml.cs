/*
 * Shows a caller-supplied message above a numeric entry. The popup closes with the parsed integer
 * as its result only when parsing succeeds.
 */
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages.PopUps
{
    // More info on setting popup size
    // https://docs.microsoft.com/en-us/xamarin/community-toolkit/views/popup#setting-the-size-of-the-popup-size-vs-width-and-height
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyPopup : Popup
    {
        public MyPopup(string mensaje)
        {
            InitializeComponent();
            Mensaje.Text = mensaje;
        }
        void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                // int.Parse throws on empty, non-numeric or out-of-range text. In that case the
                // popup stays open and shows the error, so the caller never receives an invalid
                // value.
                int selected = int.Parse(Data.Text);
                Dismiss(selected);
            }
            catch(Exception Ex)
            {
                Error.Text = "Error, debe introducir un valor numerico valido";
            }
        }
    }
}
