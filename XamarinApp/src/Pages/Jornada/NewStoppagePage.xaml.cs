/*
 * Drives the screen for one pickup stop. Each time the page appears, it loads the stop's passenger
 * breakdowns, pairs each one with its saved registration or builds a new unregistered one, and
 * binds the result to an editable list and a read-only list. CargarLayout then fills the header
 * labels and decides which sign, photo and finish controls and which list to show. It bases this
 * on whether the workday and service have started, whether an earlier stop in the list is still
 * open, and whether this stop is already done. Row buttons change adult, child, baby and golf
 * counts in place and keep the page totals in step. Finishing re-checks those conditions and
 * location, can confirm every unregistered row with current coordinates and time, then closes the
 * stop, pushes changes and returns to the previous page.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using XamarinApp.Services;
using XamarinApp.Utils;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Pages.PopUps;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using XamarinApp.ViewModels;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewStoppagePage : ContentPage
    {
        /// <summary>
        /// Holds this stop and the Firmado flag; the same instance is handed to SignPage, so a
        /// signature made there is visible here when the layout is rebuilt.
        /// </summary>
        StoppageViewModel stoppageViewModel = new StoppageViewModel();

        /// <summary>
        /// True while OnAppearing loads data; every event handler returns at once while it is set,
        /// so taps cannot act on half-built lists.
        /// </summary>
        private bool cargando;
        private Stoppage currentStoppage;

        /// <summary>
        /// The stops passed in by the caller; their list order and Orden values decide whether an
        /// earlier stop is still open.
        /// </summary>
        private List<Stoppage> stoppages;

        /// <summary>
        /// The stop's passenger breakdown rows, fetched by pickup point code and header id each
        /// time the page appears.
        /// </summary>
        private List<Desglose> desgloses;

        /// <summary>
        /// One registration per breakdown, in breakdown order; both list views show this list.
        /// </summary>
        private List<RegistroDesglose> registros;

        private Service servicio;
        private Conductor conductor;


        /// <summary>
        /// Running totals over registros, rebuilt from zero in ConfigurarDesgloses and adjusted by
        /// the plus/minus handlers.
        /// </summary>
        private int totalAd;
        private int totalNi;
        private int totalBb;
        private int totalBici;
        private int totalGolf;
        private int totalSillasRuedas;
        private int totalSillasBebe;
        private int totalSillasNinos;
        private int totalElevadores;

        /// <summary>
        /// When true, every supplement field is shown on each row; when false, only supplements
        /// with a count above zero are shown.
        /// </summary>
        private bool mostrarSuplementos;


        public NewStoppagePage(List<Stoppage> stoppages, Stoppage currentStoppage, Service servicio)
        {
            InitializeComponent();

            this.stoppages = stoppages;

            this.currentStoppage = currentStoppage;
            // Fetched once here; NuevoRegistro fetches it again if it is null when a new
            // registration is built.
            this.conductor = AppService.GetConductor();
            this.servicio = servicio;

            // registros is only filled in OnAppearing, which assigns the sources again once the
            // list exists.
            desgloseListView.ItemsSource = registros;
            disabledDesgloseListView.ItemsSource = registros;

            stoppageViewModel.Stoppage = currentStoppage;
        }


        protected override async void OnAppearing()
        {
            // Blocks the handlers until loading ends; finally clears it on both success and
            // failure.
            cargando = true;

            try
            {
                desgloses = await AppService.GetDesglosesByParada(currentStoppage.CodigoPuntoRecogida, currentStoppage.IdAlbaranCabecera);

                // A missing service is thrown as an exception, so it takes the same
                // alert-and-report path as a failed load.
                if (servicio == null)
                {
                    throw new Exception();
                }


                // The base call runs only after the breakdowns load and the service check passes.
                base.OnAppearing();

                // ConfigurarDesgloses must run first, because CargarLayout decides list visibility
                // over the registros it builds.
                await ConfigurarDesgloses();
                await CargarLayout();


                // ConfigurarDesgloses creates a new list object, so both views must be pointed at
                // it again or they keep the old one.
                desgloseListView.ItemsSource = registros;
                disabledDesgloseListView.ItemsSource = registros;
            }
            catch (Exception ex)
            {

                await DisplayAlert("Error", "Error al abrir la parada. Vuelva a intentarlo", "Ok");
                // Reports the failure with the stop id and the full exception text after telling
                // the driver.
                AppService.EnviarError($"Error al abrir parada {currentStoppage.Id}", $"Exception:{ex}");
            }
            finally
            {
                cargando = false;
            }
        }


        /// <summary>
        /// Rebuilds registros and the totals from scratch, so repeated appearances do not double
        /// count. A failure part way is reported and leaves the rows built so far in place.
        /// </summary>
        private async Task ConfigurarDesgloses()
        {
            try
            {

                registros = new List<RegistroDesglose>();

                totalAd = 0;
                totalNi = 0;
                totalBb = 0;
                totalBici = 0;
                totalGolf = 0;
                totalSillasRuedas = 0;
                totalSillasBebe = 0;
                totalSillasNinos = 0;
                totalElevadores = 0;

                // For each breakdown, the stored registration is used if one exists; otherwise a
                // new one is made from the breakdown.
                foreach (var desglose in desgloses)
                {
                    var registro = await AppService.GetRegistroByDesglose(desglose.Id);
                    if (registro == null)
                    {
                        NuevoRegistro(desglose);
                        continue;
                    }
                    else
                    {
                        // Registered rows are shown green and take the agency client from the
                        // breakdown. Unregistered stored rows keep their own colour.
                        if (registro.IsRegistrado)
                        {
                            registro.ColorEstado = "#9BCD9B";
                            registro.ClienteAgencia = desglose.ClienteAgencia;

                        }

                        ContabilizarRegistro(registro);
                    }
                }
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al configurar desgloses de la parada {currentStoppage.Id}", $"Exception:{ex}");
            }
        }


        /// <summary>
        /// Copies counts, supplements, names and ids from the breakdown into an unsaved
        /// registration marked not registered. It takes the breakdown's colour and adds the row
        /// through ContabilizarRegistro.
        /// </summary>
        private void NuevoRegistro(Desglose desglose)
        {
            var nuevoRegistro = new RegistroDesglose();
            nuevoRegistro.IdCabecera = desglose.IdAlbaranCabecera;
            if (conductor == null)
            {
                conductor = AppService.GetConductor();
            }
            nuevoRegistro.IdConductor = conductor.IDconductor;
            nuevoRegistro.IdDesglose = desglose.Id;
            nuevoRegistro.IdParada = currentStoppage.Id;
            nuevoRegistro.PaxAdultos = desglose.PaxAdultos;
            nuevoRegistro.PaxNinos = desglose.PaxNinos;
            nuevoRegistro.PaxBebes = desglose.PaxBebes;
            nuevoRegistro.Bicicletas = desglose.Bicicletas;
            nuevoRegistro.Golf = desglose.Golf;
            nuevoRegistro.SillaBebes = desglose.SillaBebes;
            nuevoRegistro.SillaRuedas = desglose.SillaRuedas;
            nuevoRegistro.NombreCliente = desglose.NombreCliente;
            nuevoRegistro.CodigoPuntoRecogida = desglose.CodigoPuntoRecogida;
            nuevoRegistro.SillaNinos = desglose.SillaNinos;
            nuevoRegistro.Elevador = desglose.Elevador;
            nuevoRegistro.IsRegistrado = false;
            nuevoRegistro.ColorEstado = desglose.ColorEstado;
            nuevoRegistro.ClienteAgencia = desglose.ClienteAgencia;
            ContabilizarRegistro(nuevoRegistro);
        }

        /// <summary>
        /// Adds the row's counts to the page totals, sets which supplement fields it shows, then
        /// appends it to registros. For example, a row with SillaBebes 2 and Golf 0 shows the baby
        /// seat and hides golf while mostrarSuplementos is false.
        /// </summary>
        private void ContabilizarRegistro(RegistroDesglose registro)
        {
            totalAd += registro.PaxAdultos;
            totalNi += registro.PaxNinos;
            totalBb += registro.PaxBebes;
            totalBici += registro.Bicicletas;
            totalGolf += registro.Golf;
            totalSillasBebe += registro.SillaBebes;
            totalSillasRuedas += registro.SillaRuedas;
            totalSillasNinos += registro.SillaNinos;
            totalElevadores += registro.Elevador;


            if (!mostrarSuplementos)
            {
                registro.SillaBebesMostrar = registro.SillaBebes > 0 ? true : false;
                registro.SillaRuedasMostrar = registro.SillaRuedas > 0 ? true : false;
                registro.SillaNinosMostrar = registro.SillaNinos > 0 ? true : false;
                registro.BicicletasMostrar = registro.Bicicletas > 0 ? true : false;
                registro.ElevadorMostrar = registro.Elevador > 0 ? true : false;
                registro.GolfMostrar = registro.Golf > 0 ? true : false;
            }
            else
            {
                registro.SillaBebesMostrar = mostrarSuplementos;
                registro.SillaRuedasMostrar = mostrarSuplementos;
                registro.SillaNinosMostrar = mostrarSuplementos;
                registro.BicicletasMostrar = mostrarSuplementos;
                registro.ElevadorMostrar = mostrarSuplementos;
                registro.GolfMostrar = mostrarSuplementos;
            }

            registros.Add(registro);
        }


        /// <summary>
        /// Fills the stop header and sets control visibility. Later checks override earlier ones,
        /// so the order of the blocks decides the final state. Any failure is reported and leaves
        /// whatever was already set.
        /// </summary>
        private async Task CargarLayout()
        {
            try
            {
                FechaHoraRecogidaLabel.Text = currentStoppage.FechaHoraRecogida.ToString("HH:mm");
                FechaHoraVueloLabel.Text = currentStoppage.FechaHoraVuelo.ToString("HH:mm");
                ReservaLabel.Text = currentStoppage.Reserva;
                NumeroVueloLabel.Text = currentStoppage.NumVuelo;
                DescripcionPuntoRecogidaLabel.Text = currentStoppage.DescPuntoRecogida;
                ObservacionesLabel.Text = currentStoppage.Observaciones;


                // The check is case-insensitive because of ToLower, so a description containing
                // "Salida" gets the departure icon; all others get the arrival icon.
                if (servicio.DescServicio.ToLower().Contains("salida"))
                {
                    vueloImage.Source = "vuelo_salida.png";
                }
                else
                {
                    vueloImage.Source = "vuelo_entrada.png";
                }


                if (currentStoppage.IsStopaggeDone)
                {
                    navTitle.Text = "Parada Finalizada";
                }
                else
                {
                    navTitle.Text = "Parada";
                }

                var conexionAvailabe = await ConnectivityService.IsConnectionAvailableAsync();
                if (conexionAvailabe)
                {
                    conexionIcon.Source = "connected.png";
                }
                else
                {
                    conexionIcon.Source = "notConnected.png";
                }

                //Reserva
                if (currentStoppage.NumVuelo == null && currentStoppage.Reserva == null)
                {
                    ReservaLayout.IsVisible = false;
                }
                else if (string.IsNullOrEmpty(currentStoppage.NumVuelo) && string.IsNullOrEmpty(currentStoppage.Reserva))
                {
                    ReservaLayout.IsVisible = false;
                }
                else
                {
                    ReservaLayout.IsVisible = true;
                }

                //Firma y Foto
                if (currentStoppage.ImageStream != null && !stoppageViewModel.Firmado)
                {
                    SignButton.IsVisible = true;
                    SignButton.IsEnabled = true;
                }
                else if (currentStoppage.ImageStream != null && stoppageViewModel.Firmado)
                {
                    PhotoButton.IsVisible = true;
                    PhotoButton.IsEnabled = true;
                }
                else if (currentStoppage.ImageStream == null)
                {
                    SignButton.IsVisible = true;
                    SignButton.IsEnabled = true;
                    PhotoButton.IsVisible = true;
                    PhotoButton.IsEnabled = true;
                }



                // Only entrada and doble workdays count as a working day for this screen.
                var workDay = AppService.CurrentWorkDay == Workday.entrada || AppService.CurrentWorkDay == Workday.doble;
                var serviceStarted = await AppService.isServiceStarted(currentStoppage.IdAlbaranCabecera);
                // Any one of these locks the stop: service not started, an earlier stop still
                // open, a workday type other than entrada or doble, or the stop already done. When
                // locked, photo, sign, finish and notes are all disabled.
                if (!serviceStarted || IsAnotherStoppageBefore() || !workDay || currentStoppage.IsStopaggeDone)
                {
                    //If service not started add hide Finish stoppage button
                    PhotoButton.IsVisible = false;
                    PhotoButton.IsEnabled = false;

                    FinalizarParadaButton.IsVisible = false;
                    FinalizarParadaButton.IsEnabled = false;

                    notasEntry.IsReadOnly = true;
                    SignButton.IsVisible = false;
                    SignButton.IsEnabled = false;
                }

                // Runs after the lock, so the photo button comes back whenever the service has
                // started, no earlier stop is open and the service is not done, whatever the
                // workday type.
                if (await AppService.isServiceStarted(currentStoppage.IdAlbaranCabecera) && !IsAnotherStoppageBefore() && !servicio.IsServiceDone)
                {
                    PhotoButton.IsVisible = true;
                    PhotoButton.IsEnabled = true;
                }

                if (currentStoppage.IsStopaggeDone && await AppService.isServiceStarted(currentStoppage.IdAlbaranCabecera) && !servicio.IsServiceDone)
                {
                    FinalizarParadaButton.IsVisible = false;
                    FinalizarParadaButton.IsEnabled = false;

                    StoppageLog log = await AppService.getStoppageLog(currentStoppage.Id);
                    notasEntry.Text = log.Notas;
                    notasEntry.IsReadOnly = false;
                    SignButton.IsVisible = false;
                }


                // A working day here means the driver's workday has started and is not finished.
                // Being in service means the service has started and is not done.
                var diaDeTrabajo = await AppService.isWorkDayStarted(AppService.GetConductor().IDconductor) && !await AppService.isWorkDayFinished();
                var inService = await AppService.isServiceStarted(currentStoppage.IdAlbaranCabecera) && !servicio.IsServiceDone;

                if (diaDeTrabajo && inService)
                {
                    // Arrival services ignore stop order, because the editable list and finish
                    // button need an open earlier stop only when the description contains
                    // "salida".
                    if (!IsAnotherStoppageBefore() || !servicio.DescServicio.ToLower().Contains("salida"))
                    {
                        disabledDesgloseListView.IsVisible = false;
                        desgloseListView.IsVisible = true;
                        FinalizarParadaButton.IsVisible = true;
                        FinalizarParadaButton.IsEnabled = true;
                    }
                    else
                    {
                        disabledDesgloseListView.IsVisible = true;
                        desgloseListView.IsVisible = false;
                    }
                }
                else
                {
                    // Outside a working day or active service, the rows appear only in the
                    // read-only list.
                    disabledDesgloseListView.IsVisible = true;
                    desgloseListView.IsVisible = false;
                }

                // Final override: a finished stop never shows the finish button, whatever the
                // earlier blocks set.
                if (currentStoppage.IsStopaggeDone)
                {
                    FinalizarParadaButton.IsVisible = false;
                    FinalizarParadaButton.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al cargar layout de la parada {currentStoppage.Id}", $"Exception:{ex}");
            }
        }

        /// <summary>
        /// Reports whether a stop placed before this one in the list is not yet done. If this stop
        /// has the smallest Orden, the answer is false without scanning. For example, with stops
        /// ordered 1 (done), 2 (open), 3 and the current one third, the open stop 2 makes it true.
        /// </summary>
        private bool IsAnotherStoppageBefore()
        {
            long firstTime = 1;

            // First throws on an empty stops list; in CargarLayout that lands in its catch and is
            // reported.
            firstTime = stoppages.OrderBy(s => s.Orden).First().Orden;
            //Find out if there are stoppages with order number less than this one
            var positionCurrentStoppage = stoppages.IndexOf(currentStoppage);
            if (currentStoppage.Orden == firstTime)
            {
                return false;
            }
            // The scan goes by list position, not by Orden. If the current stop is not in the
            // list, IndexOf gives -1, the loop does not run and the result is false.
            for (int i = 0; i < positionCurrentStoppage; i++)
            {
                var stoppage = stoppages[i];
                if (!stoppage.IsStopaggeDone)
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// Asks for confirmation, then refuses with a message if there is no session, the workday
        /// or service has not started, or location is off. It can register the remaining rows, then
        /// closes the stop, pushes changes and leaves the page.
        /// </summary>
        private async void FinalizarParada_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;

            LoadingPopup loading = new LoadingPopup("Finalizando parada. . .");

            try
            {
                var conductor = AppService.GetConductor();

                // The driver confirms before the session and state checks, so a refusal message
                // can follow a "Sí".
                var accept = await DisplayAlert("Atención", "¿Quiere finalizar la parada?", "Sí", "No");
                if (!accept) return;


                if (conductor == null)
                {
                    await DisplayAlert("Acción no disponible", "Se ha perdido la sesión, cierra e inicia sesión de nuevo", "Cerrar");
                    return;
                }

                var diaDeTrabajo = await AppService.isWorkDayStarted(AppService.GetConductor().IDconductor);
                if (!diaDeTrabajo)
                {
                    await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin haber iniciado la jornada", "Cerrar");
                    return;
                }

                var serviceStarted = await AppService.isServiceStarted(currentStoppage.IdAlbaranCabecera);
                if (!serviceStarted)
                {
                    await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin haber iniciado su servicio", "Cerrar");
                    return;
                }

                if (!GeolocationService.IsLocationAvailable())
                {
                    await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin la localización habilitada", "Cerrar");
                    return;
                }

                // Every early return above and below still goes through finally, which closes the
                // popup and clears cargando.
                Navigation.ShowPopup(loading);

                //Accept
                var registradosTodos = true;
                // Despite its name, this total includes the stop's adults, children and babies.
                long adultos = currentStoppage.PaxAdultos + currentStoppage.PaxNinos + currentStoppage.PaxBebes;
                long registrados = 0;
                // Sums people only on registered rows and notes whether any row is still
                // unregistered. For example, 3 registered out of a stop total of 5 produces the "3
                // de 5" question.
                foreach (var registro in registros)
                {
                    if (!registro.IsRegistrado)
                    {
                        registradosTodos = false;
                    }
                    else
                    {
                        registrados += registro.PaxAdultos + registro.PaxNinos + registro.PaxBebes;
                    }
                }
                var quiereCerrar = false;
                // If every row is already registered, no question is asked and the stop closes
                // directly. Answering "No" also goes on to close the stop with only the rows
                // already registered.
                if (!registradosTodos)
                {
                    var resultado = await DisplayAlert("Atención", $" Hay {registrados} pasajeros de un total de {adultos}, ¿Quiere confirmar al resto?", "Sí", "No");
                    if (resultado)
                    {
                        quiereCerrar = true;
                    }
                }

                if (quiereCerrar)
                {
                    // Each unregistered row is stamped with the current position, marked
                    // registered, stamped with the local time, and saved one at a time. Rows saved
                    // before a location failure stay saved.
                    foreach (var desglose in registros)
                    {
                        if (!desglose.IsRegistrado)
                        {
                            //Coordenadas
                            try
                            {
                                //Get Position
                                var localizacion = await GeolocationService.GetCurrentLocation();
                                // Coordinates are stored as text produced by double.ToString.
                                desglose.LAT = localizacion.Latitude.ToString();
                                desglose.LON = localizacion.Longitude.ToString();
                            }
                            catch (Exception)
                            {
                                // On a location failure the method returns without closing the
                                // stop or pushing changes. The row being handled stays
                                // unregistered.
                                await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin la localización habilitada", "Cerrar");
                                return;
                            }

                            //Confirmar los adultos
                            desglose.IsRegistrado = true;
                            desglose.FechaHora = DateTime.Now;

                            await AppService.registrarDesglose(desglose);
                        }
                    }
                }

                // The stop is closed first and then changes are pushed, before the page is popped.
                await FinalizarParada();
                await AppService.pushChangesAndReloadDb2(false, false);

                await Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                // The failure is reported with the stop id, then the driver is told that the stop
                // was not finished.
                AppService.EnviarError($"Error al terminar la parada {currentStoppage.Id}", $"Exception:{ex}");
                await DisplayAlert("Error", "No se ha podido finalizar la parada", "OK");
            }
            finally
            {
                cargando = false;
                
                while (loading != null)
                {
                     loading.CloseThis();
                     loading = null;
                }
            }
        }


        private async void PhotoButton_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;

            // Opens the photo page for this stop, unless loading is in progress.
            await Navigation.PushAsync(new PhotoPage(currentStoppage));
        }

        private async void SignButton_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;

            // Passes the shared view model so the signature state set on SignPage is seen here.
            await Navigation.PushAsync(new SignPage(currentStoppage, stoppageViewModel));
        }

        private void Return_Tapped(object sender, EventArgs e)
        {
            if (cargando) return;

            // Leaves the page without awaiting the navigation; ignored while loading.
            Navigation.PopAsync();
        }

        private async void OpenMapButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (cargando) return;

                // Only the exact text "0" for both values counts as no location; any other text
                // goes on to parsing.
                if (currentStoppage.Latitud == "0" && currentStoppage.Longitud == "0")
                {
                    await DisplayAlert("Atención", "No se ha encontrado localizacion", "Ok");
                    return;
                }

                // Commas are turned into dots and read with the invariant culture, so "39,5" and
                // "39.5" both give 39.5; text that doesn't parse gives 0. A map failure ends in the
                // catch alert.
                double.TryParse(currentStoppage.Latitud.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double latitud);
                double.TryParse(currentStoppage.Longitud.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out double longitud);

                Location location = new Location(latitud, longitud);

                await Map.OpenAsync(location);
            }
            catch (Exception)
            {
                await DisplayAlert("Atención", "No se ha podido abrir la localizacion", "Ok");
            }
        }


        /// <summary>
        /// Each row's buttons carry that row's registration as BindingContext. The count is changed
        /// on the object, and the label found by name is set directly.
        /// </summary>
        private void MasAdultos_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;

            try
            {
                var boton = (ImageButton)sender;

                var registro = boton.BindingContext as RegistroDesglose;

                if (registro == null)
                {
                    return;
                }

                registro.PaxAdultos++;

                boton.FindByName<Label>("nAdultsText").Text = registro.PaxAdultos.ToString();

                // Keeps the page total in step with the row change.
                totalAd++;
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al añadir adultos a la parada", $"Exception: {ex}");
            }
        }

        private void menosAdultos_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;

            try
            {
                var boton = (ImageButton)sender;

                var registro = boton.BindingContext as RegistroDesglose;

                if (registro == null)
                {
                    return;
                }

                // Counts stop at zero, so pressing minus on an empty count does nothing and the
                // total is not touched.
                if (registro.PaxAdultos == 0)
                {
                    return;
                }

                registro.PaxAdultos--;

                boton.FindByName<Label>("nAdultsText").Text = registro.PaxAdultos.ToString();

                totalAd--;
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al restar adultos a la parada", $"Exception: {ex}");
            }
        }

        private void menosNinos_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;

            try
            {
                var boton = (ImageButton)sender;

                var registro = boton.BindingContext as RegistroDesglose;

                if (registro == null)
                {
                    return;
                }

                // Same floor at zero for children, which keeps totalNi from dropping below the sum
                // of the rows.
                if (registro.PaxNinos == 0)
                {
                    return;
                }

                registro.PaxNinos--;

                boton.FindByName<Label>("nKidsText").Text = registro.PaxNinos.ToString();

                totalNi--;
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al restar niños a la parada", $"Exception: {ex}");
            }
        }

        private void masNinos_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;

            try
            {
                var boton = (ImageButton)sender;

                var registro = boton.BindingContext as RegistroDesglose;

                if (registro == null)
                {
                    return;
                }

                // Raises the row's child count and shows it in the row's nKidsText label.
                registro.PaxNinos++;

                boton.FindByName<Label>("nKidsText").Text = registro.PaxNinos.ToString();

                totalNi++;
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al añadir niños a la parada", $"Exception: {ex}");
            }
        }

        private void menosBebes_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;

            try
            {
                var boton = (ImageButton)sender;

                var registro = boton.BindingContext as RegistroDesglose;

                if (registro == null)
                {
                    return;
                }

                // Same floor at zero for babies.
                if (registro.PaxBebes == 0)
                {
                    return;
                }

                registro.PaxBebes--;

                boton.FindByName<Label>("nBabiesText").Text = registro.PaxBebes.ToString();

                totalBb--;
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al restar bebés a la parada", $"Exception: {ex}");
            }
        }

        private void masBebes_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;

            try
            {
                var boton = (ImageButton)sender;

                var registro = boton.BindingContext as RegistroDesglose;

                if (registro == null)
                {
                    return;
                }

                // Raises the row's baby count and shows it in the row's nBabiesText label.
                registro.PaxBebes++;

                boton.FindByName<Label>("nBabiesText").Text = registro.PaxBebes.ToString();

                totalBb++;
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al añadir bebés a la parada", $"Exception: {ex}");
            }
        }
        private void menosGolf_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;

            try
            {
                var boton = (ImageButton)sender;

                var registro = boton.BindingContext as RegistroDesglose;

                if (registro == null)
                {
                    return;
                }

                // Same floor at zero for golf equipment.
                if (registro.Golf == 0)
                {
                    return;
                }

                registro.Golf--;

                // Shows the new golf count in the row's nGolfText label, then lowers the page
                // total to match.
                boton.FindByName<Label>("nGolfText").Text = registro.Golf.ToString();

                totalGolf--;
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al restar Golf a la parada", $"Exception: {ex}");
            }
        }
    }
}
