/*
 * Shows one transport service's stops to the driver and runs the service's start, end, parking,
 * entry and dismissal actions. Each appearance runs a fixed chain. CargarParadas loads and
 * annotates the stops and sets the stop-completion flags. ConfigurarExpander may open the
 * expander, and CargarBotones picks the visible buttons from the service state and those flags.
 * CargarTimer may start a periodic refresh, and ComprobarPrimerCliente may raise a first-client
 * alert. Every handler checks the shared cargando flag, so taps are ignored while a load or the
 * end-service flow runs, and Refrescar syncs with the backend according to AppService.DATOS_DE and
 * then reruns the whole chain through OnAppearing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Models.Requests;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.Utils;
using System.Threading.Tasks;
using System.Timers;
using System.Reflection;
using System.IO;
using Plugin.SimpleAudioPlayer;
using Xamarin.Essentials;
using Xamarin.CommunityToolkit.Extensions;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewServicesDetailPage : ContentPage
    {
        /// <summary>
        /// Null only when the page is built with the parameterless constructor; OnAppearing then
        /// returns before loading anything.
        /// </summary>
        Service service;
        /// <summary>
        /// Overwritten for every stoppage inside CargarParadas, so after a load it holds the list
        /// returned for the last stoppage in Orden; ComprobarPrimerCliente iterates this field.
        /// </summary>
        List<Desglose> desgloses;
        List<Stoppage> stoppages;
        /// <summary>
        /// Loaded by CargarParadas, handed to the parking popup as the current value, and replaced
        /// by OnParking after a successful save so a later edit starts from the saved record.
        /// </summary>
        PlazaParkingRequest plazaParking;

        /// <summary>
        /// True while OnAppearing, Refrescar or OnEndService is running; every tap handler returns
        /// early while it is set.
        /// </summary>
        bool cargando = false;
        /// <summary>
        /// Once set to true by CargarParadas or ConfigurarExpander it stays true for the page's
        /// lifetime, since nothing here assigns false; ConfigurarExpander reads it.
        /// </summary>
        bool someStoppageDone = false;
        /// <summary>
        /// Starts true and is reset to true at the start of each CargarParadas, then cleared by any
        /// pending stoppage, so an empty stop list leaves it true; it gates the End button and
        /// OnEndService.
        /// </summary>
        bool allStoppageDone = true;
        /// <summary>
        /// Non-null means a refresh timer exists; CargarTimer refuses to create a second one and
        /// TimerElapsed sets it back to null before refreshing.
        /// </summary>
        Timer timer;

        /// <summary>
        /// Leaves service null, so only the XAML is built and OnAppearing does nothing further.
        /// </summary>
        public NewServicesDetailPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The service must be supplied here, because every load and action reads its Id, Parte and
        /// state flags.
        /// </summary>
        public NewServicesDetailPage(Service service)
        {
            this.service = service;
            InitializeComponent();
            stoppagesListView.ItemTemplate = new DataTemplate(new ServiceRowTemplate().LoadDataTemplate);
        }

        /// <summary>
        /// Async void and also invoked directly by Refrescar. The order matters: CargarBotones
        /// reads allStoppageDone, which CargarParadas computes, and a false result from
        /// CargarParadas stops the chain before buttons, timer and alert. The finally clears
        /// cargando, which also ends the loading state that Refrescar set.
        /// </summary>
        protected override async void OnAppearing()
        {
            cargando = true;

            try
            {
                if (service == null)
                {
                    return;
                }

                var stoppagesStatus = await CargarParadas();
                if (!stoppagesStatus) { return; }

                // ConfigurarExpander is async void and is not awaited, so it keeps running while
                // the buttons load.
                ConfigurarExpander();
                recargar(this);

                await CargarBotones();

                await CargarTimer();

                await ComprobarPrimerCliente();
            }
            catch (Exception ex)
            {
                AppService.EnviarError(
                    "Error al abrir el servicio del conductor " + AppService.GetConductor().Codigo,
                    $"Exception:{ex}"
                    );
            }
            finally
            {
                cargando = false;
            }
        }


        /// <summary>
        /// Runs only with connectivity. If any desglose already has a real record marked
        /// registered, it returns silently. Otherwise it asks
        /// AppService.NotificaConfirmacionCliente for the service and shows the alert only when
        /// that returns true.
        /// </summary>
        private async Task ComprobarPrimerCliente()
        {
            var conexion = await ConnectivityService.IsConnectionAvailableAsync();

            if (!conexion) { return; }

            // Example: for desgloses A and B, where A has no real record and B has one with
            // IsRegistrado set, the loop returns at B and no alert appears.
            foreach (var desglose in desgloses)
            {
                var registroReal = await AppService.GetRegistroByDesglose(desglose.Id);

                if (registroReal != null)
                {
                    if (registroReal.IsRegistrado)
                    {
                        return;
                    }
                }
            }

            var confirmacion = await AppService.NotificaConfirmacionCliente(service.Id);

            if (!confirmacion) { return; }

            await DisplayAlert("ATENCIÓN", "El primer cliente ha sido confirmado por tráfico, esté atento a su recepción", "Confirmar");
        }

        /// <summary>
        /// Obtiene y muestra las paradas del servicio en un listview
        /// </summary>
        private async Task<bool> CargarParadas()
        {
            // Returns true after filling the list, or false after reporting the exception through
            // EnviarError; OnAppearing stops on false.
            try
            {
                // Obtenemos todas las paradas del servicio y las quardamos
                var paradas = await AppService.GetAllStoppages(service.Id);
                // Sorting by Orden makes the counts, the list and the next-stop scroll all follow
                // route order.
                this.stoppages = paradas.OrderBy(s => s.Orden).ToList();

                plazaParking = await AppService.GetPlazaParking(service.Parte);

                // Inicializamos variables
                long totalAd = 0;
                long totalNi = 0;
                long totalBb = 0;
                long adConfirmadosTotal = 0;
                long niConfirmadosTotal = 0;
                long bbConfirmadosTotal = 0;
                // Reset before the loop so a reload can turn the flag back on after stops were
                // completed.
                allStoppageDone = true;

                // Calculamos color del estado, paxes y guardamos estos datos en la parada
                foreach (Stoppage stoppage in stoppages)
                {
                    // This default value stays when no record rule below matches and no stoppage
                    // log exists.
                    var estado = "#50000000";

                    // Comprobaciones popups
                    if (stoppage.IsStopaggeDone)
                    {
                        someStoppageDone = true;
                    }
                    else
                    {
                        allStoppageDone = false;
                    }

                    // Booked totals include every stoppage, while the confirmed totals further
                    // down only grow for stoppages whose desglose lookup returned a list.
                    totalAd += stoppage.PaxAdultos;
                    totalNi += stoppage.PaxNinos;
                    totalBb += stoppage.PaxBebes;

                    // Cambiar color en fltro confirmaciones
                    desgloses = await AppService.GetDesglosesByParada(stoppage.CodigoPuntoRecogida, service.Id);
                    // Only these stoppages get a ColorEstado and the booked/confirmed display
                    // strings; the others keep whatever values they already carry.
                    if (desgloses != null)
                    {
                        StoppageLog log = await AppService.getStoppageLog(stoppage.Id);

                        // En este método se busca el registro real de un desglose, preferimos buscarlo por el IdAlbaranCabecera (el
                        // procesado en Sage)
                        var registros = await AppService.GetRegistrosByParada(stoppage.CodigoPuntoRecogida, stoppage.IdAlbaranCabecera);

                        // The colour is chosen by the record count and registration. Example: 2
                        // desgloses and 2 records give "#9BCD9B". With 3 desgloses and 1
                        // registered record, the counts differ, so the loop sets "#d9d200" and
                        // breaks. With 1 desglose and no records, the loop body never runs and the
                        // default stays.
                        foreach (var registro in registros)
                        {
                            if (registros.Count == desgloses.Count)
                            {
                                estado = "#9BCD9B";
                            }
                            else if (registro.IsRegistrado && desgloses.Count > 1)
                            {
                                estado = "#d9d200";
                                break;
                            }
                        }

                        // A stoppage log overrides any colour chosen from the records.
                        if (log != null)
                        {
                            estado = "#50FF0000";
                        }

                        // Calculamos los paxes confirmados
                        long adConfirmados = 0;
                        long niConfirmados = 0;
                        long bbConfirmados = 0;
                        long biciConfirmado = 0;
                        long golfConfirmado = 0;
                        long silloncitoConfirmado = 0;
                        long ruedasConfirmado = 0;
                        long asientoNinoConfirmado = 0;
                        long elevadorConfirmado = 0;

                        // Sums what the real records confirm, per passenger type and per equipment
                        // type.
                        foreach (var registro in registros)
                        {
                            adConfirmados += registro.PaxAdultos;
                            niConfirmados += registro.PaxNinos;
                            bbConfirmados += registro.PaxBebes;
                            biciConfirmado += registro.Bicicletas;
                            golfConfirmado += registro.Golf;
                            silloncitoConfirmado += registro.SillaBebes;
                            ruedasConfirmado += registro.SillaRuedas;
                            asientoNinoConfirmado += registro.SillaNinos;
                            elevadorConfirmado += registro.Elevador;
                        }

                        // Guardamos los paxes confirmados junto a los originales en la parada
                        stoppage.AdultosMostrar = $"{stoppage.PaxAdultos}/({adConfirmados})";
                        stoppage.NinosMostrar = $"{stoppage.PaxNinos}/({niConfirmados})";
                        stoppage.BebesMostrar = $"{stoppage.PaxBebes}/({bbConfirmados})";
                        stoppage.BicisMostrar = $"{stoppage.Bicicletas}/({biciConfirmado})";
                        stoppage.GolfMostrar = $"{stoppage.Golf}/({golfConfirmado})";
                        stoppage.SillitasMostrar = $"{stoppage.SillaBebes}/({silloncitoConfirmado})";
                        stoppage.RuedasMostrar = $"{stoppage.SillaRuedas}/({ruedasConfirmado})";
                        stoppage.SillaNinoMostrar = $"{stoppage.SillaNinos}/({asientoNinoConfirmado})";
                        stoppage.ElevadorMostrar = $"{stoppage.Elevador}/({elevadorConfirmado})";

                        adConfirmadosTotal += adConfirmados;
                        niConfirmadosTotal += niConfirmados;
                        bbConfirmadosTotal += bbConfirmados;

                        stoppage.ColorEstado = estado;
                    }
                }

                // Example: 10 booked adults, of which 7 are confirmed, shows "AD = 10/7", and
                // likewise for children and babies.
                totalPax.Text = $"Paxes : AD = {totalAd}/{adConfirmadosTotal} NI = {totalNi}/{niConfirmadosTotal} BB = {totalBb}/{bbConfirmadosTotal}";

                // Listview rows binding y click en row event
                stoppagesListView.ItemsSource = stoppages.OrderBy(i => i.Orden);

                // Hacemos el scroll hasta la siguiente parada pendiente
                var parada = GetNextStoppage();
                // Finds the handle of the first pending stoppage. Scrolling happens only for a
                // positive handle, so a handle of 0 or below leaves the list where it is.
                var itemHandle = stoppagesListView.FindItemHandle(parada);
                if (itemHandle > 0)
                {
                    // Runs on the UI thread and scrolls to the end, then to the top, then to the
                    // pending stoppage's handle.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        stoppagesListView.ScrollTo(stoppagesListView.ItemCount);
                        stoppagesListView.ScrollTo(0);
                        stoppagesListView.ScrollTo(stoppagesListView.FindItemHandle(parada));
                    });
                }
                return true;
            }
            catch (Exception ex)
            {
                AppService.EnviarError(
                        "Error al cargar paradas del servicio " + service.Parte,
                        $"Exception:{ex}"
                        );
                return false;
            }
        }

        /// <summary>
        /// Returns the first stoppage in Orden that is not done, or null when every stoppage is
        /// done or the list is empty.
        /// </summary>
        private Stoppage GetNextStoppage()
        {
            foreach (var parada in stoppages.OrderBy(i => i.Orden))
            {
                if (!parada.IsStopaggeDone)
                {
                    return parada;
                }
            }

            return null;
        }


        /// <summary>
        /// Skipped while a stoppage popup is active. It works from all desgloses of the service,
        /// not the per-stop lists, and only ever opens the expander.
        /// </summary>
        private async void ConfigurarExpander()
        {
            // Si hay algun popup seleccionado no hacemos nada
            if (AppService.IsAnyPopUpStoppageActive()) { return; }

            var isAnyPaxConfirmed = false;

            // Obtenemos todos los desgloses del servicio
            var desgloses = await AppService.GetDesglosesPerServicio(service.Id);
            foreach (Desglose desglose in desgloses)
            {
                // Miramos que haya alguna parada hecha
                if (desglose.HecheckinForm == 1)
                {
                    someStoppageDone = true;
                }

                // Miramos que haya almenos un pax confirmado
                if (desglose.PaxAdultos > 0 && desglose.PaxNinos > 0 && desglose.PaxBebes > 0 && desglose.Bicicletas > 0)
                {
                    isAnyPaxConfirmed = true;
                }
            }

            // Si hay alguna parada hecha pero no hay ningun pax confirmado abrimos el expander para mostrar los descrepantes
            // Si hubiera alguna parada hecha y algun pax confirmado no hacemos nada
            // Si no hay ninguna parada hecha no hacemos nada
            if (someStoppageDone && !isAnyPaxConfirmed)
            {
                expander.IsExpanded = true;
            }
        }

        /// <summary>
        /// Returns in read-only mode or when CurrentWorkDay is 3, leaving the buttons as the XAML
        /// defines them. The checks below run in sequence, and later ones override earlier ones.
        /// </summary>
        private async Task CargarBotones()
        {
            try
            {
                if (AppService.READ_ONLY)
                {
                    return;
                }

                if (AppService.CurrentWorkDay == 3)
                {
                    return;
                }

                // ConvertObject supplies an empty string fallback, so the ToLower call below has a
                // string to work on.
                string decService = General.ConvertObject(service.DescServicio, "");

                // Comprobamos si tenemos que mostrar el botón de cabina
                if (decService.ToLower().Contains("entrada") && service.IsServiceStarted && AppService.PedirPlazaParking)
                {
                    SetParkingButton.IsVisible = true;
                    SetParkingButton.IsEnabled = true;
                }

                // Comprobamos si tenemos que mostrar el botón para las entradas
                if (service.IsServiceStarted)
                {
                    // A started service shows the Entradas button; the workday check below does
                    // not hide it again.
                    EntradasButton.IsVisible = true;
                    EntradasButton.IsEnabled = true;
                }

                // Si el servicio esta acabado ocultamos el botón de párking
                if (service.IsServiceDone)
                {
                    // Hides the parking button even when the check above had just shown it.
                    SetParkingButton.IsEnabled = false;
                    SetParkingButton.IsVisible = false;
                }

                // Si el servicio está empezado, no esta acabado y estan todas las paradas realizadas mostramos el botón para finalizar servicio
                if (service.IsServiceStarted && !service.IsServiceDone && allStoppageDone)
                {
                    // Depends on allStoppageDone from the CargarParadas run that just finished.
                    EndServiceButton.IsVisible = true;
                    EndServiceButton.IsEnabled = true;
                }

                // Si no esta empezado el servicio y no esta acabado mostramos el botón para empezar
                if (!service.IsServiceStarted && !service.IsServiceDone)
                {
                    StartServiceButton.IsVisible = true;
                    StartServiceButton.IsEnabled = true;
                }

                // Si la jornada no está iniciada ponemos todos los botones invisibles
                var conductor = AppService.GetConductor();
                // Falls back to -1 when the driver id cannot be converted to long.
                long IdConductor = General.ConvertObject<long>(conductor.IDconductor, -1L);

                bool isWorkDayStarted = await AppService.isWorkDayStarted(IdConductor);

                // Hides start, end and parking, but leaves the Entradas and Despedir buttons
                // untouched.
                if (!isWorkDayStarted)
                {
                    StartServiceButton.IsVisible = false;
                    StartServiceButton.IsEnabled = false;
                    EndServiceButton.IsVisible = false;
                    EndServiceButton.IsEnabled = false;
                    SetParkingButton.IsVisible = false;
                    SetParkingButton.IsEnabled = false;
                }

                // Si el servicio no está acabado, el servicio ha sido empezado obtenemos el estado de despedido
                if (!service.IsServiceDone && service.IsServiceStarted)
                {
                    // The dismissal state is queried only with a connection and when DATOS_DE is
                    // 1. A true result shows the button, vibrates for 200 ms and plays the
                    // embedded sound.
                    var conexion = await ConnectivityService.IsConnectionAvailableAsync();
                    if (conexion && AppService.DATOS_DE == 1)
                    {
                        var despedido = await AppService.IsDespedido(service.Id);

                        if (despedido)
                        {
                            DespedirButton.IsVisible = true;
                            DespedirButton.IsEnabled = true;

                            Vibration.Vibrate(200);

                            var assembly = typeof(App).GetTypeInfo().Assembly;
                            // The manifest resource name has to match the embedded resource's full
                            // path within the assembly of App.
                            Stream audioStream = assembly.GetManifestResourceStream("XamarinApp.Sonido.gta_tone.mp3");
                            // Uses the plugin's shared player instance, loading the stream before
                            // playing it.
                            var player = CrossSimpleAudioPlayer.Current;
                            player.Load(audioStream);
                            player.Play();
                        }
                    }
                }
            }
            catch (Exception error)
            {
                AppService.EnviarError(
                    "Error al cargar los botones del servicio " + service.Parte,
                    $"Exception:{error}"
                    );
            }
        }

        /// <summary>
        /// Ignored while loading. PopAsync is not awaited, so the handler returns before the
        /// navigation completes.
        /// </summary>
        private void Volver_Tapped(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }

            Navigation.PopAsync();
        }

        /// <summary>
        /// Refrescar is async void, so this try only sees exceptions raised before its first await;
        /// later failures are handled inside Refrescar.
        /// </summary>
        private void Recargar_Clicked(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }

            try
            {
                Refrescar();
            }
            catch (Exception error)
            {
                AppService.EnviarError(
                    "Error al refrescar manualmente paradas del servicio " + service.Parte,
                    $"Exception:{error}"
                    );
            }
        }

        private async void Info_Clicked(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }

            // Opens the ServiceInfo page for the same service object.
            await Navigation.PushAsync(
                new ServiceInfo(service)
            );
        }

        private async void OnStartService(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }

            // Each path out of the try, early returns included, reaches the finally that closes
            // this popup.
            LoadingPopup popup = new LoadingPopup("Iniciando servicio...");

            try
            {
                Navigation.ShowPopup(popup);
                popup.ChangeMessage("Obteniendo Servicios...");

                // An empty service list ends the flow with no message.
                var servicesList = await AppService.GetAllServices();

                if (servicesList.Count == 0)
                {
                    return;
                }

                // Finds the preceding service by index. Example: with this service at index 2, the
                // previous index is 1; at index 0, the previous index stays 0, so it points at the
                // service itself. When the service is not found, IndexOf gives -1 and the previous
                // index is also 0.
                var thisService = servicesList.FirstOrDefault(s => s.Id == service.Id);

                int servicePosition = servicesList.IndexOf(thisService);

                int previousServicePosition = 0;

                if (servicePosition > 0)
                {
                    previousServicePosition = servicePosition - 1;
                }

                var previousService = servicesList[previousServicePosition];

                popup.ChangeMessage("Comprobando estado del servicio...");

                // Starting needs an open workday for the current driver.
                bool isWorkDayStarted = await AppService.isWorkDayStarted(AppService.GetConductor().IDconductor);

                if (!isWorkDayStarted)
                {
                    await DisplayAlert(
                        "Acción no disponible",
                        "No puedes iniciar el servicio sin antes iniciar la jornada",
                        "Cerrar"
                        );

                    return;
                }

                // Solo se puede iniciar un servicio si el servicio anterior no sea el posición 0 ó ya esté finalizado
                if (!previousService.IsServiceDone && servicePosition != 0 && AppService.jornadaInicioConf.restriccion_servicios)
                {
                    await DisplayAlert(
                        "Acción no disponible",
                        "No puedes iniciar el servicio sin finalizar el servicio anterior",
                        "Cerrar"
                        );

                    return;
                }

                // Nothing changes unless the driver answers "Si".
                bool isAccepted = await DisplayAlert(
                "¿Estás seguro?",
                "¿Estás seguro de que quieres iniciar el Servicio?",
                "Si", "No");

                if (!isAccepted)
                {
                    return;
                }

                popup.ChangeMessage("Iniciando Servicio...");

                // Si llegamos aqui significa que ha aceptado
                await IniciarServicio();

                // Hidden straight after IniciarServicio returns; Refrescar then rebuilds the other
                // buttons from the started state.
                StartServiceButton.IsEnabled = false;
                StartServiceButton.IsVisible = false;

                popup.ChangeMessage("Actualizando Datos");

                // Enviamos los datos al backend y cargamos los nuevos
                var isConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();

                // Without a connection the push is skipped, and Refrescar below still reloads the
                // page.
                if (isConnectionAvailable)
                {
                    await AppService.pushChangesAndReloadDb2(false, false);
                }


                // Reruns the load chain, so the buttons for a started service appear and the timer
                // may start.
                Refrescar();
            }
            catch (Exception error)
            {
                await DisplayAlert("Error", "No se ha podido iniciar el Servicio", "Ok");

                AppService.EnviarError("Error al empezar el servicio " + service.Parte, $"Exception:{error}");
            }
            finally
            {
                popup.CloseThis();
            }
        }

        /// <summary>
        /// Sets cargando itself for the whole flow, and the finally clears it again.
        /// </summary>
        private async void OnEndService(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }

            LoadingPopup popup = new LoadingPopup("Finalizando servicio...");

            try
            {
                cargando = true;
                bool answer = await DisplayAlert("¿Estás seguro?", "¿Estás seguro de que quieres finalizar el servicio?", "Sí", "No");

                if (!answer)
                {
                    return;
                }

                // The loading popup appears only after the driver confirms.
                Navigation.ShowPopup(popup);

                // Uses the completion flag from the last CargarParadas, so stops completed since
                // that load count only after a refresh.
                if (!allStoppageDone)
                {
                    await DisplayAlert("Atención", "Quedan paradas por realizar, no se puede finalizar el servicio", "Ok");
                    return;
                }

                await FinalizarServicio();

                popup.ChangeMessage("Actualizando datos");

                // Enviamos los datos al backend y cargamos los nuevos
                var isConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (isConnectionAvailable)
                {
                    await AppService.pushChangesAndReloadDb2(false, false);
                }

                // Si algun servicio siguiente tiene diferente número de bus sacamos un alerta
                var services = await AppService.GetAllServices();
                for (int i = 0; i < services.Count; i++)
                {
                    var s = services[i];
                    if (!s.IsServiceDone && i > 0)
                    {
                        var prevService = services[i - 1];
                        if (prevService.IsServiceDone && s.NumVehiculo != prevService.NumVehiculo)
                        {
                            await DisplayAlert("ATENCIÓN", "¡Hay un cambio de vehículo después del último servicio!", "Ok");
                        }
                    }
                }

                // NotificarCobro on the service object shown here triggers a reminder before the
                // page closes.
                if (service.NotificarCobro)
                {
                    await DisplayAlert("ATENCIÓN!", "¡Hay un cobro pendiente!", "OK");
                }

                //Voy atrás
                await Navigation.PopAsync();
            }
            catch (Exception error)
            {
                await DisplayAlert("Error", "Error al finalizar servicio", "Ok");
                AppService.EnviarError("Error al finalizar servicio " + service.Parte, $"Exception:{error}");
            }
            finally
            {
                popup.CloseThis();
                cargando = false;
            }
        }

        /// <summary>
        /// Needs a connection; offline it only informs the driver.
        /// </summary>
        private async void OnDespedir(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }

            try
            {
                var conexion = await ConnectivityService.IsConnectionAvailableAsync();
                if (!conexion)
                {
                    await DisplayAlert("Sin Conexión", "No se puede despedir sin conexión", "Ok");
                    return;
                }

                await AppService.SetDespedido(service.Id);

                await DisplayAlert("Despedido", "Se ha despedido con éxito", "Ok");

                // Hidden after a successful SetDespedido. CargarBotones shows it again on a later
                // load only if IsDespedido still returns true.
                DespedirButton.IsVisible = false;
                DespedirButton.IsEnabled = false;
            }
            catch (Exception error)
            {
                await DisplayAlert("Error", "No se ha podido despedir al chofer", "Ok");
                AppService.EnviarError("Error al despedir servicio " + service.Parte, $"Exception:{error}");
            }
        }

        /// <summary>
        /// The popup receives the current plazaParking, so an existing record can be edited.
        /// </summary>
        private async void OnParking(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }

            try
            {
                PlazaParkingRequest plazaParkingRequest;

                // Si es la empresa 75 mostramos el popup especial
                if (service.IdEmpresa == 75)
                {
                    // IdEmpresa 75 selects IbizaParkingPopup and any other value selects
                    // ParkingPopup. The `as` cast means any result that is not a
                    // PlazaParkingRequest is treated as a cancel.
                    var response2 = await Application.Current.MainPage.ShowPopupAsync<object>(new IbizaParkingPopup(plazaParking));
                    plazaParkingRequest = response2 as PlazaParkingRequest;
                }
                else
                {
                    var response2 = await Application.Current.MainPage.ShowPopupAsync<object>(new ParkingPopup(plazaParking));
                    plazaParkingRequest = response2 as PlazaParkingRequest;
                }

                // Si no recibimos una request es que no ha pulsado en guardar
                if (plazaParkingRequest == null) { return; }

                // Fills the service-derived fields on the popup's result before it is stored.
                plazaParkingRequest.DateCreated = DateTime.Now;
                plazaParkingRequest.FechaParte = service.FechaServicio;
                plazaParkingRequest.IdEmpresa = service.IdEmpresa;
                plazaParkingRequest.NumVehiculo = service.NumVehiculo;
                plazaParkingRequest.Parte = service.Parte;

                // Si venimos de editarlo borramos el antiguo
                if (plazaParking != null)
                {
                    // Removes the record loaded for this parte before inserting the new one.
                    await AppService.RemovePlazaParking(plazaParking.Parte);
                }

                // Guardamos en la BD y la hacemos global
                await AppService.InsertaPlazaParking(plazaParkingRequest);
                // Keeps the saved request so the next popup opens with it.
                plazaParking = plazaParkingRequest;

                // Si hay conexión enviamos los datos
                var conexion = await ConnectivityService.IsConnectionAvailableAsync();
                // Sends the change at once when online; the page itself is not reloaded here.
                if (conexion)
                {
                    await AppService.pushChangesAndReloadDb2(false, false);
                }
            }
            catch (Exception error)
            {
                await DisplayAlert("Error", "Ha habido un error indicando la plaza del párking", "Ok");
                AppService.EnviarError("Error al indicar parking del servicio " + service.Parte, $"Exception:{error}");
            }
        }

        /// <summary>
        /// Ignored while loading; opens the entry page for this service.
        /// </summary>
        private async void OnEntradas(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                var entradasPage = new EntradasPage(service);
                await Navigation.PushAsync(entradasPage);
            }
            catch (Exception error)
            {
                AppService.EnviarError("Error al abrir página de entradas", $"Exception:{error}");
            }
        }

        #region Timers 

        /// <summary>
        /// A refresh timer is created only when several conditions hold: the service is started and
        /// not done, a connection exists, the shuttle state is "A" or "P", REFRESH_TIME is
        /// non-zero, and no timer exists yet.
        /// </summary>
        private async Task CargarTimer()
        {
            try
            {
                if (service.IsServiceDone || !service.IsServiceStarted)
                {
                    return;
                }

                var conexion = await ConnectivityService.IsConnectionAvailableAsync();
                if (!conexion) { return; }

                // Strips quotes and backslashes from the returned value, so a serialized "\"A\""
                // compares as A.
                var estadoShuttle = (await AppService.GetEstadoShuttle(service.Id)).ToString().Replace("\"", "").Replace("\\", "");

                if (estadoShuttle != "A" && estadoShuttle != "P")
                {
                    return;
                }

                // A REFRESH_TIME of zero disables automatic refresh.
                if (AppService.REFRESH_TIME == 0)
                {
                    return;
                }

                // Prevents stacking a second timer when OnAppearing runs again while one exists.
                if (timer != null)
                {
                    return;
                }

                timer = new Timer();
                // REFRESH_TIME is in seconds. For example, 30 gives an interval of 30000 ms.
                timer.Interval = TimeSpan.FromSeconds(AppService.REFRESH_TIME).TotalMilliseconds;
                timer.Elapsed += TimerElapsed;
                timer.Start();
            }
            catch (Exception error)
            {
                AppService.EnviarError("Error al cargar timer del servicio " + service.Parte, $"Exception:{error}");
            }
        }

        /// <summary>
        /// System.Timers fires on a thread-pool thread, so the navigation and UI work is marshalled
        /// to the main thread.
        /// </summary>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    var lastPageGroup = Navigation.NavigationStack.LastOrDefault();

                    if (lastPageGroup == null)
                    {
                        // With an empty navigation stack, the timer is restarted, which begins a
                        // new interval, and nothing is reloaded.
                        timer.Stop();
                        timer.Start();
                        return;
                    }

                    // Si estamos en esta pagina realizamos la logica si no paramos el timer y lo reseteamos
                    if (lastPageGroup.GetType().Name == "NewServicesDetailPage")
                    {
                        // Stopped and nulled before Refrescar so that CargarTimer, reached through
                        // OnAppearing, can create a fresh timer when the service still qualifies.
                        timer.Stop();
                        timer = null;

                        Refrescar();
                    }
                    else
                    {
                        // Another page is on top. The timer is kept and restarted, which delays
                        // the next check by a full interval, and nothing is reloaded.
                        timer.Stop();
                        timer.Start();
                        return;
                    }
                });
            }
            catch (Exception error)
            {
                AppService.EnviarError("Ha habido un error al recargar el servicio con parte : " + service.Parte, $"Exception:{error}");
            }
        }
        #endregion

        /// <summary>
        /// Async void; sets cargando, which the OnAppearing it ends with clears in its finally.
        /// </summary>
        private async void Refrescar()
        {
            cargando = true;
            try
            {
                var conexion = await ConnectivityService.IsConnectionAvailableAsync();

                if (conexion)
                {
                    // DATOS_DE selects the sync routine: 1 pushes changes and reloads (the call is
                    // commented as clearing stoppages), 2 pushes and fetches the previous day's
                    // data, and any other value pushes and fetches the next day's data.
                    if (AppService.DATOS_DE == 1)
                    {
                        await AppService.pushChangesAndReloadDb2(true, true); // Borro paradas
                    }
                    else if (AppService.DATOS_DE == 2)
                    {
                        await AppService.pushChangesAndGetLastDayData();
                    }
                    else
                    {
                        await AppService.pushChangesAndGetNextDayData();
                    }
                }
                // Clears the binding before OnAppearing assigns the freshly loaded stoppages.
                stoppagesListView.ItemsSource = null;
                OnAppearing();
            }
            catch (Exception ex)
            {
                // A sync failure is reported, and the reload still runs so the timer is set up
                // again.
                cargando = false;
                AppService.EnviarError("Ha habido un error al recargar el servicio con parte : " + service.Parte, $"Exception:{ex}");
                OnAppearing();
            }
        }

        /// <summary>
        /// Iniciamos el servicio actualizando sus datos, añade un log
        /// </summary>
        /// <returns></returns>
        private async Task<bool> IniciarServicio()
        {
            // Returns false with no state change when location is disabled. Otherwise it marks the
            // service object as started and logs it with code 1 before returning true.
            if (!GeolocationService.IsLocationAvailable())
            {
                await DisplayAlert("Error", "No se puede iniciar el servicio con la localización deshabilitada", "Cerrar");
                return false;
            }

            service.IsServiceStarted = true;

            await AppService.logService(service, 1, "");
            return true;
        }
    }
}
