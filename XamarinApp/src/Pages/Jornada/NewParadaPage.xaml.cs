/*
 * Drives the screen for one stop. On each appearance it builds one editable record per booking
 * line, taking a stored record when one exists or else copying the line's booked counts. It sums
 * every count into page totals and the view model, then decides from the service state, the
 * workday value and any earlier unfinished stop which controls the driver may use. The stepper
 * handlers each change one record's count, refresh that row's label, move the matching page total
 * by one and pass the new total to a view model command. OnEndStoppage runs its checks, can
 * register pending records with location and time, then runs the end command and waits on
 * AppService.FinalizandoParada before syncing and leaving; the cargando flag makes every handler
 * ignore input while loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.Services.Helpers;
using XamarinApp.ViewModels;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewParadaPage : ContentPage
    {
        /// <summary>
        /// Bound as the page's BindingContext; it carries the driver id, the stop and the totals
        /// that the bound labels show.
        /// </summary>
        public StoppageViewModel stoppageViewModel;
        /// <summary>
        /// All stops of the service as passed in; IsAnotherStoppageBefore walks it by list
        /// position, so its order and the presence of this stop's own instance both matter.
        /// </summary>
        List<Models.Stoppage> stopagges;
        /// <summary>
        /// One record per booking line, rebuilt on every OnAppearing; both list views show it and
        /// OnEndStoppage checks and registers its entries.
        /// </summary>
        List<Models.RegistroDesglose> registros;
        List<Models.Desglose> desgloses;
        Stoppage stopagge;
        bool isSalida;
        /// <summary>
        /// Default for each record's extra-visibility flags; an extra whose count is above zero is
        /// shown whatever this holds.
        /// </summary>
        bool mostrarSuplementos;
        /// <summary>
        /// Running sums over registros, reset on each appearance and then moved by exactly one per
        /// stepper tap, so they match the record sums without a recount. Example: records with 2
        /// and 3 adults give totalAd 5, and one tap on "more adults" makes it 6.
        /// </summary>
        int totalAd;
        int totalNi;
        int totalBb;
        int totalBici;
        int totalGolf;
        int totalSillasRuedas;
        int totalSillasBebe;
        int totalSillasNinos;
        int totalElevadores;
        /// <summary>
        /// True while OnAppearing loads data; every tap handler returns at once while it is set, so
        /// counts cannot change against a list that is half built.
        /// </summary>
        bool cargando = false;
        public NewParadaPage(Stoppage stopagge, long driverId, List<Stoppage> stopagges, bool isSalida, List<Desglose> desgloses)
        {
            stoppageViewModel = new StoppageViewModel();
            // The context is set before InitializeComponent, so the XAML bindings resolve against
            // this view model from the start.
            this.BindingContext = stoppageViewModel;
            stoppageViewModel.DriverId = driverId;
            stoppageViewModel.Stoppage = stopagge;
            this.stopagges = stopagges;
            this.stopagge = stopagge;
            this.isSalida = isSalida;
            this.desgloses = desgloses;
            InitializeComponent();
            DeviceDisplay.KeepScreenOn = true;
            // Caps the photo at 400 units high whenever its laid-out height goes past that;
            // smaller images keep their natural height.
            PhotoImage.SizeChanged += (sender, e) =>
            {
                if (PhotoImage.Height > 400)
                {
                    PhotoImage.HeightRequest = 400;
                }
            };
            // registros has not been built yet at this point; OnAppearing assigns the finished
            // list to both list views.
            desgloseListView.ItemsSource = registros;
        }
        protected async override void OnAppearing()
        {
            // Set before the try block so that the finally block clears it even when loading
            // throws.
            cargando = true;
            try
            {
                base.OnAppearing();
                DeviceDisplay.KeepScreenOn = true;
                content.IsEnabled = true;

                if (isSalida)
                {
                    vueloImage.Source = "vuelo_salida.png";
                }
                else
                {
                    vueloImage.Source = "vuelo_entrada.png";
                }
                // Turns off the swipe gesture of the app's master-detail menu while this page is
                // shown.
                App.masterDetail.IsGestureEnabled = false;
                if (this.stopagge.IsStopaggeDone)
                {
                    navTitle.Text = "Parada Finalizada";
                }
                else
                {
                    navTitle.Text = "Parada";
                }
                bool isConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (isConnectionAvailable)
                {
                    conexionIcon.Source = "connected.png";
                }
                else
                {
                    conexionIcon.Source = "notConnected.png";
                }
                // The flight/booking block shows only when both values are non-null and at least
                // one has non-blank text. Example: NumVuelo "IB123" with Reserva " " shows it,
                // while a null in either field hides it.
                if (stoppageViewModel.Stoppage.NumVuelo != null && stoppageViewModel.Stoppage.Reserva != null)
                {
                    if (stoppageViewModel.Stoppage.NumVuelo.Trim().Length == 0 && stoppageViewModel.Stoppage.Reserva.Trim().Length == 0)
                    {
                        RVLayaout.IsVisible = false;
                    }
                    else
                    {
                        RVLayaout.IsVisible = true;
                    }
                }
                else
                {
                    RVLayaout.IsVisible = false;
                }

                // With an image present, a record that is not signed hides the sign button and a
                // signed one hides the photo button; with no image both are offered.
                if (stoppageViewModel.ImageFile != null)
                {
                    if (!stoppageViewModel.Firmado)
                    {
                        this.SignButton.IsVisible = false;
                    }
                    else
                    {
                        this.MakePhotoButton.IsVisible = false;
                    }
                }
                else
                {
                    this.SignButton.IsVisible = true;
                    this.MakePhotoButton.IsVisible = true;
                }


                // workDay is true only when CurrentWorkDay equals 3; -1 and any other value leave
                // it false. When true, the stop is locked as read-only below.
                bool workDay = false;
                if (AppService.CurrentWorkDay != -1)
                {
                    workDay = AppService.CurrentWorkDay == 3;
                }

                //carga de registros
                registros = new List<RegistroDesglose>();
                // Totals go back to zero because this method runs every time the page reappears;
                // without the reset, each return would add the counts again.
                totalAd = 0;
                totalNi = 0;
                totalBb = 0;
                totalGolf = 0;
                totalBici = 0;
                totalSillasBebe = 0;
                totalSillasRuedas = 0;
                totalSillasNinos = 0;
                totalElevadores = 0;


                // Lines are handled one at a time in order. A stored record wins over the line's
                // booked counts, so the driver's earlier edits and its IsRegistrado state survive
                // reopening the page.
                foreach (var desglose in desgloses)
                {
                    var registroDesglose = await AppService.GetRegistroByDesglose(desglose.Id);
                    if (registroDesglose != null)
                    {
                        registros.Add(registroDesglose);
                        totalAd += registroDesglose.PaxAdultos;
                        totalNi += registroDesglose.PaxNinos;
                        totalBb += registroDesglose.PaxBebes;
                        totalBici += registroDesglose.Bicicletas;
                        totalGolf += registroDesglose.Golf;
                        totalSillasBebe += registroDesglose.SillaBebes;
                        totalSillasRuedas += registroDesglose.SillaRuedas;
                        totalSillasNinos += registroDesglose.SillaNinos;
                        totalElevadores += registroDesglose.Elevador;
                        // Each extra starts at the page default and is forced visible when its
                        // count is above zero. Example: Golf 2 with the default false still sets
                        // GolfMostrar true.
                        registroDesglose.SillaBebesMostrar = this.mostrarSuplementos;
                        registroDesglose.SillaRuedasMostrar = this.mostrarSuplementos;
                        registroDesglose.SillaNinosMostrar = this.mostrarSuplementos;
                        registroDesglose.BicicletasMostrar = this.mostrarSuplementos;
                        registroDesglose.ElevadorMostrar = this.mostrarSuplementos;
                        registroDesglose.GolfMostrar = this.mostrarSuplementos;
                        if (registroDesglose.SillaBebes > 0)
                        {
                            registroDesglose.SillaBebesMostrar = true;
                        }
                        if (registroDesglose.SillaRuedas > 0)
                        {
                            registroDesglose.SillaRuedasMostrar = true;
                        }
                        if (registroDesglose.SillaNinos > 0)
                        {
                            registroDesglose.SillaNinosMostrar = true;
                        }
                        if (registroDesglose.Bicicletas > 0)
                        {
                            registroDesglose.BicicletasMostrar = true;
                        }
                        if (registroDesglose.Elevador > 0)
                        {
                            registroDesglose.ElevadorMostrar = true;
                        }
                        if (registroDesglose.Golf > 0)
                        {
                            registroDesglose.GolfMostrar = true;
                        }

                    }
                    else
                    {
                        // A line with no stored record gets a fresh one from its booked counts,
                        // marked as not registered. Nothing on this page stores it until
                        // OnEndStoppage hands it to registrarDesglose.
                        var newRegistro = new Models.RegistroDesglose();
                        newRegistro.IdCabecera = desglose.IdAlbaranCabecera;
                        newRegistro.IdConductor = stoppageViewModel.DriverId;
                        newRegistro.IdDesglose = desglose.Id;
                        newRegistro.IdParada = this.stopagge.Id;
                        newRegistro.PaxAdultos = desglose.PaxAdultos;
                        newRegistro.PaxNinos = desglose.PaxNinos;
                        newRegistro.PaxBebes = desglose.PaxBebes;
                        newRegistro.Bicicletas = desglose.Bicicletas;
                        newRegistro.Golf = desglose.Golf;
                        newRegistro.SillaBebes = desglose.SillaBebes;
                        newRegistro.SillaRuedas = desglose.SillaRuedas;
                        newRegistro.NombreCliente = desglose.NombreCliente;
                        newRegistro.CodigoPuntoRecogida = desglose.CodigoPuntoRecogida;
                        newRegistro.SillaNinos = desglose.SillaNinos;
                        newRegistro.Elevador = desglose.Elevador;
                        newRegistro.IsRegistrado = false;
                        registros.Add(newRegistro);
                        totalAd += newRegistro.PaxAdultos;
                        totalNi += newRegistro.PaxNinos;
                        totalBb += newRegistro.PaxBebes;
                        totalBici += newRegistro.Bicicletas;
                        totalGolf += newRegistro.Golf;
                        totalSillasBebe += newRegistro.SillaBebes;
                        totalSillasRuedas += newRegistro.SillaRuedas;
                        totalSillasNinos += newRegistro.SillaNinos;
                        totalElevadores += newRegistro.Elevador;
                        newRegistro.SillaBebesMostrar = this.mostrarSuplementos;
                        newRegistro.SillaRuedasMostrar = this.mostrarSuplementos;
                        newRegistro.SillaNinosMostrar = this.mostrarSuplementos;
                        newRegistro.BicicletasMostrar = this.mostrarSuplementos;
                        newRegistro.ElevadorMostrar = this.mostrarSuplementos;
                        newRegistro.GolfMostrar = this.mostrarSuplementos;
                        if (newRegistro.SillaBebes > 0)
                        {
                            newRegistro.SillaBebesMostrar = true;
                        }

                        if (newRegistro.SillaRuedas > 0)
                        {
                            newRegistro.SillaRuedasMostrar = true;
                        }
                        if (newRegistro.SillaNinos > 0)
                        {
                            newRegistro.SillaNinosMostrar = true;
                        }
                        if (newRegistro.Bicicletas > 0)
                        {
                            newRegistro.BicicletasMostrar = true;
                        }
                        if (newRegistro.Elevador > 0)
                        {
                            newRegistro.ElevadorMostrar = true;
                        }
                        if (newRegistro.Golf > 0)
                        {
                            newRegistro.GolfMostrar = true;
                        }
                    }

                }
                //carga de totales
                this.stoppageViewModel.NAdults = this.totalAd;
                // The view model receives the sums only after every line has been read, so the
                // bound totals match the list.
                this.stoppageViewModel.NKids = this.totalNi;
                this.stoppageViewModel.NBabies = this.totalBb;
                this.stoppageViewModel.NBikes = this.totalBici;
                this.stoppageViewModel.NGolf = this.totalGolf;
                this.stoppageViewModel.NSillasRuedas = this.totalSillasRuedas;
                this.stoppageViewModel.NSillasBebes = this.totalSillasBebe;
                this.stoppageViewModel.NSillaNinos = this.totalSillasNinos;
                this.stoppageViewModel.NElevadores = this.totalElevadores;
                // Both list views share the same list; only their visibility decides whether the
                // driver sees the editable or the read-only version.
                this.desgloseListView.ItemsSource = this.registros;
                this.disabledDesgloseListView.ItemsSource = this.registros;

                bool isServiceStarte = await AppService.isServiceStarted(stoppageViewModel.Stoppage.IdAlbaranCabecera);
                // Locks the stop when the service has not started, an earlier stop is still open,
                // or workDay is set. The last clause comes down to the service being both started
                // and done, since CanUpdateParada is false whenever the service is done.
                if (!isServiceStarte || IsAnotherStoppageBefore() || workDay || (!await CanUpdateParada() && await AppService.isServiceStarted(stoppageViewModel.Stoppage.IdAlbaranCabecera) && await AppService.isServiceDone(stoppageViewModel.Stoppage.IdAlbaranCabecera)))
                {
                    this.MakePhotoButton.IsVisible = false;
                    this.EndStoppageButton.IsVisible = false;
                    this.notas.IsReadOnly = true;
                    this.SignButton.IsVisible = false;
                    this.desgloseListView.IsVisible = false;
                    this.disabledDesgloseListView.IsVisible = true;
                }
                // For a non-departure stop whose service has started and whose stop is not done,
                // the editable list comes back even after the lock above. Only the list returns;
                // the buttons stay hidden.
                if (!isSalida && !this.desgloseListView.IsVisible && this.disabledDesgloseListView.IsVisible && (await AppService.isServiceStarted(stoppageViewModel.Stoppage.IdAlbaranCabecera)) && (!await AppService.isStoppageDone(stoppageViewModel.Stoppage.IdAlbaranCabecera)))
                {
                    this.desgloseListView.IsVisible = true;
                    this.disabledDesgloseListView.IsVisible = false;
                }
                // Runs after the lock, so the photo button is offered again whenever the service
                // has started and no earlier stop is open, even on a locked workday.
                if (await AppService.isServiceStarted(stoppageViewModel.Stoppage.IdAlbaranCabecera) && !IsAnotherStoppageBefore())
                {
                    this.MakePhotoButton.IsVisible = true;
                }
                // A finished stop in a service that is running but not done can still be edited:
                // the list and the notes open, the end and sign buttons hide, and the saved notes
                // and picture load.
                if (stoppageViewModel.Stoppage.IsStopaggeDone && await CanUpdateParada())
                {
                    this.EndStoppageButton.IsVisible = false;
                    var stoppageLog = await AppService.getStoppageLog(this.stoppageViewModel.Stoppage.Id);
                    this.notas.Text = stoppageLog.Notas;
                    this.desgloseListView.IsVisible = true;
                    this.disabledDesgloseListView.IsVisible = false;
                    this.notas.IsReadOnly = false;
                    this.SignButton.IsVisible = false;
                    // The picture is fetched when the log has a non-empty file name or a stream.
                    // It is named "{IdCabecera}-{IdParada}.jpg" and read from Orders/FotosFirmas
                    // under MyDocuments. Example: header 120 and stop 45 give "120-45.jpg".
                    if ((stoppageLog.ArchivoImagen != "" && stoppageLog.ArchivoImagen != null) || stoppageLog.ImageStream != null)
                    {
                        await DependencyService.Get<IFileService>().GetPicture(stoppageLog.IdCabecera.ToString() + "-" + stoppageLog.IdParada.ToString() + ".jpg");
                        string path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                        path = System.IO.Path.Combine(path, "Orders", "FotosFirmas/" + stoppageLog.IdCabecera.ToString() + "-" + stoppageLog.IdParada.ToString() + ".jpg");
                        this.PhotoImage.Source = ImageSource.FromFile(path);
                        this.PhotoImage.IsVisible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading shows one generic alert and reports the exception;
                // controls keep whatever state was set before the failure.
                await DisplayAlert("Error", "Error al abrir la parada. Vuelva a intentarlo", "Ok");
                AppService.EnviarError($"Error al abrir parada {this.stopagge.Id}", $"Exception:{ex}");
            }
            finally
            {
                cargando = false;
            }
        }
        /// <summary>
        /// Returns true when any stop that comes before this one in the list is not done; the stop
        /// with the lowest Orden never waits. The scan uses list position rather than Orden, so the
        /// list is expected in Orden order. Example: Orden 1, 2, 3 with stop 2 open gives true for
        /// stop 3. First() throws on an empty list.
        /// </summary>
        bool IsAnotherStoppageBefore()
        {
            long firstOrder = 1;
            firstOrder = stopagges.OrderBy(s => s.Orden).First().Orden;
            int id = stopagges.IndexOf(this.stopagge);
            if (this.stopagge.Orden == firstOrder)
            {
                return false;
            }
            for (int i = 0; i < id; i++)
            {
                Stoppage stopagge = this.stopagges[i];
                if (!stopagge.IsStopaggeDone)
                {
                    return true;
                }
            }
            return false;
        }
        async void OnEndStoppage(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }

            // Created outside the try so the finally block can reach it; the early returns below
            // also pass through finally.
            var loadingPopup = new LoadingPopup("Finalizando parada...");
            try
            {
                var conductor = AppService.GetConductor();
                if (conductor == null)
                {
                    await DisplayAlert("Acción no disponible", "Se ha perdido la sesión, cierra e inicia sesión de nuevo", "Cerrar");
                    return;
                }
                // Each check below stops the process with its own message before anything is
                // changed or shown.
                bool isJornadaStarted = await AppService.isWorkDayStarted(AppService.GetConductor().IDconductor);
                if (!isJornadaStarted)
                {
                    await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin haber iniciado la jornada", "Cerrar");
                    return;
                }
                bool isServiceStarte = await AppService.isServiceStarted(stoppageViewModel.Stoppage.IdAlbaranCabecera);
                if (!isServiceStarte)
                {
                    await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin haber iniciado su servicio", "Cerrar");
                    return;
                }
                bool isLocationAvailable = GeolocationService.IsLocationAvailable();
                if (!isLocationAvailable)
                {
                    await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin la localización habilitada", "Cerrar");
                    return;
                }

                // The loading popup appears only once every precondition has passed.
                Application.Current.MainPage.Navigation.ShowPopup(loadingPopup);
                // An empty list counts as all registered, so no question is asked.
                bool todosRegistrados = true;
                foreach (var registro in this.registros)
                {
                    if (!registro.IsRegistrado)
                    {
                        todosRegistrados = false;
                        break;
                    }
                }
                // Answering "No" leaves pending records untouched, and the stop still ends below.
                var QuiereCerrar = false;
                if (!todosRegistrados)
                {
                    var result = await Application.Current.MainPage.DisplayAlert("Atención", "¿Quiere confirmar a todos los clientes?", "Si", "No");
                    if (result)
                    {
                        QuiereCerrar = true;
                    }
                }
                if (QuiereCerrar)
                {
                    // Each pending record is given the current position, then flagged, given the
                    // time and registered, one after another. A location failure ends the whole
                    // process; records handled in earlier passes stay registered.
                    foreach (var registro in this.registros)
                    {
                        if (!registro.IsRegistrado)
                        {
                            try
                            {
                                var loc = await GeolocationService.GetCurrentLocation();
                                registro.LAT = loc.Latitude.ToString();
                                registro.LON = loc.Longitude.ToString();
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
                // The command receives the popup; the page then disables its content and checks
                // AppService.FinalizandoParada every 100 ms. There is no timeout, so the page goes
                // on only once that flag is cleared.
                stoppageViewModel.endStoppageCommand.Execute(loadingPopup);
                content.IsEnabled = false;
                while (AppService.FinalizandoParada)
                {
                    await Task.Delay(100);
                }
                // Changes are pushed and the data reloaded before the page pops, so the previous
                // screen shows the finished stop.
                await AppService.pushChangesAndReloadDb2();
                await Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al terminar la parada {this.stopagge.Id}", $"Exception:{ex}");
                await DisplayAlert("Error", "No se ha podido finalizar la parada", "OK");
            }
            finally
            {
                // Closes the popup on every exit path, including the early returns and failures.
                loadingPopup.CloseThis();
            }

        }

        /// <summary>
        /// True only for a stop that is already done within a service that has started and is not
        /// done. Example: started, not done and stop done give true; a done service gives false.
        /// </summary>
        async Task<bool> CanUpdateParada()
        {

            bool isServiceStarded = await AppService.isServiceStarted(stoppageViewModel.Stoppage.IdAlbaranCabecera);
            bool isServiceDone = await AppService.isServiceDone(stoppageViewModel.Stoppage.IdAlbaranCabecera);
            return isServiceStarded && !isServiceDone && this.stopagge.IsStopaggeDone;

        }
        /// <summary>
        /// Every stepper follows this pattern. It reads the record from the button's
        /// CommandParameter, changes one count, finds the row label by name through the button's
        /// parent, moves the page total by one and passes the new total to the view model. If the
        /// parameter is not a record, the label line throws and the catch reports it before the
        /// total moves.
        /// </summary>
        void OnMoreAdults(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                var button = (ImageButton)sender;
                var registro = button.CommandParameter as RegistroDesglose;
                if (registro != null)
                {
                    registro.PaxAdultos++;
                }
                var back = button.Parent;
                var name = NameScopeExtensions.FindByName<Label>(back, "nAdultsText");
                name.Text = registro.PaxAdultos.ToString();
                totalAd++;
                stoppageViewModel.stepperAdultsCommand.Execute(totalAd);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir adultos a la parada {this.stopagge.Id}", $"Exception:{ex}");
            }
        }
        void OnLessAdults(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                var button = (ImageButton)sender;
                var registro = button.CommandParameter as RegistroDesglose;
                if (registro is RegistroDesglose)
                {
                    // Returning at zero skips the label and total update as well, so neither the
                    // count nor the total drops below zero through this handler.
                    if (registro.PaxAdultos == 0)
                    {
                        return;
                    }

                    registro.PaxAdultos--;
                }
                var back = button.Parent;
                var name = NameScopeExtensions.FindByName<Label>(back, "nAdultsText");
                name.Text = registro.PaxAdultos.ToString();
                totalAd--;
                stoppageViewModel.stepperAdultsCommand.Execute(totalAd);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar adultos a la parada {this.stopagge.Id}", $"Exception:{ex}");
            }
        }

        void OnMoreKids(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                var button = (ImageButton)sender;
                var registro = button.CommandParameter as RegistroDesglose;
                if (registro is RegistroDesglose)
                {
                    registro.PaxNinos++;
                }
                var back = button.Parent;
                var name = NameScopeExtensions.FindByName<Label>(back, "nKidsText");
                name.Text = registro.PaxNinos.ToString();
                totalNi++;
                stoppageViewModel.stepperKidsCommand.Execute(totalNi);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir niños a la parada {this.stopagge.Id}", $"Exception:{ex}");
            }
        }
        void OnLessKids(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                var button = (ImageButton)sender;
                var registro = button.CommandParameter as RegistroDesglose;
                if (registro is RegistroDesglose)
                {
                    // Same floor as for adults: a tap at zero children changes nothing.
                    if (registro.PaxNinos == 0)
                    {
                        return;
                    }
                    registro.PaxNinos--;
                }
                var back = button.Parent;
                var name = NameScopeExtensions.FindByName<Label>(back, "nKidsText");
                name.Text = registro.PaxNinos.ToString();
                totalNi--;
                stoppageViewModel.stepperKidsCommand.Execute(totalNi);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar niños a la parada {this.stopagge.Id}", $"Exception:{ex}");
            }
        }
        void OnMoreBabies(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                var button = (ImageButton)sender;
                var registro = button.CommandParameter as RegistroDesglose;
                if (registro is RegistroDesglose)
                {
                    registro.PaxBebes++;
                }
                var back = button.Parent;
                var name = NameScopeExtensions.FindByName<Label>(back, "nBabiesText");
                name.Text = registro.PaxBebes.ToString();
                totalBb++;
                stoppageViewModel.stepperBabiesCommand.Execute(totalBb);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir bebés a la parada {this.stopagge.Id}", $"Exception:{ex}");
            }
        }
        void OnLessBabies(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                var button = (ImageButton)sender;
                var registro = button.CommandParameter as RegistroDesglose;
                if (registro is RegistroDesglose)
                {
                    // Same zero floor for babies, so the stop's total can never go negative
                    // through taps.
                    if (registro.PaxBebes == 0)
                    {
                        return;
                    }

                    registro.PaxBebes--;
                }
                var back = button.Parent;
                var name = NameScopeExtensions.FindByName<Label>(back, "nBabiesText");
                name.Text = registro.PaxBebes.ToString();
                totalBb--;
                stoppageViewModel.stepperBabiesCommand.Execute(totalBb);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar bebés a la parada {this.stopagge.Id}", $"Exception:{ex}");
            }

        }
        void OnMoreGolf(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                var button = (ImageButton)sender;
                var registro = button.CommandParameter as RegistroDesglose;
                if (registro is RegistroDesglose)
                {
                    registro.Golf++;
                }
                var back = button.Parent;
                var name = NameScopeExtensions.FindByName<Label>(back, "nGolfText");
                name.Text = registro.Golf.ToString();
                totalGolf++;
                // Unlike the other steppers, this one also raises the Golf count on the stop
                // object itself, besides the record and the page total.
                this.stopagge.Golf++;
                stoppageViewModel.stepperGolfCommand.Execute(totalGolf);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir golf a la parada {this.stopagge.Id}", $"Exception:{ex}");
            }
        }
    }
}
