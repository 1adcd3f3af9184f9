/*
 * Lets a driver type a parking space of up to eight characters and returns it, wrapped in a
 * PlazaParkingRequest, as the popup's result. When an earlier request is passed in, its space is
 * shown above the editor in place of the title. Cancelling returns null.
 */
using System;
using XamarinApp.Models.Requests;
using XamarinApp.Services;
using XamarinApp.Utils;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IbizaParkingPopup : Popup
    {
        public IbizaParkingPopup(PlazaParkingRequest plazaParking)
        {
            InitializeComponent();

            if (plazaParking != null)
            {
                plazaIndicada.IsVisible = true;
                plazaIndicada.Text = ("La plaza que ha indicado es " + plazaParking.PlazaParking + " \nPuede cambiarla si lo desea.");

                titulo.IsVisible = false;
            }
        }

        async void GuardarButton(object sender, EventArgs e)
        {
            PlazaParkingRequest plazaObject = null;

            try
            {
                string plaza = Utils.General.ConvertObject<string>(ParkingEntry.Text, "");

                plazaObject = new PlazaParkingRequest() { PlazaParking = plaza };
            }
            catch(Exception ex)
            {
                AppService.EnviarError(string.Format("Error al establecer la plaza de párking del conductor {0}", AppService.GetConductor().Codigo), string.Format("Exception:{0}", ex));
            }
            finally
            {
                // Runs in finally, so the popup closes even if building the request or reporting
                // the error throws; after such a failure plazaObject is still null.
                Dismiss(plazaObject);
            }
        }

        void CancelarButton(object sender, EventArgs e)
        {            
            Dismiss(null);
        }
    }
}
