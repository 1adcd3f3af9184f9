/*
 * Builds a pickup-stop screen in code, binds it to a stop record from the local database and lets
 * the driver finish that stop. OnAppearing sets the network icon, subscribes to connectivity
 * changes and starts LoadStoppage. LoadStoppage picks the saved stop, or the API copy when there
 * is none, and makes it the BindingContext for the header, hour, booking and observation bindings.
 * OnMakePhoto collects photo paths and OnSign writes a signature path onto the stop, and these
 * stay in page state until the driver acts. OnEndStoppage copies the photos and the selected
 * breakdown item into a NuevaParada record, saves it, and queues registerFinalLocation to store
 * the final position on the stop.
 */
using DevExpress.XamarinForms.CollectionView;
using DevExpress.XamarinForms.Editors;
using DevExpress.XamarinForms.Navigation;
using Matcha.BackgroundService;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.LocalNotification;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Modelos;
using XamarinApp.Pages.Controls;
using XamarinApp.Services;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewParadaPage : ContentPage {

        /// <summary>
        /// Local store for stops and finished-stop records, plus the REST clients; _iAPIREST_FM
        /// supplies the completion degree read after a stop is finished.
        /// </summary>
        private readonly Database _database;
        private readonly IAPIREST _iAPIREST;
        private readonly IAPIREST_FM _iAPIREST_FM;

        /// <summary>
        /// Stop number used as the key for the GetStoppage, GetStoppageApi and
        /// DeleteStoppagesViewModel calls in LoadStoppage.
        /// </summary>
        private readonly int _numeroParada;

        private readonly int _numeroOrden;


        ServicioConductor servicioConductor;
        

        private bool _isBusyUploading;

        private Task uploadTask = null;
        private CancellationTokenSource uploadTokenSource = null;


        /// <summary>
        /// Stop currently shown; it is null until LoadStoppage assigns it, and OnEndStoppage
        /// returns without doing anything while it is null.
        /// </summary>
        private Stoppage _stoppage;

        /// <summary>
        /// Paths of photos taken on this page, created on the first photo; OnEndStoppage reads each
        /// file and base64-encodes it in this same order.
        /// </summary>
        private List<String> photosPath;

        private Label navTitle;
        private Image conexionIcon;
        private StackLayout content;
        private Image vueloImage;
        private StackLayout RVLayaout;
        /// <summary>
        /// Both breakdown lists sit in the same layout: desgloseListView uses the normal templates,
        /// and the other uses the disabled templates and starts hidden.
        /// </summary>
        private ListView desgloseListView;
        private ListView disabledDesgloseListView;
        private Entry notas;
        private Button EndStoppageButton;
        private ImageButton MakePhotoButton;
        private ImageButton SignButton;
        private ImageButton OpenMapButton;
        private Image PhotoImage;

        /// <summary>
        /// The stop number given here decides which stop LoadStoppage reads; servicioConductor is
        /// the sink the handlers use to record the driver's actions.
        /// </summary>
        public NewParadaPage(int numeroOrden, int numeroParada, ServicioConductor servicioConductor) {

            _database = DependencyService.Get<Database>();
            _iAPIREST = DependencyService.Get<IAPIREST>();
            _iAPIREST_FM = DependencyService.Get<IAPIREST_FM>();

            _numeroOrden = numeroOrden;
            _numeroParada = numeroParada;
            this.servicioConductor = servicioConductor;

            InitializeComponent();
        }

        /// <summary>
        /// Builds the whole view tree and keeps in fields the views that later handlers change.
        /// Eight data templates are registered as resources and paired into two
        /// DesgloseDataTemplateSelector instances, one per breakdown list, each choosing among
        /// registered or unregistered and Sup or NoSup variants.
        /// </summary>
        private void InitializeComponent() {

            var resources = new ResourceDictionary();

            var unRegisteredDesglose = new DataTemplate(LoadUnRegisteredDesgloseTemplate);
            var registeredDesglose = new DataTemplate(LoadRegisteredDesgloseTemplate);
            var unRegisteredDesgloseNoSup = new DataTemplate(LoadUnRegisteredDesgloseNoSupTemplate);
            var registeredDesgloseNoSup = new DataTemplate(LoadRegisteredDesgloseNoSupTemplate);
            var disabledUnRegisteredDesglose = new DataTemplate(LoadDisabledUnRegisteredDesgloseTemplate);
            var disabledRegisteredDesglose = new DataTemplate(LoadDisabledRegisteredDesgloseTemplate);
            var disabledUnRegisteredDesgloseNoSup = new DataTemplate(LoadDisabledUnRegisteredDesgloseNoSupTemplate);
            var disabledRegisteredDesgloseNoSup = new DataTemplate(LoadDisabledRegisteredDesgloseNoSupTemplate);

            resources.Add("UnRegisteredDesglose", unRegisteredDesglose);
            resources.Add("RegisteredDesglose", registeredDesglose);
            resources.Add("UnRegisteredDesgloseNoSup", unRegisteredDesgloseNoSup);
            resources.Add("RegisteredDesgloseNoSup", registeredDesgloseNoSup);
            resources.Add("DisabledUnRegisteredDesglose", disabledUnRegisteredDesglose);
            resources.Add("DisabledRegisteredDesglose", disabledRegisteredDesglose);
            resources.Add("DisabledUnRegisteredDesgloseNoSup", disabledUnRegisteredDesgloseNoSup);
            resources.Add("DisabledRegisteredDesgloseNoSup", disabledRegisteredDesgloseNoSup);

            var desgloseTemplateSelector = new DesgloseDataTemplateSelector {
                RegisteredDesgloseNoSup = registeredDesgloseNoSup,
                UnregisteredDesgloseNoSup = unRegisteredDesgloseNoSup,
                UnregisteredDesgloseWSup = unRegisteredDesglose,
                RegisteredDesgloseWSup = registeredDesglose
            };
            resources.Add("desgloseTemplateSelector", desgloseTemplateSelector);

            var disabledDesgloseTemplateSelector = new DesgloseDataTemplateSelector {
                RegisteredDesgloseNoSup = disabledRegisteredDesgloseNoSup,
                UnregisteredDesgloseNoSup = disabledUnRegisteredDesgloseNoSup,
                UnregisteredDesgloseWSup = disabledUnRegisteredDesglose,
                RegisteredDesgloseWSup = disabledRegisteredDesglose
            };
            resources.Add("disabledDesgloseTemplateSelector", disabledDesgloseTemplateSelector);

            NavigationPage.SetHasNavigationBar(this, false);
            Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 45, 0, 20) : new Thickness();
            Resources = resources;

            Color fondo = Color.FromHex("#EBE2E2");

            // Cabecera
            var backImage = new Image {
                Source = "back.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var backTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backTap.Tapped += TapGestureRecognizer_Tapped;
            backImage.GestureRecognizers.Add(backTap);

            navTitle = new Label {
                Text = "",
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            conexionIcon = new Image {
                Source = "connected.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };

            var header = new StackLayout {
                BackgroundColor = Color.DodgerBlue,
                Padding = new Thickness(20, 5),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Margin = new Thickness(-10, 0, -10, 0),
                Children = { backImage, navTitle, conexionIcon }
            };

            // Punto de recogida
            var locationImage = new Image {
                Source = "location.png",
                HeightRequest = 30
            };
            var locationTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            locationTap.Tapped += OpenMapButton_Clicked;
            locationImage.GestureRecognizers.Add(locationTap);

            var puntoRecogida = new ExpandParagraphControl {
                TextFontSize = 20,
                TextFontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };
            puntoRecogida.SetBinding(ExpandParagraphControl.TextProperty, "Stoppage.DescPuntoRecogida");
            puntoRecogida.SetValue(ExpandParagraphControl.DefaultVisibleLinesProperty, 1);

            var recogidaLayout = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 10, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children = { locationImage, puntoRecogida }
            };

            // Horas
            var horaRecogida = new Label {
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };
            horaRecogida.SetBinding(Label.TextProperty, new Binding("Stoppage.FechaHoraRecogida", stringFormat: "{0:HH\\:mm}"));

            vueloImage = new Image {
                Source = "vuelo_salida.png",
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };

            var horaVuelo = new Label {
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };
            horaVuelo.SetBinding(Label.TextProperty, new Binding("Stoppage.FechaHoraVuelo", stringFormat: "{0:HH\\:mm}"));

            var horasLayout = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 10, 0),
                Children = {
                    new Image { Source = "clock.png", HeightRequest = 30 },
                    horaRecogida,
                    vueloImage,
                    horaVuelo
                }
            };

            // Reserva y vuelo
            var reserva = new Label {
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };
            reserva.SetBinding(Label.TextProperty, "Stoppage.Reserva");

            var numVuelo = new Label {
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 0, 75, 0),
                TextColor = Color.Gray
            };
            numVuelo.SetBinding(Label.TextProperty, "Stoppage.NumVuelo");

            RVLayaout = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 10, 0),
                Children = {
                    new Image { Source = "reserva.png", HeightRequest = 30, Margin = new Thickness(5, 0, 0, 0) },
                    reserva,
                    new Image { Source = "avion.png", HeightRequest = 30, HorizontalOptions = LayoutOptions.EndAndExpand },
                    numVuelo
                }
            };

            // Observaciones
            var observacionesLabel = new Label {
                Text = "Observaciones:",
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                TextColor = Color.Gray
            };

            var observaciones = new ExpandParagraphControl {
                TextFontSize = 15,
                Margin = new Thickness(15, 0, 0, 0),
                TextColor = Color.Gray
            };
            observaciones.SetBinding(ExpandParagraphControl.TextProperty, "Stoppage.Observaciones");
            observaciones.SetValue(ExpandParagraphControl.DefaultVisibleLinesProperty, 1);

            // Desgloses
            desgloseListView = new ListView {
                SeparatorVisibility = SeparatorVisibility.None,
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = desgloseTemplateSelector,
                HasUnevenRows = true,
                BackgroundColor = fondo
            };

            disabledDesgloseListView = new ListView {
                SeparatorVisibility = SeparatorVisibility.None,
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = disabledDesgloseTemplateSelector,
                HasUnevenRows = true,
                BackgroundColor = fondo,
                IsVisible = false
            };

            // Notas
            notas = new Entry {
                Placeholder = "Notas del conductor",
                Keyboard = Keyboard.Text,
                VerticalOptions = LayoutOptions.Start,
                TextColor = Color.Gray,
                PlaceholderColor = Color.Gray
            };
            notas.SetBinding(Entry.TextProperty, "Notes");

            // Botones
            EndStoppageButton = new Button {
                Text = "FINALIZAR PARADA",
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                BackgroundColor = Color.Black,
                Padding = new Thickness(10),
                Margin = new Thickness(10, 0)
            };
            EndStoppageButton.Clicked += OnEndStoppage;

            MakePhotoButton = new ImageButton {
                Source = "camera.png",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 50,
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.Transparent
            };
            MakePhotoButton.Clicked += OnMakePhoto;

            SignButton = new ImageButton {
                Source = "pen.png",
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = 50,
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.Transparent
            };
            SignButton.Clicked += OnSign;

            OpenMapButton = new ImageButton {
                Source = "location.png",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 50,
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.Transparent
            };
            OpenMapButton.Clicked += OpenMapButton_Clicked;

            var buttonsLayout = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children = { EndStoppageButton, MakePhotoButton, SignButton, OpenMapButton }
            };

            // Foto
            PhotoImage = new Image {
                Aspect = Aspect.AspectFit,
                IsVisible = false,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            content = new StackLayout {
                Orientation = StackOrientation.Vertical,
                Children = {
                    recogidaLayout,
                    horasLayout,
                    RVLayaout,
                    observacionesLabel,
                    observaciones,
                    desgloseListView,
                    disabledDesgloseListView,
                    notas,
                    buttonsLayout,
                    PhotoImage
                }
            };

            var body = new StackLayout {
                Orientation = StackOrientation.Vertical,
                Background = new SolidColorBrush(fondo),
                Padding = new Thickness(10),
                Spacing = 0,
                Children = { content }
            };

            var root = new StackLayout {
                BackgroundColor = fondo,
                Children = { header, body }
            };

            Content = new ContentView {
                Content = root
            };
        }

   
        protected override void OnAppearing() {

            base.OnAppearing();

            if (Connectivity.NetworkAccess != NetworkAccess.None){
                conexionIcon.Source = ImageSource.FromFile(Constants.iconOnline);
            }
            else{
                conexionIcon.Source = ImageSource.FromFile(Constants.iconOffline);
            }

            // Discarding the task lets OnAppearing return at once, so the page shows before the
            // stop is bound; LoadStoppage reports its own errors through an alert.
            _ = LoadStoppage();

            // Keeps the icon in step with later network changes while the page is shown.
            Connectivity.ConnectivityChanged += ConnectivityChanged;
           

        }

        /// <summary>
        /// Same test as in OnAppearing: any access other than None counts as online, so Local or
        /// ConstrainedInternet also show the online icon.
        /// </summary>
        private void ConnectivityChanged(object sender, ConnectivityChangedEventArgs e){
            if(e.NetworkAccess != NetworkAccess.None){
                //Conectado a internet
                conexionIcon.Source = ImageSource.FromFile(Constants.iconOnline);
            }
            else{
                //Sin internet
                conexionIcon.Source = ImageSource.FromFile(Constants.iconOffline);
            }
        }


        /// <summary>
        /// After the base handler it stops following connectivity changes and calls
        /// cancelUploadTask.
        /// </summary>
        protected override async void OnDisappearing() {
            base.OnDisappearing();

            Connectivity.ConnectivityChanged -= ConnectivityChanged;
            cancelUploadTask();
        }

        /// <summary>
        /// A stop already saved locally is treated as registered: its breakdown is preselected, the
        /// booking and flight row is disabled and the title is set. Otherwise the API copy is
        /// loaded, and stored view-model rows for that stop number are deleted. Either way the
        /// result becomes the BindingContext, and paths such as Stoppage.Reserva and Notes resolve
        /// against it.
        /// </summary>
        public async Task LoadStoppage() {
            try {

                _stoppage = _database.GetStoppage(_numeroParada);


                //Sin Registrar
                if (_stoppage == null) {

                    // The API copy can also be null; then the BindingContext is null and
                    // OnEndStoppage returns at once.
                    _stoppage = _database.GetStoppageApi(_numeroParada);

                    _database.DeleteStoppagesViewModel(_numeroParada);


                }
                else {
                    desgloseListView.SelectedItem = _stoppage.StoppageDesgloseView;
                    RVLayaout.IsEnabled = false;
                    navTitle.Text = "INICIO DE PARADA";
                }

                BindingContext = _stoppage;

            }
            catch (Exception ex) {
                // A throw from GetStoppage leaves _stoppage as it was before this call.
                await DisplayAlert("No se ha podido realizar la petición", ex.Message, "OK");
            }

        }

        /// <summary>
        /// Builds a NuevaParada from the bound stop, the photos and the selected breakdown item
        /// with Estado "2", saves it and pops the page. The button is disabled first so that a
        /// repeated tap during the awaits does not start a second save.
        /// </summary>
        public async void OnEndStoppage(object sender, EventArgs e) {

            if (_stoppage == null)
                return;

            Button button = sender as Button;

            button.IsEnabled = false;

            _ = servicioConductor.register(new Action(Constants.ServicioEnd));

            if (_stoppage.Conductor != null){

                NuevaParada stoppage = new NuevaParada();

                stoppage.Conductor = _stoppage.Conductor;
                stoppage.Locator = _stoppage.Locator;
                stoppage.Notes = _stoppage.Notes;
                stoppage.FechaHoraRelativo = _stoppage.FechaHoraRelativo;

                //SI SE HA HECHO ALGUNA FOTO
                if (photosPath != null && photosPath.Count != 0){

                    int cont = 0;

                    foreach(String photo in photosPath)
                    {
                        byte[] bImage = File.ReadAllBytes(photo);

                        // Photo i goes into slot i of Foto64; for example, two photos fill indexes
                        // 0 and 1.
                        stoppage.Foto64[cont] = Convert.ToBase64String(bImage);

                        cont = cont + 1;

                    }

                    
                }

                // For a registered stop this item was set by LoadStoppage from
                // StoppageDesgloseView and is cast back to that type.
                Object obj = desgloseListView.SelectedItem;

                StoppageDesgloseView desgloseSeleccionado = (StoppageDesgloseView)obj;

                if (desgloseSeleccionado != null) {
                    stoppage.Desgloseparada = desgloseSeleccionado.Desgloseparada;
                    stoppage.Descripcion = desgloseSeleccionado.Descripcion;
                }
                stoppage.Estado = "2";
                stoppage.Conductor = _stoppage.Conductor;


                // Aprovechando que es la unica pagina donde se centraliza el IsBusyUploading
                _isBusyUploading = true;

                // The location and the completion degree run in a delegate queued on the main
                // thread that is not awaited, so SaveNuevaParada and the pop below can run before
                // registerFinalLocation stores the position.
                Device.BeginInvokeOnMainThread(async () => {
                    await registerFinalLocation();

                    // The completion degree from the API is cast to double and kept in Settings.
                    Settings.GradoComplecion = (double) await _iAPIREST_FM.updateGradoComplecion();


                });

                _database.SaveNuevaParada(stoppage);

                await App.Current.MainPage.Navigation.PopAsync();

            }

        }

     
        /// <summary>
        /// Disables and greys the button, checks the camera, then captures on the main thread;
        /// after a capture or a thrown error the button is enabled and transparent again.
        /// </summary>
        public void OnMakePhoto(object sender, EventArgs e) {

            ImageButton button = (ImageButton)sender;
            Image image = (Image)PhotoImage;

            button.IsEnabled = false;
            button.BackgroundColor = Color.Gray;
            _ = servicioConductor.register(new Action(Constants.ParadaFoto));


            CrossMedia.Current.Initialize();

            if (!CrossMedia.Current.IsTakePhotoSupported || !CrossMedia.Current.IsCameraAvailable) {
                DisplayAlert("Sin CÁMARA", "No hay cámara disponible.", "OK");
                button.IsEnabled = true;
                button.BackgroundColor = Color.Transparent;
                return;
            }

            try {
                Device.BeginInvokeOnMainThread(async () => { 
                    try {
                    // A new GUID name per photo keeps each file distinct, so the paths added to
                    // photosPath do not clash.
                    var photo = await CrossMedia.Current.TakePhotoAsync(
                    new StoreCameraMediaOptions {
                        DefaultCamera = CameraDevice.Rear,
                        Directory = "Sample",
                        Name = Guid.NewGuid().ToString() + ".jpg",
                        CompressionQuality = 75,
                        RotateImage = false
                    });

                    // When no photo is returned nothing is added, but the button is still
                    // restored.
                    if (photo != null)
                    {
                        if (photosPath == null)
                        {
                            photosPath = new List<String>();
                        }

                        photosPath.Add(photo.Path);

                        // Only the latest photo is shown; earlier ones remain only in photosPath.
                        image.Source = ImageSource.FromFile(photo.Path);
                        image.IsVisible = true;
                    }

                    button.IsEnabled = true;
                    button.BackgroundColor = Color.Transparent;
                    }
                    catch (Exception ex) {
                        _ = DisplayAlert("No se ha podido añadir la foto", ex.Message, "OK");
                        button.IsEnabled = true;
                        button.BackgroundColor = Color.Transparent;
                    }
                });

            }
            catch (Exception ex) {
                _ = DisplayAlert("No se ha podido añadir la foto", ex.Message, "OK");
                button.IsEnabled = true;
                button.BackgroundColor = Color.Transparent;
            }



        }



        /// <summary>
        /// Opens a signature page as a modal and handles its pop request. When the request is for
        /// this modal and the page has a path, the path goes to _stoppage.Firma, the button is
        /// restored and the modal is closed.
        /// </summary>
        public async void OnSign(object sender, EventArgs e) {

            ImageButton button = (ImageButton)sender;
            button.IsEnabled = false;
            button.BackgroundColor = Color.Gray;
            _ = servicioConductor.register(new Action(Constants.ParadaFirma));



            ModalNavigationPage modalPage = new ModalNavigationPage(new SignaturePage(new SignaturePageViewModel()));

            modalPage.SetHasNavigationBar(modalPage, false);
            modalPage.PopRequested += async (o, args) => {
                // The same dialog instance is requested for closing  
                if (args.Page == modalPage) {  
                    var navigationPage = o as ModalNavigationPage;
                    if (navigationPage?.CurrentPage is SignaturePage sgPage && sgPage.Path != null) {

                        _stoppage.Firma = sgPage.Path;

                        try {

                            button.IsEnabled = true;
                            button.BackgroundColor = Color.Transparent;
                            await Navigation.PopModalAsync();

                        }
                        catch (Exception ex) {
                            _ = DisplayAlert("No se ha podido añadir la firma", ex.Message, "OK");
                            button.IsEnabled = true;
                            button.BackgroundColor = Color.Transparent;
                            return;
                        }


                    }
                }
            };

            await Navigation.PushModalAsync(modalPage);

        }


        /// <summary>
        /// Opens a maps query built from the stop's Lat and Lng strings through the system
        /// launcher; registerFinalLocation overwrites these strings with the last position it
        /// reads.
        /// </summary>
        public async void OpenMapButton_Clicked(System.Object sender, System.EventArgs e) {
            _ = servicioConductor.register(new Action(Constants.ServicioOpenMap));


            try {

                //https://support.google.com/maps/answer/3092445?hl=49&co=GENIE.Platform%3DiOS
                _ = await Launcher.OpenAsync($"http://maps.google.com/maps?q={_stoppage.Lat},{_stoppage.Lng}");

            }
            catch (Exception ex) {
                await DisplayAlert(AppResources.Error, ex.Message, "OK");
            }

        }

        public event EventHandler<EventArgs> BusyCompleted;


        /// <summary>
        /// Returns true only when location permission is granted; any other status makes
        /// registerFinalLocation return without reading a position.
        /// </summary>
        private async Task<bool> checkPermissions() {
            PermissionStatus status = await Permissions.RequestAsync<Permissions.Location>();

            return (status == PermissionStatus.Granted);
        }


        /// <summary>
        /// Reads one position with a desired accuracy of 20 metres and writes latitude, longitude,
        /// speed, altitude, accuracy and the local time into _stoppage. It then saves the stop and
        /// clears the notes entry. The continuation runs on the captured synchronization context,
        /// so notas.Text is set on the calling thread.
        /// </summary>
        private async Task registerFinalLocation() {
            _ = servicioConductor.register(new Action(Constants.EnvioLocalizacion));

            if (!(await checkPermissions())) {
                return;
            }


            try {

                var locator = CrossGeolocator.Current;
                Position position;

                if (locator.IsGeolocationAvailable && locator.IsGeolocationEnabled) {
                    position = await locator.GetLastKnownLocationAsync();

                    if (position == null) {
                        position = new Position(0, 0);
                    }

                    locator.PositionError += onPositionError;
                    locator.DesiredAccuracy = 20;


                   await locator.GetPositionAsync(null).ContinueWith((result) => {
                    _stoppage.Lat = result.Result.Latitude.ToString(CultureInfo.InvariantCulture);
                    _stoppage.Lng = result.Result.Longitude.ToString(CultureInfo.InvariantCulture);
                    _stoppage.LocationMethod = result.Result.Speed.ToString();
                    _stoppage.LocationAlt = result.Result.Altitude.ToString();
                    _stoppage.LocationTimestamp = DateTime.Now;
                    _stoppage.LocationAccuracy = result.Result.Accuracy.ToString();

                   _ = _database.SaveStoppage(_stoppage);
                    notas.Text = "";
                   }, TaskScheduler.FromCurrentSynchronizationContext());

                    locator.PositionError -= onPositionError;



                }
                else {
                    await DisplayAlert(AppResources.Error, AppResources.DescErrorPosition, "OK");

                }

            }
            catch (Exception ex) {
                await DisplayAlert(AppResources.Error, ex.Message, "OK");

            }



        }

        /// <summary>
        /// Unsubscribes before showing the alert, so one subscription raises at most one alert.
        /// </summary>
        private void onPositionError(object sender, PositionErrorEventArgs e) {
            CrossGeolocator.Current.PositionError -= onPositionError;
            _ = DisplayAlert(AppResources.Error, e.Error.ToString(), "OK");
        }

        /// <summary>
        /// Back tap: clears the Images that are direct children of content, which here is only
        /// PhotoImage because the other images sit in nested layouts. It then resets the title,
        /// re-enables the booking row and clears the breakdown selection before popping.
        /// </summary>
        public void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e) {
            _ = servicioConductor.register(new Action(Constants.ServicioBack));


            var images = content.Children.OfType<Image>().ToList();

            images.ForEach((p) => {
                p.Source = null;
                p.IsVisible = false;
            });

            navTitle.Text = "";
            RVLayaout.IsEnabled = true;
            desgloseListView.SelectedItem = null;

            Navigation.PopAsync();
        }

        private void cancelUploadTask() {
        }


    }


}
