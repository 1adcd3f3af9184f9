/*
 * Drives one assigned service on the driver's screen, from loading it to finishing it. Appearing
 * reads the local record for App.CurrentServiceCode, and ServiceProcessing downloads the full
 * service if it is not stored yet, saves its start and end windows, fills the header labels and
 * shows the access-control time. Swiping the start button runs the work-order and time-range
 * checks, then polls startServiceLogic flags until Start can run, which may push the bicycle page
 * and begin location tracking. Swiping the finish button refreshes the relationship when online,
 * checks route orders and terminal messages, and may send messages, leave the journey and return
 * home. The fields service, serviceTable, serviceRelationship and servicioIniciado carry state
 * between these handlers; CreateServiceItemTemplate builds the per-service card from bindings
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Data;
using XamarinApp.Models;
using XamarinApp.Pages.Puntualidad;
using XamarinApp.Services;
using XamarinApp.Services.ViewModelMovil;
using XamarinApp.ViewModels;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesPage : ContentPage
    {

        /// <summary>
        /// Shared with every AutomaticStatusLogic this page creates; the start path calls Init and
        /// Start on it for tracking, and LoadServicesPage sends its offline locations.
        /// </summary>
        private readonly LocationRepository locationRepository = new LocationRepository();
        /// <summary>
        /// Resolved once when the page is constructed; used to refresh the relationship while
        /// finishing and to fetch available features after login.
        /// </summary>
        private readonly IApiService apiService = DependencyService.Get<IApiService>();

        /// <summary>
        /// Model read back from the local database in ServiceProcessing; most handlers read its
        /// code, status, work order and relationships.
        /// </summary>
        private Service service;
        /// <summary>
        /// Stored service row; ClickRoute does nothing while it is null, and LoadServicesPage fills
        /// it on first use.
        /// </summary>
        private ServicesTable serviceTable;
        private ServiceRelationship serviceRelationship;
        private ServiceRelationship nextServiceRelationship;
        private ServiceHistory serviceHistory;

        /// <summary>
        /// True until the first OnAppearing ends, so GPS, heartbeat, swipe widths and
        /// ConfirmationLogic are set up once per page instance.
        /// </summary>
        private bool firstLoad = true;
        /// <summary>
        /// Reset to true on every appearance; SwipeCompleted uses it to treat the first status
        /// update after appearing as a reset of the started flags.
        /// </summary>
        private bool firstLoadSwipe = true;
        /// <summary>
        /// Mirrors the dropdown checkbox through ClickCheckHandler.
        /// </summary>
        private bool desplegableAbierto = false;

        private AlertService alertService = new AlertService();
        private ConfirmationLogic confirmationLogic;
        private StartServiceLogic startServiceLogic = new StartServiceLogic();
        private RangoTiempoLogic rangoTiempoLogic = new RangoTiempoLogic();
        /// <summary>
        /// Created lazily, from SwipeCompleted or LoadServicesPage, whichever needs it first; both
        /// pass the current relationship and the service's status id.
        /// </summary>
        private AutomaticStatusLogic automaticStatusLogic;
        private UserActionFrequencyHistoryLogic userActionFrequencyHistoryLogic = new UserActionFrequencyHistoryLogic();
        private PdfLogic pdfLogic = new PdfLogic();

        private HearBeatViewModel hearBeatViewModel = new HearBeatViewModel();

        /// <summary>
        /// Set true along the start path, and false when the page disappears or the first swipe
        /// after appearing reports a release.
        /// </summary>
        private bool servicioIniciado;
        /// <summary>
        /// False while the page is shown, true once it disappears.
        /// </summary>
        private bool pararGPS;
        private bool hayConexion = true;


        private string oldColorConfirm = "";
        private string oldColorStart = "";
        private string oldColorEnd = "";
        /// <summary>
        /// Both keys are read from the application resources when the page is built, so they must
        /// exist by then.
        /// </summary>
        private Color buttonColor = (Color)Application.Current.Resources["ButtonBackgroundColor"];
        private Color buttonTextColor = (Color)Application.Current.Resources["ButtonTextColor"];

        public ServicesPage()
        {
            InitializeComponent();

            // The page draws its own header, so the navigation bar is hidden.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// Panels are hidden before loading starts. CargaLocalServicios is async void and is not
        /// awaited, so the one-time setup below runs while the database read is still pending.
        /// </summary>
        protected override async void OnAppearing()
        {
            ConfirmacionDatos.IsVisible = false;
            NoData.IsVisible = false;
            TituloNotificaciones.IsVisible = false;
            base.OnAppearing();
            CargaLocalServicios();
            pararGPS = false;
            this.firstLoadSwipe = true;
            if (firstLoad)
            {
                UpdateNoCobro();
                confirmationLogic = new ConfirmationLogic(this);
                // Half the display width in pixels; a 1080-pixel-wide screen gives 540 for both
                // swipe buttons.
                swipeButtonStart.SwipeWidth = (float)(DeviceDisplay.MainDisplayInfo.Width / 2);
                swipeFinalizar.SwipeWidth = (float)(DeviceDisplay.MainDisplayInfo.Width / 2);
                GPSTracking.Iniciar();
                hearBeatViewModel.Init();
            }
            else
            {
                // On later appearances the activity list is shown again without awaiting it.
                _ = this.startServiceLogic.MuestraActsArista();
            }
            firstLoad = false;
        }

        /// <summary>
        /// If nothing is stored for the current code, the driver has not downloaded the data yet: a
        /// notice is shown and the page is popped.
        /// </summary>
        private async void CargaLocalServicios()
        {
            var servicioLocal = await App.BaseDatosLocal.GetServiceAsync(App.CurrentServiceCode);
            if (servicioLocal != null)
            {
                await ServiceProcessing(servicioLocal);
            }
            else
            {
                await ShowErrorMessage("No puedes empezar un Servicio antes de desc. los Datos", "Aviso");
                await Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Sets the initial button state. The start swipe ends up enabled only when App.offline is
        /// false. After half a second the dropdown checkbox is cleared, which in turn sets
        /// desplegableAbierto to false through ClickCheckHandler.
        /// </summary>
        private async void UpdateNoCobro()
        {
            SwipeServicio.IsEnabled = true;
            btnConfirmarNoCobro.IsVisible = true;
            BtnConfirmarCobro.IsVisible = false;
            ServicioCobrado.IsVisible = false;
            btnHistorial.IsEnabled = false;
            btnVerRuta.IsEnabled = true;
            SwipeServicio.IsEnabled = !App.offline;

            await Task.Delay(500);
            if (CheckDesplegable.IsChecked)
            {
                CheckDesplegable.IsChecked = false;
            }
        }

        /// <summary>
        /// Closes both alert sources and clears the started flag; pararGPS turns true so GPS work
        /// tied to this page can stop.
        /// </summary>
        protected override async void OnDisappearing()
        {
            await this.startServiceLogic.CloseAlert();
            servicioIniciado = false;
            this.pararGPS = true;
            alertService.CloseAlert();
            base.OnDisappearing();
        }

        /// <summary>
        /// The lookup matches rows by the argument's Id, and only when App.CurrentServiceCode
        /// equals the argument's code. When nothing matches, the service is downloaded through the
        /// offline or online start logic and the row is read again. A 403 result shows the
        /// no-access message, any other failure the generic download message, and both return
        /// without touching the stored row.
        /// </summary>
        private async Task ServiceProcessing( XamarinApp.Models.ServicesTable serviceBD)
        {
            var serviceLocal = App.BaseDatosLocal.GetServices().Where(x => x.Id == serviceBD.Id_Service && App.CurrentServiceCode == serviceBD.serviceCode).FirstOrDefault();
            if (serviceLocal == null)
            {
                OccuredAnError call;
                if (App.offline)
                {
                    call = await this.startServiceLogic.StartAllOffline(serviceBD);
                } else
                {
                    call = await this.startServiceLogic.StartAllOnline(serviceBD);
                }

                if (call != OccuredAnError.Success)
                {
                    string message = call == OccuredAnError.Error403 ? "No tienes acceso a este servicio" : "No se pudo descargar la información del servicio seleccionado";
                    await ShowErrorMessage(message, "Aviso");
                    return;
                }
                App.IsService = true;
                serviceLocal = App.BaseDatosLocal.GetServices().Where(x => x.Id == serviceBD.Id_Service && App.CurrentServiceCode == serviceBD.serviceCode).FirstOrDefault();
            }

            // The access windows from the argument overwrite those in the stored row before it is
            // saved.
            serviceLocal.startStart = serviceBD.StartStart;
            serviceLocal.startStop = serviceBD.StartStop;
            serviceLocal.endStart = serviceBD.EndStart;
            serviceLocal.endStop = serviceBD.EndStop;
            await App.BaseDatosLocal.SaveServiceItemAsync(serviceLocal);
            // A failure while reading the model or its relationships is written to debug output
            // only; the access check below still runs.
            try
            {
                service = await App.BaseDatosLocal.GetServiceAsync(App.CurrentServiceCode);
                info.Text = $"Servicio: {this.service.CodServicio}";
                this.serviceRelationship = this.service.GetServiceRelationship();
                this.nextServiceRelationship = this.service.GetNextServiceRelationship();
                this.serviceHistory = this.service.GetServiceHistory();
                infoCv.Text = this.service.CodCv;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write("error" + ex.Message);
            }
            this.CheckAccessToService(serviceLocal);
        }

        /// <summary>
        /// Without access controls the label is left as it was. Otherwise each schedule is a window
        /// from its date plus Start to the same date plus Stop, end excluded. The service start is
        /// the relationship's date with the activation time of day. If any window holds it, the
        /// label shows "No Aplica". Otherwise the label shows the latest window end. Example:
        /// windows 08:00–10:00 and 14:00–16:00 with activation 12:30 give "16:00:00"; activation
        /// 09:15 gives "No Aplica".
        /// </summary>
        private void CheckAccessToService(ServicesTable serviceTable)
        {
            if (serviceTable.AccessControls == null || serviceTable.AccessControls.Count == 0)
            {
                return;
            }
            List<DateTime> accesControlWithTime = new List<DateTime>();
            foreach (var item in serviceTable.AccessControls)
            {
                foreach (var sch in item.AccessControlSchedules)
                {
                    DateTime dateTemp = sch.Date;
                    DateTime timeStart = new DateTime(dateTemp.Year, dateTemp.Month, dateTemp.Day).Add(sch.Start);
                    DateTime timeEnd = new DateTime(dateTemp.Year, dateTemp.Month, dateTemp.Day).Add(sch.Stop);
                    dateTemp = this.serviceRelationship.Date;
                    // The date comes from the relationship and only the hour, minute and second
                    // come from ActivationDateTime, so a schedule is compared with the day the
                    // service runs.
                    DateTime timeServiceStart = new DateTime(dateTemp.Year, dateTemp.Month, dateTemp.Day, service.ActivationDateTime.Hour, service.ActivationDateTime.Minute, service.ActivationDateTime.Second);
                    if (timeServiceStart >= timeStart && timeServiceStart < timeEnd)
                    {
                        this.accessControlLabel.Text = "No Aplica";
                        return;
                    }
                    accesControlWithTime.Add(timeEnd);
                }
            }
            if (accesControlWithTime.Count == 0)
            {
                return;
            }
            // Linear scan for the latest end; it starts from the first collected end.
            DateTime lastTime = accesControlWithTime[0];
            foreach (var item in accesControlWithTime)
            {
                if (item > lastTime)
                {
                    lastTime = item;
                }
            }
            // Each part is padded to two digits, so 7:05:00 shows as "07:05:00".
            string lastTimeString = string.Format("{0:00}:{1:00}:{2:00}", lastTime.Hour, lastTime.Minute, lastTime.Second);
            this.accessControlLabel.Text = lastTimeString;
        }

        void ClickServices(System.Object sender, System.EventArgs e)
        {
            // The heartbeat is closed before leaving for the history page.
            this.hearBeatViewModel.Close();
            Navigator.GotoWithHistory(this, new ServicesHistoryMovilPage(this.service.Id, false), false);
        }
        void ClickDetails(System.Object sender, System.EventArgs e)
        {
            Navigator.GotoWithHistory(this, new DetailsPage(this.service, this.serviceRelationship), false);
        }
        void ClickRoute(object sender, EventArgs e)
        {
            if (serviceTable == null)
            {
                System.Diagnostics.Debug.WriteLine($"ClickRoute serviceTable == null");
                return;
            }
            // The route page gets only the point of each drop-off location, in stored order.
            Navigator.GotoWithHistory(this, new RoutePage(this.service.DropOffLocations.Select(x => x.PointLocation).ToList()), false);
        }
        void ClickHelp(object sender, EventArgs e)
        {
            Navigator.GotoWithHistory(this, new HelpPage(this.serviceRelationship, this.service), false);
        }

        /// <summary>
        /// Runs on every status change of the start swipe. After the checks pass, it waits for
        /// startServiceLogic to allow a start, then starts tracking. Any release, a visible
        /// indicator or a failed check detaches the handler from swipeButtonStart and closes the
        /// alert, so that button no longer reaches this method.
        /// </summary>
        private async void SwipeCompleted(object sender, SwipeStatusUpdatedEventArgs e)
        {
            // Short pause before the flags below are read.
            await Task.Delay(100);
            // More than an hour after activation, the start is treated as the first work order, so
            // the loop below calls Start straight away when bikes are being picked.
            if (confirmationLogic != null && confirmationLogic.HasHappenedOverAnlHour(service.ActivationDateTime))
            {
                startServiceLogic.IsFirstOde = true;
            }
            // A release as the first update after appearing clears both started flags and closes
            // the start alert without awaiting.
            if (e.Status == false && this.firstLoadSwipe)
            {
                this.servicioIniciado = false;
                this.startServiceLogic.ServiceAlreadyInitiated = false;
                _ = this.startServiceLogic.CloseAlert();   
            }
            this.firstLoadSwipe = false;
            if (e.Status == false || this.indicatorXaml.IsVisible)
            {
                this.swipeButtonStart.StatusUpdated -= SwipeCompleted;
                alertService.CloseAlert();
                return;
            }
            this.servicioIniciado = true;
            if (this.automaticStatusLogic == null)
            {
                this.automaticStatusLogic = new AutomaticStatusLogic(this.serviceTable, this.locationRepository, this.serviceRelationship, this.service.CurrentStatus.Id);
            }
            // The current location is fed to the status logic before the checks; a null location
            // is skipped.
            Location location = await Geolocation.GetLocationAsync();
            if (location != null)
            {
                this.automaticStatusLogic.UpdateLocation(location);
            }
            // The work-order check starts on the current thread and the time-range check on a
            // thread-pool task; both are awaited together. The work-order result is acted on first; the activity list is
            // shown only after it passes, and the time-range result is checked after that.
            Task<bool> confirmOde = this.ConfirmationOde(e);
            Task<bool> confirmRangoTime = Task.Run(() => this.ConfirmaRangoTime());
            await Task.WhenAll(confirmOde, confirmRangoTime);
            bool confirmOdeBool = confirmOde.Result;
            bool confirmRangoTimeBool = confirmRangoTime.Result;
            if (confirmOdeBool == false || this.indicatorXaml.IsVisible)
            {
                this.swipeButtonStart.StatusUpdated -= SwipeCompleted;
                alertService.CloseAlert();
                return;
            }
            await this.startServiceLogic.MuestraActsArista();
            if (confirmRangoTimeBool == false || this.indicatorXaml.IsVisible)
            {
                this.swipeButtonStart.StatusUpdated -= SwipeCompleted;
                alertService.CloseAlert();
                return;
            }
            servicioIniciado = true;
            if (this.automaticStatusLogic == null)
            {
                this.automaticStatusLogic = new AutomaticStatusLogic(this.serviceTable, this.locationRepository, this.serviceRelationship, this.service.CurrentStatus.Id);
            }
            if (location != null)
            {
                this.automaticStatusLogic.UpdateLocation(location);
            }
            var isFirstOde = true;
            bool closeAlert = true;
            // The inner loop polls every 500 ms. IsFirstOde turning true runs Start.
            // ServiceAlreadyInitiated marks the service started and keeps the start alert open. If
            // neither holds and no popup is showing, the app goes home and this method ends. The
            // outer loop repeats until IsFirstOde was read as true.
            do
            {
                bool configurationState = false;
                isFirstOde = this.startServiceLogic.IsFirstOde;
                closeAlert = true;
                // When the first work order is already known and bikes are being picked, Start
                // runs with no polling.
                if (isFirstOde && this.startServiceLogic.PickingBikes)
                {
                    await Start();
                    configurationState = true;
                } else
                {
                    while (!configurationState)
                    {
                        await Task.Delay(500);
                        isFirstOde = this.startServiceLogic.IsFirstOde;
                        if (isFirstOde)
                        {
                            await Start();
                            configurationState = true;
                        }
                        if (this.startServiceLogic.ServiceAlreadyInitiated)
                        {
                            servicioIniciado = true;
                            configurationState = true;
                            closeAlert = false;
                        }
                        if (!configurationState && !this.startServiceLogic.MuestraPopUp)
                        {
                            Navigator.ForceHome();
                            return;
                        }
                    }
                }
            } while(!isFirstOde);
            // The start alert is left open only when the service was already initiated.
            if (closeAlert)
            {
                await this.startServiceLogic.CloseAlert();
            }
            alertService.CloseAlert();
            // Tracking starts only after every check above has passed.
            automaticStatusLogic.StartTracking();
        }

        /// <summary>
        /// Exec reports whether the work order has exceptions. A prompt appears only for type Aviso
        /// with exceptions. Type Bloqueo returns false whatever Exec found. Aviso with no
        /// exceptions, or with exceptions and the answer "Sí", returns true; answering "No" returns
        /// false. Other types return true.
        /// </summary>
        private async Task<bool> ConfirmationOde(SwipeStatusUpdatedEventArgs e)
        {
            string odeAlert = "";
            await LoadServicesPage();
            bool hasOdeExceptions = await confirmationLogic.Exec(e);
            if (serviceTable.OdeExceptionsType == OdeExceptionsType.Aviso && hasOdeExceptions)
            {
                odeAlert = await ShowConfirmMessage("Alerta", confirmationLogic.OdeMessage(), "Sí", "No", false, this);
            }
            if (odeAlert == "No" || serviceTable.OdeExceptionsType == OdeExceptionsType.Bloqueo)
            {
                return false;
            } else {
                return true;
            }
        }

        /// <summary>
        /// Keeps the dropdown state in step with the checkbox.
        /// </summary>
        void ClickCheckHandler(System.Object sender, Xamarin.Forms.CheckedChangedEventArgs e)
        {
            this.desplegableAbierto = e.Value;
        }

        /// <summary>
        /// PickingBikes is set before anything else, so SwipeCompleted and the finish handler see
        /// bike picking as under way even if a check below stops the start. Unfinished mandatory
        /// activities or a PDF problem stop here and show the collected label for NoModality
        /// services. Location tracking starts only online and only if the repository's Init returns
        /// true. Exceptions are written to the console and not rethrown.
        /// </summary>
        private async Task Start()
        {
            startServiceLogic.PickingBikes = true;
            try
            {
                await LoadServicesPage();
                if (this.startServiceLogic.AllMandatoryActsExicuteAndFinished() == false || IsPdfMissing())
                {
                    UpdateServicioCobrado();
                    return;
                }
                if (this.startServiceLogic.NeedsPickBikes)
                {
                    servicioIniciado = true;
                    // Pushes the bicycle page; servicioIniciado is already true while it is shown.
                    await PickBikes();
                }
                if (App.offline == false && await this.locationRepository.Init() == true)
                {
                    await this.locationRepository.Start(this.service);
                }
                servicioIniciado = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"StartServiceResult catch {ex.Message}");
            }
        }

        /// <summary>
        /// The message names the work order's company and phone when a work order exists, otherwise
        /// it points to the CCO. "Reintentar" requests a configurator with the current location
        /// and, if it returns a service URL, sets App.BaseURL and logs in again; "Salir" pops the
        /// page.
        /// </summary>
        private async Task DatosOdmInvalidos()
        {
            string message = "";
            if (service.OrderWork == null)
            {
                message = $"Número de ODM incorrecto. Por favor, contacta con el CCO";
            } else
            {
                message = $"Número de ODM incorrecto. Por favor, ponte en contacto con la empresa {service.OrderWork.CompanyName} con número de teléfono {service.OrderWork.ContactPhone} para resolver el problema";
            }
            var option = await ShowConfirmMessage("No iniciado", message, "Reintentar", "Salir");
            if (option == "Reintentar")
            {
                // 4000 ms: the whole location request is cancelled after four seconds, while the
                // request itself times out after 1.5 seconds.
                const int seconds4 = 4 * 1000;
                CancellationTokenSource cts = new CancellationTokenSource(seconds4);
                Location locationApp = await Geolocation.GetLocationAsync(new GeolocationRequest { DesiredAccuracy = GeolocationAccuracy.Best, Timeout = TimeSpan.FromSeconds(1.5)  }, cts.Token);
                // A missing location is sent as "0" for both coordinates.
                string latitud = locationApp != null ? locationApp.Latitude.ToString() : "0";
                string longitud = locationApp != null ? locationApp.Longitude.ToString() : "0";
                var configuratorService = new ConfiguratorService();
                ConfiguratorDatabase configurator = await configuratorService.Invoke(new ConfiguratorRequest
                {
                    CurrentServiceCode = service.CodServicio,
                    DeviceId = DeviceInfo.Model,
                    DeviceType = DeviceInfo.Platform.ToString(),
                    Latitude = latitud,
                    Longitude = longitud
                });
                string url = configurator?.ServiceUrl;
                // With no configurator or an empty URL, an error is shown and the base URL stays
                // unchanged.
                if (string.IsNullOrEmpty(url))
                {
                    message = $"Número de ODM incorrecto. Por favor, intenta de nuevo más tarde porque el servidor de Veltaro que gestiona el servicio podría estar caído";
                    await ShowErrorMessage(message);
                    return;
                }
                App.BaseURL = url;
                await GetDataApiAndHandleToken();
              } else
              {
                await Navigation.PopAsync();
                return;
              }
        }

        /// <summary>
        /// FindPdfError returns a message or null. The message is shown without awaiting, so this
        /// returns true while the alert is still up.
        /// </summary>
        private bool IsPdfMissing()
        {
            var pdfMissing = pdfLogic.FindPdfError();
            if (pdfMissing != null)
            {
                ShowErrorMessage(pdfMissing, "Aviso");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs its body only while serviceTable is null, so later calls do nothing. On first use
        /// it also creates the status logic and sends offline locations queued in the repository.
        /// </summary>
        private async Task LoadServicesPage()
        {
            if (serviceTable == null)
            {
                var serviceLocal = await App.BaseDatosLocal.GetServiceAsync(App.CurrentServiceCode);
                if (serviceLocal != null)
                {
                    serviceTable = serviceLocal;
                } else
                {
                    // Same notice as on appearing when no local data exists for the current code.
                    await ShowErrorMessage("No puedes empezar un Servicio antes de desc. los Datos", "Aviso");
                    await Navigation.PopAsync();
                }
                if (this.automaticStatusLogic == null)
                {
                    this.automaticStatusLogic = new AutomaticStatusLogic(this.serviceTable, this.locationRepository, this.serviceRelationship, this.service.CurrentStatus.Id);
                }
                await this.locationRepository.SendOffLineLocations();
            }
        }

        /// <summary>
        /// Only services whose terminal modality is NoModality show the collected label.
        /// </summary>
        private void UpdateServicioCobrado()
        {
            if(serviceTable.ModalityTerminalType == ModalityTerminalType.NoModality)
            {
                ServicioCobrado.IsVisible = true;
            }
        }

        /// <summary>
        /// serviceTable is saved before the bicycle page opens. This page is recorded in
        /// NavigationHistory before the push, so navigation can return here. Failures are written
        /// to the console and not rethrown.
        /// </summary>
        private async Task PickBikes()
        {
            try
            {
                await App.BaseDatosLocal.SaveServiceItemAsync(serviceTable);
                NavigationHistory.Enqueue(this);
                await Navigation.PushAsync(new Jornada.BicyclesPage());
            }
            catch(Exception ex)
            {
                Console.WriteLine($"StartServiceResult catch {ex.Message}");
            }
        }

        /// <summary>
        /// Asks the location repository for a configurator. Null shows a retry prompt that pops the
        /// page if declined; an empty service URL shows an error that pops the page; otherwise
        /// App.BaseURL is set and login runs. A successful login then reloads the local services.
        /// </summary>
        async void GetDataAPI()
        {
            ConfiguratorDatabase configuratorDB = await locationRepository.ConfiguratorApiRequest();

            string messageIndisponami_Pc = "Prueba de nuevo en modo desconectado";
            string messageAlgoFueMal_1 = "Al parecer ha ocurrido un error con el servidor, prueba volver a abrir la ventana d'estos servicios u otros";

            if (configuratorDB == null)
            {
                await ONMessage(messageIndisponami_Pc, indisponimi: true);
            }
            else if (string.IsNullOrEmpty(configuratorDB.ServiceUrl))
            {
                AlertError(messageAlgoFueMal_1);
            }
            else
            {
                App.BaseURL = configuratorDB.ServiceUrl;
                await GetDataApiAndHandleToken();
            }
        }

        /// <summary>
        /// Retrying calls GetDataAPI, which is async void and not awaited. Declining pops the page
        /// only when indisponimi is true.
        /// </summary>
        async Task ONMessage(string msg, bool indisponimi = false)
        {
            var tryAgain = await ShowConfirmMessage("Error", msg, "Volver a intentar");

            if (tryAgain.Equals("Volver a intentar"))
                GetDataAPI();
            else
                if (indisponimi)
                    await Navigation.PopAsync();
        }

        /// <summary>
        /// The page is popped only when the driver presses the single "Entiendo" button.
        /// </summary>
        async void AlertError(string msg)
        {
            var tryAgain = await ShowConfirmMessage("Error", msg, "Entiendo", disable: false);

            if (tryAgain.Equals("Entiendo"))
                await Navigation.PopAsync();
        }

        /// <summary>
        /// On a successful login, features for the current service go into App.AvailableFeatures.
        /// Pending material is processed on a thread-pool task that is not awaited when bicycles
        /// are required. Local services are then deleted and reloaded.
        /// A failed login opens the login page modally.
        /// </summary>
        async Task GetDataApiAndHandleToken()
        {
            var loginUserViewModel = new LoginUserViewModel();
            if (await loginUserViewModel.LoginAuthentication())
            {
                var availableFeatures = await apiService.GetAvailableFeatures(this.service.CodServicio);
                App.AvailableFeatures = availableFeatures;
                if (availableFeatures.BicyclesRequired)
                {
                    Task.Run(() => Navigator.ProcessPendingMaterial());
                }
                await App.BaseDatosLocal.DeleteServices();
                await CargaViewModel.CargaServiciosLocal();
                App.IsService = true;
            }
            else
            {
                var loginPage = new LoginPage();
                await Navigation.PushModalAsync(loginPage);
            }
        }

        /// <summary>
        /// All four confirm buttons pass "confirmado" to their start or end, paid or unpaid,
        /// confirmation.
        /// </summary>
        async void ClickConfirmarComienzoNCobro(object sender, EventArgs e)
        {
            await ConfirmarServicioTiempoNCobro("confirmado");
        }
        async void ClickConfirmarComienzoCobro(object sender, EventArgs e)
        {
            await ConfirmarServicioTiempo("confirmado");
        }

        async void ClickConfirmarFinishNCobro(object sender, EventArgs e)
        {
            await ConfirmarServicioTiempoEndNCobro("confirmado");
        }
        async void ClickConfirmarFinishCobro(object sender, EventArgs e)
        {
            await ConfirmarServicioTiempoEnd("confirmado");
        }

        /// <summary>
        /// Does nothing without a work order; otherwise this page is recorded in history and the
        /// other activities are shown from the work order description.
        /// </summary>
        private async void BArista_Clicked(object sender, EventArgs e)
        {
            if (service.OrderWork != null)
            {
                NavigationHistory.Enqueue(this);
                await startServiceLogic.MostrarOtrasActividades(service.OrderWork.Description);
            }
        }

        /// <summary>
        /// Releases and taps while the indicator is visible are ignored. Online, the relationship
        /// is fetched again by id and its CurrentStatus is replaced with the status held locally
        /// before the fetch; if that is not Started, it is fetched once more after 100 ms.
        /// The closing steps at the end of the method run on every path that does not return early,
        /// offline ones included.
        /// </summary>
        private async void SwipeCompletedFinalizar(object sender, SwipeStatusUpdatedEventArgs e)
        {
            if (e.Status == false || this.indicatorXaml.IsVisible)
            {
                return;
            }

            if (App.offline == false && this.serviceRelationship != null)
            {
                RelationshipStatus auxStatus = this.serviceRelationship.Status;
                this.serviceRelationship = await this.apiService.GetServiceRelationship(this.serviceRelationship.Id);
                this.serviceRelationship.CurrentStatus = auxStatus;
                bool confirm = false;
                do
                {
                    if (this.serviceRelationship.CurrentStatus == RelationshipStatus.Started)
                    {
                        confirm = true;
                    }
                    else
                    {
                        await Task.Delay(100);
                        this.serviceRelationship = await this.apiService.GetServiceRelationship(this.serviceRelationship.Id);
                        confirm = true;
                    }
                } while (confirm == false);
                if (this.serviceRelationship.CurrentStatus == RelationshipStatus.Started)
                {
                    swipeFinalizar.IsEnabled = false;
                    // Route orders without a bicycle reading block the finish. The message lists
                    // each RouteOrderId, so orders 12 and 15 give "... para las rutas: 12 15". The
                    // manual-association advice is left out when DescripcionXaml returns true or
                    // the destination is the CCO.
                    if (this.serviceTable.RouteOrders != null && this.serviceTable.RouteOrders.Count > 0 && this.BicycleReadingsMissingRoutesOrder().Count > 0)
                    {
                        var emptyOrders = this.BicycleReadingsMissingRoutesOrder();
                        string message = $" sin número de serie asociado mediante el ID del orden para las rutas:";

                        foreach (var emptyOrder in emptyOrders)
                        {
                            message += $" {emptyOrder.RouteOrderId}";
                        }
                        if (this.DescripcionXaml(out _, out _)||( service != null && service.Destination == Destination.CCO))
                        {
                            await ShowErrorMessage($"Las rutas no pueden finalizar{message}. Debe contactar con el CCO para obtener instrucciones.", "Finalizar servicio");
                        }
                        else
                        {
                            await ShowErrorMessage($"Las rutas no pueden finalizar{message}. Debe contactar con el CCO para obtener instrucciones o, en caso de no haber ocurrido el robo, asociar manualmente mediante el ID de la ruta.", "Finalizar servicio");
                        }
                    }
                    else
                    {
                        // If no bike picking is under way, the indicator is hidden, the finish
                        // swipe is enabled again and nothing else happens.
                        if (startServiceLogic.PickingBikes == false)
                        {
                            indicatorXaml.IsVisible = false;
                            swipeFinalizar.IsEnabled = true;
                            return;
                        }
                        string descTerminalMessage = null;
                        List<RouteTerminalMessage> routeTerminalMessages = new List<RouteTerminalMessage>();
                        // When DescripcionXaml returns false, after 500 ms the indicator fades
                        // out and the alert box is shown once on the main thread, and the handler
                        // returns without running the closing steps.
                        if (!this.DescripcionXaml(out descTerminalMessage, out routeTerminalMessages))
                        {
                            var tokenSource2 = new CancellationTokenSource();
                            CancellationToken ct = tokenSource2.Token;

                            _ = MainThread.InvokeOnMainThreadAsync(async () =>
                            {
                                while (true)
                                {
                                    await Task.Delay(500);
                                    if (ct.IsCancellationRequested)
                                    {
                                        return;
                                    }
                                    await indicatorXaml.FadeTo(0);
                                    indicatorXaml.IsVisible = false;
                                    boxAlert.IsVisible = true;
                                    await boxAlert.FadeTo(1);
                                    tokenSource2.Cancel();
                                }
                            });
                            return;
                        }
                        // The title defaults by destination, but the concept's name replaces it
                        // whenever a concept is set.
                        string title = this.service.Destination == Destination.CCO ? "Recursos excedidos" : "Aviso";
                        if (service.Concept != null)
                        {
                            title = service.Concept.Name;
                        }
                        string message = !string.IsNullOrEmpty(descTerminalMessage) ? descTerminalMessage : "";
                        bool createNotice = true;
                        // A notifiable concept relabels the finish option and skips the prompt in
                        // processTerminalMessages.
                        string finalizarTitle = service.ConceptType == NoticeType.NoTerminalNotifiable ? "Ignorar y finalizar" : "Finalizar";
                        bool hardConstraint = service.ConceptType == NoticeType.NoTerminalHardConstraint;
                        bool noNotifable = service.ConceptType == NoticeType.NoTerminalNotifiable;
                        // Whatever ConceptType holds, hardConstraint is false from here, so
                        // processTerminalMessages takes its prompt branch for this caller.
                        hardConstraint = false;
                        // A set discordant flag stops the finish with the bicycle-mismatch message
                        // and enables the finish swipe again.
                        if (discordant)
                        {
                            String descripcion = "Retire las bicicletas correspondientes antes de finalizar el servicio puesto que hay una discordancia entre el número de bicicletas recogidas (usando la terminal) y las retiradas (registradas en el campo “DESCARGADA” del albarán).";
                            await ShowErrorMessage(descripcion);
                            indicatorXaml.IsVisible = false;
                            swipeFinalizar.IsEnabled = true;
                            return;
                        }
                        // Done services report a discrepancy; any other status reports the service
                        // as not finished.
                        TerminalMessagesType terminalMessagesType = service.CurrentStatus == ServiceStatus.Done ? TerminalMessagesType.Discrepancia : TerminalMessagesType.NotFinished;
                        List<Request.TerminalMessageItemRequest> terminalMessages = await GetIncompleteServiceTerminalMessage(routeTerminalMessages,terminalMessagesType);
                        await processTerminalMessages(terminalMessages, title, message, createNotice, finalizarTitle, hardConstraint, noNotifable);
                        // The old StartType and relationship status are kept so the stored row can
                        // be compared after the relationship is read again. StartStart moves to
                        // now only when StartType was "started" before and after. When no end type
                        // is set here, the next relationship's StartType is "ended" and this one
                        // was Started, the stop and end times are all set to now and the end type
                        // is copied from the next relationship.
                        var oldStartType = this.serviceTable.StartType;
                        var oldRelationship = this.serviceTable.Relationship;
                        this.serviceRelationship = this.service.GetServiceRelationship();
                        if (this.serviceRelationship != null)
                        {
                            this.serviceTable.StartType = this.serviceRelationship.StartType;
                            this.serviceTable.Relationship = this.serviceRelationship.CurrentStatus;
                            if (oldStartType == "started" && this.serviceTable.StartType == "started")
                            {
                                this.serviceTable.StartStart = DateTime.Now;
                            }
                            var nextService = this.service.GetNextServiceRelationship();
                            if (this.serviceTable.EndType == null && this.serviceRelationship.EndType == "" && nextService != null && nextService.StartType == "ended" && oldRelationship == RelationshipStatus.Started)
                            {
                                this.serviceTable.StartStop = DateTime.Now;
                                this.serviceTable.EndType = nextService.EndType;
                                this.serviceTable.EndStart = DateTime.Now;
                                this.serviceTable.EndStop = DateTime.Now;
                            }
                        }
                        // Terminal messages are shown without awaiting.
                        this.startServiceLogic.MuestraMensajesTerminales();
                    }
                }
                else
                {
                    // The alert is not awaited; the end-time confirmation is hidden right away.
                    _ = DisplayAlert("Aviso", "No has iniciado el Servicio. Debes Iniciarlo para finalizarlo", "OK");
                    ConfirmacionFinTiempo.IsVisible = false;
                }
            }
            // Closing steps: the start handler is detached from SwipeServicio, the service list
            // and dropdown are hidden, the finish button is put in its active state and the start
            // swipe is disabled.
            await startServiceLogic.CloseWindow();
            swipeFinalizar.IsEnabled = true;
            this.SwipeServicio.StatusUpdated -= SwipeCompleted;
            services.IsVisible = false;
            VisualStateManager.GoToState(btnFinalizarServicio, SwipeButton.ActiveStateKey);
            desplegable.IsVisible = false;
            this.SwipeServicio.IsEnabled = false;
            await Task.Delay(500);
        }

        /// <summary>
        /// Hides the PDF, the dropdown and the service list, detaches the start handler and
        /// prepares the checklist.
        /// </summary>
        private void DetienePantalla()
        {
            OcultarPdf(true);
            desplegable.IsVisible = false;
            services.IsVisible = false;
            this.SwipeServicio.StatusUpdated -= SwipeCompleted;
            ReadyChecklist();
        }

        async Task<List<Request.TerminalMessageItemRequest>> GetIncompleteServiceTerminalMessage(List<RouteTerminalMessage> routeTerminalMessages,TerminalMessagesType terminalMessagesType)
        {
            // Builds the message list on the thread pool from serviceTable, the message type and
            // the route messages.
            return await Task.Run(() => new EstadoEnCursoLogic().Invoke(this.serviceTable, terminalMessagesType, routeTerminalMessages));
        }

        /// <summary>
        /// A null or empty message sends nothing. A hard constraint shows the message, sends the
        /// terminal messages and asks the CCO with no choice. Otherwise the driver confirms with
        /// finalizarTitle, or no prompt appears when notNotifable is true. Both cases send the
        /// messages, ask the CCO, exit the journey, show any result text and go home. Cancelling
        /// only enables the finish swipe again.
        /// </summary>
        async Task processTerminalMessages(List<Request.TerminalMessageItemRequest> terminalMessages, string title, string message, bool createNotice, string finalizarTitle, bool hardConstraint,bool notNotifable)
        {
            if ( message == null ||  message.Length == 0 )
            {
                return;
            }

            if (hardConstraint)
            {
                await ShowErrorMessage( message,  title);

                await SendTerminalMessages( terminalMessages);
                this.QuestionToTheCCO( message);
            }
            else
            {
                // Starts as "Aviso", which matches neither finish label, so without a prompt only
                // notNotifable lets the finish continue.
                string avisoBool = "Aviso";
                if (notNotifable == false)
                {
                    avisoBool = await ShowConfirmMessage(title, message, finalizarTitle, "Cancelar");
                }
                if ((avisoBool == finalizarTitle) || notNotifable)
                {
                    await SendTerminalMessages( terminalMessages);
                    this.QuestionToTheCCO( message);

                    var logic = new ExitFromJourneyLogic(
                        ExitFromJourneyLogic.Sender.ServicesPage,
                        App.CurrentServiceCode
                    );
                    string messageResult = await logic.Invoke();
                    System.Diagnostics.Debug.WriteLine("ServicesPage processTerminalMessages " + messageResult);
                    if (!string.IsNullOrEmpty(messageResult))
                    {
                        await ShowErrorMessage(messageResult, "Aviso");
                    }

                    Navigator.ForceHome();
                }
                else
                {
                    indicatorXaml.IsVisible = false;
                    swipeFinalizar.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Returns the flag set by ObtenerMensajesTermiales. The terminal message is never null
        /// because a null result becomes "", and route messages come from DescMessages for the same
        /// row. endNotProvided is the negation of GetEndsProvided.
        /// </summary>
        bool DescripcionXaml(out string descTerminalMessage, out List<RouteTerminalMessage> routeTerminalMessages)
        {
            bool eache = false;
            bool endNotProvided = !this.service.GetEndsProvided();
            EstadoEnCursoLogic estadoenCurso = new EstadoEnCursoLogic();
            // Same choice of message type as in the finish handler: Discrepancia for Done,
            // NotFinished otherwise.
            TerminalMessagesType terminalMessagesType = service.CurrentStatus == ServiceStatus.Done ? TerminalMessagesType.Discrepancia: TerminalMessagesType.NotFinished ;
            descTerminalMessage = estadoenCurso.ObtenerMensajesTermiales(this.serviceTable, endNotProvided, terminalMessagesType,out eache) ?? "";
            routeTerminalMessages = estadoenCurso.DescMessages(serviceTable);
            return eache;
        }

        private async void BtnValoracionTotal_Clicked(object sender, EventArgs e)
        {
            // The heartbeat is closed before opening the rating page.
            this.hearBeatViewModel.Close();
            Navigator.GotoWithHistory(this, new ValoracionPage(this.service.Id, this.service.CodServicio), false);
        }

        /// <summary>
        /// Cancelling hides the indicator and enables the finish swipe again.
        /// </summary>
        private async void SwipeButtonFinalizacionCancelar_StatusUpdated(object sender, SwipeStatusUpdatedEventArgs e)
        {
            indicatorXaml.IsVisible = false;
            swipeFinalizar.IsEnabled = true;
        }

        /// <summary>
        /// Closing the alert box enables the finish swipe again but leaves the indicator as it is.
        /// </summary>
        private async void SwipeButtonFinalizacionCerrarCartel_StatusUpdated(object sender, SwipeStatusUpdatedEventArgs e)
        {
            boxAlert.IsVisible = false;
            swipeFinalizar.IsEnabled = true;
        }

        /// <summary>
        /// The factory builds a fresh card for each item. Every text and visibility is a binding by
        /// property name on the item's BindingContext, so the shown item type must expose those
        /// names. The card is a colored strip beside a vertical stack of header, place, customer,
        /// load, notes and garage rows.
        /// </summary>
        private static DataTemplate CreateServiceItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var card = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(10, 8),
                    BackgroundColor = Color.White
                };
                card.Children.Add(new BoxView { BackgroundColor = new Color(1, 0, 0, 0.3137255), WidthRequest = 15 });

                var content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    WidthRequest = 500,
                    Spacing = 0
                };

                var header = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(5, 5)
                };
                // Header row: vehicle and date, each after its icon, with the part and service
                // code pushed to the right end.
                header.Children.Add(TemplateIcon("bus.png"));
                var vehicle = TemplateLabel("InfoVehiculo", NamedSize.Small, Color.Gray);
                vehicle.MaxLines = 1;
                vehicle.VerticalOptions = LayoutOptions.Center;
                header.Children.Add(vehicle);
                header.Children.Add(TemplateIcon("calendar.png"));
                var date = TemplateLabel("FechaMostrar", NamedSize.Medium, Color.Gray);
                date.MaxLines = 1;
                date.VerticalOptions = LayoutOptions.Center;
                header.Children.Add(date);

                var codes = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                var part = TemplateLabel("Parte", NamedSize.Small, Color.Black);
                part.VerticalOptions = LayoutOptions.Center;
                part.MaxLines = 1;
                codes.Children.Add(part);
                // The service code is the only bold yellow text on the card.
                var serviceCode = TemplateLabel("CodServicioMostrar", NamedSize.Default, Color.FromHex("#FFD36D"));
                serviceCode.FontAttributes = FontAttributes.Bold;
                serviceCode.MaxLines = 1;
                codes.Children.Add(serviceCode);
                header.Children.Add(codes);
                content.Children.Add(header);

                // Place row: estimated hour with a clock icon, then the uppercase pickup place,
                // with the physical zone aligned to the right.
                var place = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 3, 0, 0),
                    HorizontalOptions = LayoutOptions.Fill,
                    Spacing = 0
                };
                var time = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Start
                };
                var clock = TemplateIcon("clock.png");
                // The top margins on the clock icon and the hour label line them up with the
                // larger place text.
                clock.Margin = new Thickness(0, 10, 0, 0);
                clock.VerticalOptions = LayoutOptions.Start;
                time.Children.Add(clock);
                var hour = TemplateLabel("HoraMostrar", NamedSize.Default, Color.Gray);
                hour.FontAttributes = FontAttributes.Bold;
                hour.Margin = new Thickness(0, 7, 0, 0);
                hour.MaxLines = 1;
                time.Children.Add(hour);
                place.Children.Add(time);

                var location = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 3, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                location.Children.Add(TemplateIcon("location.png"));
                var pickupPlace = TemplateLabel("LugarPresentacionMostrar", NamedSize.Large, Color.Gray);
                pickupPlace.FontAttributes = FontAttributes.Bold;
                pickupPlace.TextTransform = TextTransform.Uppercase;
                pickupPlace.MaxLines = 1;
                location.Children.Add(pickupPlace);
                var zone = TemplateLabel("CodZonaFisica", NamedSize.Default, Color.Gray);
                zone.VerticalOptions = LayoutOptions.End;
                zone.HorizontalOptions = LayoutOptions.EndAndExpand;
                zone.Margin = new Thickness(0, 0, 10, 2);
                zone.FontAttributes = FontAttributes.Italic;
                zone.VerticalTextAlignment = TextAlignment.End;
                zone.HorizontalTextAlignment = TextAlignment.End;
                zone.MaxLines = 1;
                location.Children.Add(zone);
                place.Children.Add(location);
                content.Children.Add(place);

                // Customer and operator names side by side, each with a right margin.
                var customer = new StackLayout { Orientation = StackOrientation.Horizontal };
                var customerName = TemplateLabel("NomClienteMostrar", NamedSize.Default, Color.Gray);
                customerName.Margin = new Thickness(0, 0, 10, 0);
                customer.Children.Add(customerName);
                var operatorName = TemplateLabel("NomTTOOMostrar", NamedSize.Default, Color.Gray);
                operatorName.Margin = new Thickness(0, 0, 10, 0);
                customer.Children.Add(operatorName);
                content.Children.Add(customer);

                // Load row: adult, child and baby counts, then the optional extras.
                var load = new StackLayout { Orientation = StackOrientation.Horizontal };
                var passengers = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(5, 10),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                passengers.Children.Add(TemplateIcon("adultos.png"));
                passengers.Children.Add(TemplateLabel("Adultos", NamedSize.Large, Color.Gray));
                passengers.Children.Add(TemplateIcon("ninos.png"));
                passengers.Children.Add(TemplateLabel("Ninos", NamedSize.Large, Color.Gray));
                passengers.Children.Add(TemplateIcon("bebe.png"));
                passengers.Children.Add(TemplateLabel("Bebes", NamedSize.Large, Color.Gray));
                load.Children.Add(passengers);

                var extras = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(5, 10),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Each extra's icon and count share one visibility binding, so they appear and
                // hide together.
                AddTemplateExtra(extras, "bici.png", "Bicicletas", "BicicletasMostrar");
                AddTemplateExtra(extras, "golf.png", "Golf", "GolfMostrar");
                AddTemplateExtra(extras, "silla_ruedas.png", "SillasRuedas", "SillasRuedasMostrar");
                AddTemplateExtra(extras, "silla_bebe.png", "SillasBebes", "SillasBebesMostrar");
                AddTemplateExtra(extras, "silla_ninos.png", "SillaNinos", "SillaNinosMostrar");
                AddTemplateExtra(extras, "elevador.png", "Elevador", "ElevadorMostrar");
                // The accessibility icon has no count; only its visibility is bound.
                var disabled = TemplateIcon("minusvalido.png");
                disabled.SetBinding(VisualElement.IsVisibleProperty, "Minusvalido");
                extras.Children.Add(disabled);
                load.Children.Add(extras);
                content.Children.Add(load);

                var notes = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(5, 10),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The notes row appears only when ObservacionesMostrar is true.
                notes.SetBinding(VisualElement.IsVisibleProperty, "ObservacionesMostrar");
                notes.Children.Add(TemplateIcon("info.png"));
                notes.Children.Add(TemplateLabel("Observaciones", NamedSize.Default, Color.Gray));
                content.Children.Add(notes);

                var garage = new StackLayout { Orientation = StackOrientation.Horizontal };
                // The garage row, with estimated start time and garage, appears only when
                // VerHoraInicioEstimada is true.
                garage.SetBinding(VisualElement.IsVisibleProperty, "VerHoraInicioEstimada");
                garage.Children.Add(TemplateIcon("garaje.png"));
                garage.Children.Add(TemplateLabel("HoraInicioEstimadaMostrar", NamedSize.Small, Color.Gray));
                garage.Children.Add(TemplateLabel("Garaje", NamedSize.Small, Color.Gray));
                content.Children.Add(garage);

                card.Children.Add(content);
                return card;
            });
        }

        /// <summary>
        /// Every card icon is requested 20 units wide.
        /// </summary>
        private static Image TemplateIcon(string source)
        {
            return new Image { Source = source, WidthRequest = 20 };
        }

        /// <summary>
        /// The named size is resolved for Label on the current platform, and Text is bound to the
        /// given path.
        /// </summary>
        private static Label TemplateLabel(string path, NamedSize size, Color textColor)
        {
            var label = new Label
            {
                TextColor = textColor,
                FontSize = Device.GetNamedSize(size, typeof(Label))
            };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// Adds an icon and a large gray count, both shown or hidden by the same visibility path.
        /// </summary>
        private static void AddTemplateExtra(StackLayout layout, string icon, string valuePath, string visiblePath)
        {
            var image = TemplateIcon(icon);
            image.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            layout.Children.Add(image);
            var label = TemplateLabel(valuePath, NamedSize.Large, Color.Gray);
            label.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            layout.Children.Add(label);
        }
    }
}
