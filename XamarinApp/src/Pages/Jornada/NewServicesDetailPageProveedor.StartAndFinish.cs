/*
 * Drives one service's start and finish from this page. Starting shows a loading popup and finds
 * the service in the full list. After confirmation it marks the service started and logs it, but
 * only if location is on. When online it pushes changes and reloads, then hides the start button
 * and refreshes. Finishing asks for confirmation and needs every stop done, then logs the service
 * with the driver's notes and syncs when online. It then scans the reloaded list for a vehicle
 * change before popping the page. Both handlers return early while cargando is set, but only the
 * finish handler sets and clears it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewServicesDetailPageProveedor : ContentPage
    {
        private async void StartServiceButton_Clicked(object sender, EventArgs e)
        {

            // The check runs before the popup is created, so a blocked tap opens nothing.
            if (cargando) return;
            LoadingPopup popup = new LoadingPopup("Iniciando servicio...");
            try
            {
                this.Navigation.ShowPopup(popup);

                var servicios = await AppService.GetAllServices();
                // An empty list or a missing service ends the handler with no message; the finally
                // block still closes the popup.
                if(servicios.Count == 0)
                {
                    return;
                }

                var servicio = servicios.FirstOrDefault(s => s.Id == service.Id);
                if(servicio == null)
                {
                    return;
                }
                var index = servicios.IndexOf(servicio);

                // Example: a service at position 3 gives index 2; a service at position 0 keeps 0,
                // so servicios[0] is the service itself.
                int indiceservicioAnterior = 0;
                if (index > 0)
                {
                    indiceservicioAnterior = index - 1;

                }
                var servicioAnterior = servicios[indiceservicioAnterior];

                bool rpt = await DisplayAlert("¿Estás seguro?", "¿Estás seguro de que quieres iniciar el Servicio?", "Si", "No");

                if (!rpt) return;
                

                // A false result means location was off and the driver was already told, so the
                // button is shown again for a retry.
                bool IniciarServicioResult = await IniciarServicio();
                if (!IniciarServicioResult)
                {
                    StartServiceButton.IsEnabled = true;
                    StartServiceButton.IsVisible = true;
                    return;
                }

                // Offline, the push is skipped and the start still completes on screen.
                var isConnected = await ConnectivityService.IsConnectionAvailableAsync();
                if (isConnected)
                {
                    await AppService.pushChangesAndReloadDbProveedor(false, false);
                }
                // The start button is hidden only after a successful start, and it stays hidden
                // after the refresh.
                StartServiceButton.IsEnabled = false;
                StartServiceButton.IsVisible = false;

                Refrescar();
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", "No se ha podido iniciar el Servicio", "Ok");
                AppService.EnviarError($"Error al empezar el servicio del conductor {AppService.GetConductor().IDconductor}", $"Exception:{ex}");
                StartServiceButton.IsEnabled = true;
                StartServiceButton.IsVisible = true;


            }
            finally
            {
                popup.CloseThis();
            }}

        /// <summary>
        /// Location must be available before any state changes. IsServiceStarted is set before
        /// logging, so an exception from logService leaves it true and reaches the caller's catch.
        /// </summary>
        private async Task<bool> IniciarServicio()
        {
            if (!GeolocationService.IsLocationAvailable())
            {
                await DisplayAlert("Error", $"No se puede iniciar el servicio con la localización deshabilitada", "Cerrar");
                return false;
            }
            service.IsServiceStarted = true;
            await AppService.logService(service, 1, "");
            return true;
        }

        private async void EndServiceButton_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;
            LoadingPopup popup = new LoadingPopup("Finalizando servicio...");
            try
            {
                // The flag is set before the confirmation dialog, so taps while the dialog is open
                // are ignored. It is cleared in finally on every exit.
                this.cargando = true;

                bool rpt = await DisplayAlert("¿Estás seguro?", "¿Estás seguro de que quieres finalizar el servicio?", "Sí", "No");
                if (!rpt)
                {
                    return;
                }
                this.Navigation.ShowPopup(popup);

                bool endServiceResult = await FinalizarServicio();
                // FinalizarServicio has already shown its own message on failure, so the handler
                // just returns.
                if (!endServiceResult) return;

                popup.ChangeMessage("Actualizando datos");


                bool isConnected = await ConnectivityService.IsConnectionAvailableAsync();
                if (isConnected)
                {
                    //Sincronizamos todo y pulsamos la db necesaria de acceso rápido
                    await AppService.pushChangesAndReloadDbProveedor(false, false);
                }

                var services = await AppService.GetAllServices();
                // Example: done/done/pending services with vehicles A/A/B warn at i=2, because
                // that service is pending, the previous one is done and the vehicles differ. i>0
                // skips the first service, and each such boundary warns once.
                for (int i = 0; i < services.Count; i++)
                {
                    if (!services[i].IsServiceDone && i > 0 && services[i - 1].IsServiceDone && services[i].NumVehiculo != services[i - 1].NumVehiculo)
                    {
                        await DisplayAlert("ATENCIÓN", "¡Hay un cambio de vehículo después del último servicio!", "Ok");
                    }
                }

                await Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", "Error al finalizar servicio", "Ok");
                AppService.EnviarError($"Error al finalizar servicio  del conductor {AppService.GetConductor().IDconductor}", $"Exception:{ex}");


            }
            finally
            {
                popup.CloseThis();
                this.cargando = false;
            }

        }

        /// <summary>
        /// The service is finished only when allStoppageDone holds. The notes prompt returns null
        /// on Cancel, and that value is passed to logService as is.
        /// </summary>
        private async Task<bool> FinalizarServicio()
        {
            AppService.FinalizandoServicio = true;


            AppService.loading = true;
            try
            {
                if (!allStoppageDone)
                {
                    await DisplayAlert("Acción no disponible", $"No se puede finalizar el servicio sin finalizar todas las paradas", "Cerrar");
                    return false;
                }
                service.IsServiceDone = true;
                var notas = await DisplayPromptAsync("Escribir notas", $"Puede añadir notas al servicio a continuación. (Si no tiene notas que añadir, deje en blanco) ", "OK", "Cancel");
                // kms is zeroed before the log call, so the logged service carries 0.
                service.kms = 0;
                await AppService.logService(service, 2, notas);

                return true;

            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", "Error al finalizar servicio", "Ok");
                AppService.EnviarError($"Error al finalizar servicio  del conductor {AppService.GetConductor().IDconductor}", $"Exception:{ex}");
                // On failure IsServiceDone is reverted, so the service counts as not done again.
                service.IsServiceDone = false;
                return false;

            }

            finally
            {
                AppService.FinalizandoServicio = false;

                // loading is cleared on every exit path, including the early return when stops
                // remain.
                AppService.loading = false;
            }
        }
    }
}
