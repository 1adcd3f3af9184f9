/*
 * Drives one pickup stop from a partial page class. Each booking row's buttons change the
 * RegistroDesglose bound to that row and keep the page-wide totals in step. Confirming a booking
 * reads the device location, registers or updates its breakdown, and pushes changes when a
 * connection exists. Finishing the stop builds a StoppageLog from those totals, the notes, any
 * image and the location, then saves the image file, logs and updates the stoppage, syncs and pops
 * the page. Every handler shown returns at once while Cargando is set; only the confirm and finish
 * handlers set and clear it around their awaits.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.Services.Helpers;
using XamarinApp.Utils;
using Xamarin.CommunityToolkit.Extensions;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewStoppagePageProveedor : ContentPage
    {
        /// <summary>
        /// Adds one baby seat to the tapped booking, shows the new count in that row's label and
        /// raises TotalSillaBebe, so the total later written to the log stays equal to the sum of
        /// the rows.
        /// </summary>
        private void masSillaBebes_Clicked(object sender, EventArgs e)
        {
            if (Cargando) return;

            try
            {
                // The direct cast throws if the sender is not an ImageButton, and the catch below
                // reports it; the null check only covers a null sender.
                ImageButton ib = (ImageButton)sender;
                if (ib == null) return;
                RegistroDesglose desglose = ib.BindingContext as RegistroDesglose;
                if (desglose == null) return;
                desglose.SillaBebes += 1;
                // The label is found by its XAML name from the button, so renaming nSillaBebesText
                // in the template breaks this lookup.
                Label labelAd = ib.FindByName<Label>("nSillaBebesText");
                labelAd.Text = desglose.SillaBebes.ToString();
                this.TotalSillaBebe += 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir silla bebes a la parada", $"Exception: {ex}");
            }
        }
        private void menosSillaNinos_Clicked(object sender, EventArgs e)
        {
            if (Cargando) return;

            try
            {
                ImageButton ib = (ImageButton)sender;
                if (ib == null) return;
                RegistroDesglose desglose = ib.BindingContext as RegistroDesglose;
                if (desglose == null) return;
                // At zero the handler returns before touching the label or the total, so this
                // button never takes the booking count or TotalSillaNinos below zero.
                if (desglose.SillaNinos == 0) return;
                desglose.SillaNinos -= 1;
                Label labelAd = ib.FindByName<Label>("nSillaNinosText");
                labelAd.Text = desglose.SillaNinos.ToString();
                this.TotalSillaNinos -= 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar silla niños a la parada", $"Exception: {ex}");
            }

        }
        private void masSillaNinos_Clicked(object sender, EventArgs e)
        {
            if (Cargando) return;

            try
            {
                ImageButton ib = (ImageButton)sender;
                if (ib == null) return;
                RegistroDesglose desglose = ib.BindingContext as RegistroDesglose;
                if (desglose == null) return;
                // Same pattern as the baby seat: the booking count, its label and TotalSillaNinos
                // each go up by one.
                desglose.SillaNinos += 1;
                Label labelAd = ib.FindByName<Label>("nSillaNinosText");
                labelAd.Text = desglose.SillaNinos.ToString();
                this.TotalSillaNinos += 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir silla niños a la parada", $"Exception: {ex}");
            }
        }
        private void menosElevador_Clicked(object sender, EventArgs e)
        {
            if (Cargando) return;

            try
            {
                ImageButton ib = (ImageButton)sender;
                if (ib == null) return;
                RegistroDesglose desglose = ib.BindingContext as RegistroDesglose;
                if (desglose == null) return;
                // Same zero floor as the child seat: nothing changes when the booking has no
                // elevator.
                if (desglose.Elevador == 0) return;
                desglose.Elevador -= 1;
                Label labelAd = ib.FindByName<Label>("nElevadorText");
                labelAd.Text = desglose.Elevador.ToString();
                this.TotalElevadores -= 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar elevadores a la parada", $"Exception: {ex}");
            }
        }
        private void masElevador_Clicked(object sender, EventArgs e)
        {
            if (Cargando == true) return;

            try
            {
                ImageButton ib = (ImageButton)sender;
                if (ib == null) return;
                RegistroDesglose desglose = ib.BindingContext as RegistroDesglose;
                if (desglose == null) return;
                // Raises the booking's elevator count, its label and TotalElevadores together.
                desglose.Elevador += 1;
                Label labelAd = ib.FindByName<Label>("nElevadorText");
                labelAd.Text = desglose.Elevador.ToString();
                this.TotalElevadores += 1;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir elevadores a la parada", $"Exception: {ex}");
            }
        }



        /// <summary>
        /// Flips the supplements flag and re-runs OnAppearing so the page redraws with the new
        /// setting.
        /// </summary>
        private void MostrarSuplementosButton_Clicked(object sender, EventArgs e)
        {
            if (Cargando) return;
            this.MostrarSuplementos = !this.MostrarSuplementos;
            this.OnAppearing();
        }

        private async void ConfirmarButton_Clicked(object sender, EventArgs e)
        {

            if (Cargando == true) return;

            var loading = new LoadingPopup("Confirmando Clientes...");

            try
            {
                // Cargando is set before the first await, so further taps on any guarded button
                // are ignored until the finally block clears it.
                Cargando = true;

                Button button = (Button)sender;
                if (button == null) return;
                RegistroDesglose desglose = button.BindingContext as RegistroDesglose;
                if (desglose == null) return;

                this.Navigation.ShowPopup(loading);

                // Recogemos la ubicacion
                Location location;
                try
                {
                    // Any failure while reading the location aborts the confirmation with an
                    // alert. The booking is not saved and the flag is reset in finally.
                    location = await GeolocationService.GetCurrentLocation();
                    desglose.LAT = location.Latitude.ToString();
                    desglose.LON = location.Longitude.ToString();
                }
                catch (Exception)
                {
                    await DisplayAlert("Acción no disponible", "No puedes finalizar la parada sin la localización habilitada", "Cerrar");
                    return;
                }

                // A booking already registered is only updated; otherwise it is registered, which
                // also navigates away from this page.
                if (desglose.IsRegistrado == true)
                {
                    await ActualizarDesglose(desglose);
                }
                else
                {
                    await RegistrarDesglose(desglose);
                }

                // Sync runs only when a connection is reported. It runs after RegistrarDesglose
                // has already popped or replaced this page.
                var connectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (connectionAvailable)
                {
                    await AppService.pushChangesAndReloadDbProveedor(false, false);
                }
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al confirmar la parada",
                    $"Exception: {ex}");
            }
            finally
            {
                Cargando = false;
                loading.CloseThis();
            }
        }

        /// <summary>
        /// Stamps the current time and saves the booking. If the stop is already done, it also
        /// rewrites the stop's log from the notes entry and the Stoppage's own counts, not from the
        /// page totals.
        /// </summary>
        private async Task ActualizarDesglose(RegistroDesglose registro)
        {
            registro.FechaHora = DateTime.Now;
            await AppService.actualizarDesglose(registro);

            // Si la parada ya está finalizada, actualizamos también su log
            if (this.Stoppage.IsStopaggeDone == true)
            {
                await AppService.updateStoppageLog(
                    this.Stoppage,
                    notasEntry.Text,
                    this.Stoppage.PaxAdultos,
                    this.Stoppage.PaxNinos,
                    this.Stoppage.PaxBebes,
                    this.Stoppage.Bicicletas,
                    this.Stoppage.Golf,
                    this.Stoppage.SillaRuedas,
                    this.Stoppage.SillaBebes,
                    this.Stoppage.SillaNinos,
                    this.Stoppage.Elevador);
            }
        }

        /// <summary>
        /// Marks the booking registered before saving it, so IsLastRegistro counts it. If it was
        /// the last open booking and the service description contains "salida" (any case), the stop
        /// is finished and the page popped. Otherwise a fresh page for the same stop is inserted
        /// under this one and revealed by the pop, which rebuilds the rows.
        /// </summary>
        private async Task RegistrarDesglose(RegistroDesglose registro)
        {
            registro.IsRegistrado = true;
            registro.FechaHora = DateTime.Now;

            await AppService.registrarDesglose(registro);
            if (this.IsLastRegistro() == true && this.Servicio.DescServicio.ToLower().Contains("salida"))
            {
                await this.FinalizarParada();
                await Navigation.PopAsync();
            }
            else
            {
                NewStoppagePageProveedor page = new NewStoppagePageProveedor(this.Stoppages, this.Stoppage, this.Servicio);
                Navigation.InsertPageBefore(page, this);
                await Navigation.PopAsync();
                Navigation.RemovePage(this);
            }
        }
        /// <summary>
        /// Sets the stop as done, builds its log, and writes any image bytes as a jpg named from
        /// the log ids: header 120 and stop 7 give "120-7.jpg" in the "FotosFirmas" folder. It then
        /// saves the log and finally the updated stoppage.
        /// </summary>
        private async Task FinalizarParada()
        {
            // Actualizamos la parada
            this.Stoppage.IsStopaggeDone = true;

            // Guardamos el log de la parada
            StoppageLog stoppageLog = await GetStoppageLog(this.Stoppage.ImageStream);

            Stream stream = null;
            if (this.Stoppage.ImageStream != null)
                stream = new MemoryStream(this.Stoppage.ImageStream);

            // Si existe hay que guardar la imagen
            if (stream != null)
            {
                string path;

                stream.Position = 0;
                path = $"{stoppageLog.IdCabecera.ToString()}-" +
                    $"{stoppageLog.IdParada.ToString()}.jpg";

                DependencyService.Get<IFileService>().SavePicture(path, stream, "FotosFirmas");
            }
            await AppService.logStoppage(stoppageLog);

            // Actualizamos la parada
            int updatedRows = await AppService.updateStopagge(Stoppage);
        }

        /// <summary>
        /// Fills the log from the page totals and the notes entry, and adds the location only when
        /// location is available.
        /// </summary>
        public async Task<StoppageLog> GetStoppageLog(byte[] file)
        {
            StoppageLog log = new StoppageLog();
            log.IdCabecera = Stoppage.IdAlbaranCabecera;
            log.IdParada = Stoppage.Id;
            log.IdConductor = AppService.GetConductor().IDconductor;
            log.FechaHora = DateTime.Now;
            log.Ad = this.TotalAd;
            log.Ni = this.TotalNi;
            log.Bb = this.TotalBb;
            log.Golf = this.TotalGolf;
            log.Bici = this.TotalBici;
            log.SillaBebes = this.TotalSillaBebe;
            log.SillaRuedas = this.TotalSillaRuedas;
            log.SillaNinos = this.TotalSillaNinos;
            log.Elevador = this.TotalElevadores;

            if (file != null)
            {
                log.ImageStream = file;
            }
            log.Notas = notasEntry.Text;

            if (GeolocationService.IsLocationAvailable())
            {
                var location = await GeolocationService.GetCurrentLocation();
                log.LAT = location.Latitude.ToString();
                log.LON = location.Longitude.ToString();
            }

            log.DateCreated = DateTime.Now;

            // For services that are not ApiBooking the log is returned with no event set.
            if (Servicio.ApiBooking == false)
            {
                return log;
            }

            // Only passengers, golf and bikes count here: totals 0,0,0,0,0 mark the client as not
            // presented even if seats or elevators were recorded.
            if ((TotalAd + TotalNi + TotalBb + TotalGolf + TotalBici) == 0)
            {
                log.evento = Eventos.CLIENTE_NO_PRESENTADO;
            }

            else if (Servicio.DescServicio.ToLower().Contains("salida"))
            {
                // A "salida" service with passengers gets two events joined by a comma. Any other
                // service leaves evento at its default.
                log.evento = Eventos.LLEGADA_A_RECOGIDA + "," + Eventos.DIRGIENDOSE_A_DEJADA;
            }

            return log;

        }

        /// <summary>
        /// Counts bookings not yet registered. With 3 bookings of which 2 are registered, the count
        /// is 1 and the result is false. An empty list gives 0 and so true.
        /// </summary>
        private bool IsLastRegistro()
        {
            int value = this.RegistroDesgloses.Count;
            foreach (var registro in RegistroDesgloses)
            {
                if (registro.IsRegistrado == true)
                    value--;
            }
            return (value == 0) ? true : false;
        }
        private async void FinalizarParadaButton_Clicked(object sender, EventArgs e)
        {

            if (Cargando == true) return;

            var loading = new LoadingPopup("Finalizando parada...");

            try
            {
                Cargando = true;

                // Every early return below still reaches finally, which clears Cargando and closes
                // the popup.
                var answer = await DisplayAlert("Atención", "¿Quiere finalizar la parada?", "Sí", "No");
                if (answer == false) return;

                // Finishing is refused while the stop's service has not been started, checked by
                // its header id.
                bool isServiceStarted = await AppService.isServiceStarted(this.Stoppage.IdAlbaranCabecera);
                if (isServiceStarted == false)
                {
                    await DisplayAlert("Accion no disponible", "No puedes finalizar la parada sin haber iniciado su servicio", "Cerrar");
                    return;
                }

                // This checks that location is available before the popup appears. The per-booking
                // reads below can still fail and stop the loop.
                if (GeolocationService.IsLocationAvailable() == false)
                {
                    await DisplayAlert("Accion no disponible", "No puedes finalizar la parada sin la localización habilitada", "Cerrar");
                    return;
                }

                this.Navigation.ShowPopup(loading);

                bool isAllRegistro = true;
                foreach (var registro in this.RegistroDesgloses)
                {
                    if (registro.IsRegistrado == false)
                    {
                        isAllRegistro = false;
                        break;
                    }
                }

                bool QuiereConfirmar = false;
                if (isAllRegistro == false) // Comprobar que ha confirmado a todos
                {
                    // Answering No does not cancel: the stop is still finished and unconfirmed
                    // bookings stay unregistered.
                    var answer2 = await DisplayAlert("Atención", "Faltan clientes por confirmar, ¿Quiere confirmar a todos los clientes?", "Sí", "No");
                    if (answer2 == true)
                    {
                        QuiereConfirmar = true;
                    }
                }

                if (QuiereConfirmar == true)
                {
                    // Each remaining booking is registered in turn with its own location and time.
                    // A location failure returns mid-loop, leaving the earlier bookings in this
                    // loop saved as registered.
                    foreach (var registro in this.RegistroDesgloses)
                    {
                        if (registro.IsRegistrado == false)
                        {
                            Location location;
                            try
                            {
                                location = await GeolocationService.GetCurrentLocation();
                                registro.LAT = location.Latitude.ToString();
                                registro.LON = location.Longitude.ToString();
                            }
                            catch (Exception)
                            {
                                await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin la localización habilitada", "Cerrar");
                                return;
                            }

                            registro.IsRegistrado = true;
                            registro.FechaHora = DateTime.Now;
                            await AppService.registrarDesglose(registro);
                        }
                    }
                }

                // Unlike the confirm handler, this sync is attempted with no connectivity check. A
                // failure there lands in the catch after the stop is already finished locally.
                await this.FinalizarParada();
                await AppService.pushChangesAndReloadDbProveedor(false, false);
                await Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                // Errors are both reported with the driver id and shown to the driver.
                AppService.EnviarError($"Error al terminar la parada del conductor {AppService.GetConductor().IDconductor}", $"Exception:{ex}");
                await DisplayAlert("Error", "No se ha podido finalizar la parada", "OK");
            }
            finally
            {
                Cargando = false;
                loading.CloseThis();
            }

        }

        // BOTONES PARA FOTO Y FIRMAS
        private async void PhotoButton_Clicked(object sender, EventArgs e)
        {
            if (Cargando) return;
            // The pushed page receives the same Stoppage instance this page uses.
            PhotoPage photoPage = new PhotoPage(this.Stoppage);
            await Navigation.PushAsync(photoPage, true);
        }

        private async void SignButton_Clicked(object sender, EventArgs e)
        {
            if (Cargando) return;
            // The signature page receives both the stop and this page.
            SignPage signPage = new SignPage(Stoppage, this);
            await Navigation.PushAsync(signPage, true);
        }

        private void OpenMapButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // AbrirMapa is async void, so this catch sees only what it throws before its first
                // await.
                if (Cargando) return;

                AbrirMapa();
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al abrir localización del conductor {AppService.GetConductor().IDconductor}",
                    $"Exception:{ex}");
            }
        }

        private async void AbrirMapa()
        {
            // Missing coordinates fall back to the text "0", and either one being "0" is treated
            // as no location.
            string latitud = General.ConvertObject<string>(Stoppage.Latitud, "0");
            string longuitud = General.ConvertObject<string>(Stoppage.Longitud, "0");

            if (latitud == "0" || longuitud == "0")
            {
                await DisplayAlert("Atención", "No se ha encontrado localización", "Ok");
                return;
            }

            // Commas become dots and the invariant culture reads them, so "41,38" and "41.38"
            // both give 41.38. 0 is the fallback if the conversion fails.
            double.TryParse(latitud.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double lat);
            double.TryParse(longuitud.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double lon);

            var location = new Location(lat, lon);
            // Xamarin.Essentials opens the platform's map app at the stop's coordinates.
            await Map.OpenAsync(location);
        }
    }
}
