/*
 * Collects a bay and a space number and closes the popup with a request holding them as one spot
 * string. When cancelled, invalid or failing, it closes with null instead. The constructor only
 * swaps the heading when a spot already exists. All checks live in the save handler, whose finally
 * block closes the popup on every exit.
 */
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models.Requests;
using XamarinApp.Utils;
using XamarinApp.Services;

namespace XamarinApp.Pages.PopUps
{
    // More info on setting popup size
    // https://docs.microsoft.com/en-us/xamarin/community-toolkit/views/popup#setting-the-size-of-the-popup-size-vs-width-and-height
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParkingPopup : Popup
    {
        public ParkingPopup(PlazaParkingRequest plazaParking)
        {
            InitializeComponent();

            // A null argument means no spot was given yet, so the default title stays visible.
            if (plazaParking != null)
            {
                plazaIndicada.IsVisible = true;
                plazaIndicada.Text = "La plaza que ha indicado es " + plazaParking.PlazaParking + " \nPuede cambiarla si lo desea.";
                titulo.IsVisible = false;
            }
        }

        private async void GuardarButton(System.Object sender, System.EventArgs e)
        {
            PlazaParkingRequest plazaParking = null;
            try
            {
                // The space is checked before the bay. Any result outside 1–45, including the -1
                // default, leaves here.
                int plaza = General.ConvertObject<int>(PlazaEntry.Text, -1);
                if (plaza < 1 || plaza > 45)
                {
                    // Returning still runs the finally block, so the popup closes with null rather
                    // than staying open with an error.
                    return;
                }
                int dasrena = General.ConvertObject<int>(DarsenaEntry.Text, -1);
                if (dasrena < 0 || dasrena > 7)
                {
                    return;
                }
                // For example, bay 3 and space 12 give "D-3 P-12".
                string plazaParkingStr = $"D-{dasrena} P-{plaza}";
                plazaParking = new PlazaParkingRequest();
                plazaParking.PlazaParking = plazaParkingStr;
            } 
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al establecer la plaza de párking del conductor {AppService.GetConductor().Codigo}", $"Exception:{ex}");
            }
            finally
            {
                Dismiss(plazaParking);
            }
        }

        private void CancelarButton(System.Object sender, System.EventArgs e)
        {
            // The caller gets the same null as for invalid input, so it cannot tell the two apart.
            Dismiss(null);
        }
    }
}
