/*
 * Drives the per-booking step of a stop. The plus and minus handlers change one extra-item count
 * on the booking bound to the tapped button and move a page-wide total in step. All of them are
 * blocked by the shared cargando flag while a confirm is running. Confirming first takes a
 * location fix, then either updates a booking that is already registered or registers a new one.
 * Registering opens a fresh copy of the page for the next booking, unless this was the last
 * booking of a service whose description contains "salida"; in that case the stop is closed with a
 * StoppageLog built from the totals, notes and photo bytes. After a confirm that succeeds, local
 * changes are pushed and the database is reloaded.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;
using Newtonsoft.Json;
using XamarinApp.Pages.PopUps;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using Matcha.BackgroundService;
using XamarinApp.Services;
using XamarinApp.Services.Helpers;
using System.IO;
using System.Linq;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewStoppagePage : ContentPage
    {
        /// <summary>
        /// Adds one golf item to the booking shown in the tapped row and adds one to totalGolf, so
        /// the row count and the page total move together. There is no upper limit.
        /// </summary>
        void masGolf_Clicked(System.Object sender, System.EventArgs e)
        {
            // Each counter handler starts with this guard. cargando is set while
            // ConfirmarButton_Clicked is saving, so taps made during a save are dropped and cannot
            // change counts that are being written.
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                // A button inside a row template carries that row's booking as its BindingContext.
                // Any other context makes the tap a silent no-op.
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;
                registro.Golf += 1;
                // The label is looked up in the button's name scope, so the displayed number is
                // set directly rather than through a binding.
                btn.FindByName<Label>("nGolfText").Text = registro.Golf.ToString();
                totalGolf += 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar Golf a la parada", $"Exception: {ex}");
            }
        }

        /// <summary>
        /// Removes one bike from the tapped row's booking and lowers totalBici by the same amount.
        /// </summary>
        void menosBicis_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;
                // At zero the tap does nothing, so neither the booking nor the total can go
                // negative through this button. Example: Bicicletas 1 → tap → 0 and totalBici
                // drops by one; a second tap leaves both unchanged.
                if (registro.Bicicletas == 0)
                {
                    return;
                }
                registro.Bicicletas -= 1;
                btn.FindByName<Label>("nBikesText").Text = registro.Bicicletas.ToString();
                totalBici += -1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar Bicis a la parada", $"Exception: {ex}");
            }
        }

        void masBicis_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;
                registro.Bicicletas += 1;
                btn.FindByName<Label>("nBikesText").Text = registro.Bicicletas.ToString();
                totalBici += 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir Bicis a la parada", $"Exception: {ex}");
            }
        }

        /// <summary>
        /// Same floor-at-zero decrement as the bikes handler, applied to SillaRuedas and
        /// totalSillasRuedas.
        /// </summary>
        void menosSillaRuedas_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;

                if (registro.SillaRuedas == 0)
                {
                    return;
                }

                registro.SillaRuedas -= 1;
                btn.FindByName<Label>("nRuedasText").Text = registro.SillaRuedas.ToString();

                totalSillasRuedas += -1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar Silla Ruedas a la parada", $"Exception: {ex}");
            }
        }

        void masSillaRuedas_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;

                registro.SillaRuedas += 1;
                btn.FindByName<Label>("nRuedasText").Text = registro.SillaRuedas.ToString();

                totalSillasRuedas += 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir Silla Ruedas a la parada", $"Exception: {ex}");
            }
        }

        /// <summary>
        /// Same floor-at-zero decrement, applied to SillaNinos and totalSillasNinos.
        /// </summary>
        void menosSillaNinos_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;
                if (registro.SillaNinos == 0)
                {
                    return;
                }
                registro.SillaNinos -= 1;
                btn.FindByName<Label>("nSillaNinosText").Text = registro.SillaNinos.ToString();
                totalSillasNinos += -1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar Silla Niños a la parada", $"Exception: {ex}");
            }
        }

        void masSillaNinos_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;
                registro.SillaNinos += 1;
                btn.FindByName<Label>("nSillaNinosText").Text = registro.SillaNinos.ToString();
                totalSillasNinos += 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir Silla Niños a la parada", $"Exception: {ex}");
            }
        }

        /// <summary>
        /// Same floor-at-zero decrement, applied to SillaBebes and totalSillasBebe.
        /// </summary>
        void menosSillaBebes_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;
                if (registro.SillaBebes == 0)
                {
                    return;
                }
                registro.SillaBebes -= 1;
                btn.FindByName<Label>("nSillaBebesText").Text = registro.SillaBebes.ToString();
                totalSillasBebe += -1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar Silla bebés a la parada", $"Exception: {ex}");
            }
        }

        void masSillaBebes_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;
                registro.SillaBebes += 1;
                btn.FindByName<Label>("nSillaBebesText").Text = registro.SillaBebes.ToString();
                totalSillasBebe += 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir Silla bebés a la parada", $"Exception: {ex}");
            }
        }

        /// <summary>
        /// Same floor-at-zero decrement, applied to Elevador and totalElevadores.
        /// </summary>
        void menosElevador_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;
                if (registro.Elevador == 0)
                {
                    return;
                }
                registro.Elevador -= 1;
                // In the row template, the lift count label is named nEveladorText.
                btn.FindByName<Label>("nEveladorText").Text = registro.Elevador.ToString();
                totalElevadores += -1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar Elevador a la parada", $"Exception: {ex}");
            }
        }

        void masElevador_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                var btn = (ImageButton)sender;
                if (!(btn.BindingContext is RegistroDesglose registro))
                    return;
                registro.Elevador += 1;
                btn.FindByName<Label>("nEveladorText").Text = registro.Elevador.ToString();
                totalElevadores += 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir Elevador a la parada", $"Exception: {ex}");
            }
        }

        /// <summary>
        /// Flips mostrarSuplementos and calls OnAppearing directly, so whatever that method builds
        /// from the flag is built again without leaving the page.
        /// </summary>
        void MostrarSuplementosButton_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;
            mostrarSuplementos = !mostrarSuplementos;
            OnAppearing();
        }

        /// <summary>
        /// Saves the booking bound to the confirm button. It sets cargando for the whole operation,
        /// so counter taps and repeat confirms are ignored until the finally block clears the flag.
        /// </summary>
        async void ConfirmarButton_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
                return;

            // The popup is created before the try so that finally can close it on every exit path.
            // This includes the early return below, which happens before the popup is shown.
            LoadingPopup loading = new LoadingPopup("Confirmando clientes. . .");
            try
            {
                cargando = true;
                var btn = (Button)sender;
                if (!(btn.BindingContext is RegistroDesglose desglose))
                    return;

                Navigation.ShowPopup(loading);

                try
                {
                    // A position is required. If getting it throws, the user sees an alert and the
                    // method returns with nothing saved and nothing pushed.
                    var location = await GeolocationService.GetCurrentLocation();
                    desglose.LAT = location.Latitude.ToString();
                    desglose.LON = location.Longitude.ToString();
                }
                catch (Exception)
                {
                    await DisplayAlert("Acción no disponible", "No puedes finalizar la parada sin la localización habilitada", "Cerrar");
                    return;
                }
                // A booking that is already registered is updated and the page is popped. A new
                // booking goes to RegistrarDesglose, which does its own navigation.
                if (desglose.IsRegistrado)
                {
                    await ActualizarDesglose(desglose);
                    await Navigation.PopAsync();
                }
                else
                    await RegistrarDesglose(desglose);
                
                // Runs after the navigation above has finished, and only if no step threw.
                await AppService.pushChangesAndReloadDb2(false, false);
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown to the user, and the finally block still resets
                // cargando and closes the popup.
                AppService.EnviarError($"Error al confirmar clientes de la parada", $"Exception: {ex}");
                await DisplayAlert("Error", "No se han podido confirmar los clientes", "Cerrar");
                return;
            }
            finally
            {
                cargando = false;
                // The loop body nulls loading, so the popup is closed at most once.
                while (loading != null)
                {
                    loading.CloseThis();
                    loading = null;
                }
            }
        }

        /// <summary>
        /// Stamps the booking with the current time and saves it. If the stop was already closed,
        /// it also rewrites the stop's log using the counts held on currentStoppage and the current
        /// notes text.
        /// </summary>
        private async Task ActualizarDesglose(RegistroDesglose registro)
        {
            registro.FechaHora = DateTime.Now;
            await AppService.actualizarDesglose(registro);

            if (currentStoppage.IsStopaggeDone)
                await AppService.updateStoppageLog(currentStoppage, notasEntry.Text, currentStoppage.PaxAdultos, currentStoppage.PaxNinos, currentStoppage.PaxBebes,
                    currentStoppage.Bicicletas, currentStoppage.Golf, currentStoppage.SillaRuedas, currentStoppage.SillaBebes, currentStoppage.SillaNinos, currentStoppage.Elevador);
        }

        private async Task RegistrarDesglose(RegistroDesglose registro)
        {
            // The flag is set before IsLastRegistro runs, so the booking being saved counts as
            // registered when it is part of registros.
            registro.IsRegistrado = true;
            registro.FechaHora = DateTime.Now;
            await AppService.registrarDesglose(registro);

            // The stop is closed only when no unregistered booking remains and the service
            // description contains "salida", matched case-insensitively.
            if (IsLastRegistro() && servicio.DescServicio.ToLower().Contains("salida"))
            {            
                await FinalizarParada();              
                await Navigation.PopAsync();
            }
            else
            {
                // The new page gets the same stops, stop and service. It is inserted under this
                // one and this page is then popped, so the next booking appears without the
                // navigation stack growing.
                NewStoppagePage page = new NewStoppagePage(this.stoppages, this.currentStoppage, servicio);
                Navigation.InsertPageBefore(page, this);
                await Navigation.PopAsync();
                if (Navigation.NavigationStack.Contains(this))
                    Navigation.RemovePage(this);
            }
        }

        /// <summary>
        /// Marks the stop done, builds its log and saves the photo. It then writes the log and the
        /// updated stop through AppService, in that order.
        /// </summary>
        private async Task FinalizarParada() {
            currentStoppage.IsStopaggeDone = true;
            // The log is built after IsStopaggeDone is set and carries the same image bytes that
            // are saved to file below.
            Models.Logs.StoppageLog stop = await GetStoppageLog(currentStoppage.ImageStream);
            Stream fileStream = null;
            if (currentStoppage.ImageStream != null)
                fileStream = new MemoryStream(currentStoppage.ImageStream);
            if (fileStream != null)
            {
                fileStream.Position = 0;
                // The file name joins the header id and the stop id, for example 120-7.jpg, and
                // the file is stored under FotosFirmas.
                DependencyService.Get<IFileService>().SavePicture($"{stop.IdCabecera.ToString()}-{stop.IdParada.ToString()}.jpg", fileStream, "FotosFirmas");
            }

            await AppService.logStoppage(stop);
            int updated = await AppService.updateStopagge(currentStoppage);
           
        }

        /// <summary>
        /// Fills a StoppageLog from currentStoppage ids, the driver, the page-wide totals and the
        /// notes text. It adds coordinates only if location is available, and an event code only
        /// for ApiBooking services.
        /// </summary>
        public async Task<Models.Logs.StoppageLog> GetStoppageLog(byte[] file)
        {
            Models.Logs.StoppageLog log = new Models.Logs.StoppageLog();
            log.IdCabecera = currentStoppage.IdAlbaranCabecera;
            log.IdParada = currentStoppage.Id;
            log.IdConductor = AppService.GetConductor().IDconductor;
            log.FechaHora = DateTime.Now;
            log.Ad = totalAd;
            log.Ni = totalNi;
            log.Bb = totalBb;
            log.Golf = totalGolf;
            log.Bici = totalBici;
            log.SillaBebes = totalSillasBebe;
            log.SillaRuedas = totalSillasRuedas;
            log.SillaNinos = totalSillasNinos;
            log.Elevador = totalElevadores;
           
            if (file != null)
                log.ImageStream = file;

            log.Notas = notasEntry.Text;
            if (GeolocationService.IsLocationAvailable())
            {
                var location = await GeolocationService.GetCurrentLocation();
                log.LAT = location.Latitude.ToString();
                log.LON = location.Longitude.ToString();
            }
            
            log.DateCreated = DateTime.Now;
            // When the service is not an ApiBooking service, the log is returned without an
            // evento.
            if (!servicio.ApiBooking)
                return log;
            // Only adults, children, babies, golf and bikes count toward this check. Example: all
            // five are 0 and totalSillasRuedas is 1, so the sum is 0 and the stop is still logged
            // as CLIENTE_NO_PRESENTADO.
            if (totalAd + totalNi + totalBb + totalGolf + totalBici == 0)
            {
                log.evento = Eventos.CLIENTE_NO_PRESENTADO;
            }
            else {
                if (servicio.DescServicio.ToLower().Contains("salida"))
                {
                    // For "salida" services with at least one counted item, two event codes are
                    // sent as one comma-joined string. Other services with items get no evento.
                    log.evento = Eventos.LLEGADA_A_RECOGIDA + "," + Eventos.DIRGIENDOSE_A_DEJADA;
                }
            }
            return log;
        }

        /// <summary>
        /// Starts from the number of bookings and subtracts one for each registered booking, so the
        /// method returns true only when none are left unregistered. Example: 3 bookings, all
        /// registered → 3 − 3 = 0 → true. An empty list also gives true.
        /// </summary>
        private bool IsLastRegistro()
        {
            int countResgistrados = registros.Count;
            foreach (var registro in registros)
                if (registro.IsRegistrado)
                    countResgistrados--;
            if (countResgistrados == 0)
                return true;
            else return false;
        }
    }
}
