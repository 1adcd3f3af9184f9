/*
 * Builds the page in code: a header with menu, refresh and connection icons, a tappable service
 * list, footer labels, and five buttons that start hidden and disabled.
 */
using DevExpress.XamarinForms.CollectionView;
using Xamarin.Forms;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewServicesPage : ContentPage
    {
        private Image refreshIcon;
        /// <summary>
        /// CheckConexion sets its source to connected.png or notConnected.png on each load, so the
        /// image set here lasts only until the first check.
        /// </summary>
        private Image conexionIcon;
        /// <summary>
        /// Selection and pull-to-refresh are off, so list taps reach servicesListView_Tap and
        /// refreshing comes only from the header icon.
        /// </summary>
        private DXCollectionView servicesListView;
        /// <summary>
        /// CheckConexion fills this with AppService.LAST_CONNECTION on each load.
        /// </summary>
        private Label lastConnection;
        private Label nServices;
        private Label actualService;
        /// <summary>
        /// ResetearBotones and GetServicios set IsVisible and IsEnabled as a pair on these five
        /// buttons.
        /// </summary>
        private Button IniciarJornadaButton;
        private Button FinalizarJornadaButton;
        private Button IniciarDescansoButton;
        private Button FinalizarDescansoButton;
        private Button HorasMaletasDietasButton;

        /// <summary>
        /// The constructor calls this first, and the handlers wired here read the fields it
        /// assigns.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "Lista de Servicios";
            NavigationPage.SetHasNavigationBar(this, false);

            Padding = new OnPlatform<Thickness>
            {
                iOS = new Thickness(0, 40, 0, 20),
            };

            var rootLayout = new StackLayout
            {
                BackgroundColor = new Color(0.9215686321258545, 0.886274516582489, 0.8823529481887817, 1)
            };

            // Cabecera
            var headerLayout = new StackLayout
            {
                BackgroundColor = Color.DodgerBlue,
                Padding = new Thickness(20, 5),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            var menuIcon = new Image
            {
                Source = "menus.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var menuTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            menuTap.Tapped += TapGestureRecognizer_Tapped;
            menuIcon.GestureRecognizers.Add(menuTap);
            headerLayout.Children.Add(menuIcon);

            var titleLabel = new Label
            {
                Text = "Lista de Servicios",
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                HorizontalOptions = LayoutOptions.Center
            };
            headerLayout.Children.Add(titleLabel);

            refreshIcon = new Image
            {
                Source = "arrowdown.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            var refreshTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            refreshTap.Tapped += RefreshView_Refreshing;
            refreshIcon.GestureRecognizers.Add(refreshTap);
            headerLayout.Children.Add(refreshIcon);

            conexionIcon = new Image
            {
                Source = "connected.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            headerLayout.Children.Add(conexionIcon);

            rootLayout.Children.Add(headerLayout);

            // Configurar DXCollectionView
            servicesListView = new DXCollectionView
            {
                SelectionMode = Xamarin.Forms.SelectionMode.None,
                IsPullToRefreshEnabled = false,
                BackgroundColor = new Color(0.9215686321258545, 0.886274516582489, 0.8823529481887817, 1)
            };
            servicesListView.Tap += servicesListView_Tap;
            servicesListView.ItemTemplate = new DataTemplate(new ServiceRowTemplate().LoadDataTemplate);
            rootLayout.Children.Add(servicesListView);

            // Pie con información
            var infoLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 0, 0, 20)
            };

            var lastConnectionLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 0)
            };
            lastConnection = new Label
            {
                FontSize = 15,
                TextColor = Color.Black
            };
            lastConnectionLayout.Children.Add(lastConnection);
            infoLayout.Children.Add(lastConnectionLayout);

            var servicesInfoLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 0)
            };
            nServices = new Label
            {
                FontSize = 20,
                TextColor = Color.Black
            };
            servicesInfoLayout.Children.Add(nServices);
            actualService = new Label
            {
                FontSize = 20,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = Color.Black
            };
            servicesInfoLayout.Children.Add(actualService);
            infoLayout.Children.Add(servicesInfoLayout);

            rootLayout.Children.Add(infoLayout);

            // Configurar botones
            IniciarJornadaButton = new Button();
            IniciarJornadaButton.Text = "Iniciar Jornada";
            IniciarJornadaButton.HorizontalOptions = LayoutOptions.Fill;
            IniciarJornadaButton.VerticalOptions = LayoutOptions.EndAndExpand;
            IniciarJornadaButton.Margin = new Thickness(20, 5);
            IniciarJornadaButton.IsVisible = false;
            IniciarJornadaButton.IsEnabled = false;
            IniciarJornadaButton.BackgroundColor = new Color(0.6078431606292725, 0.8039215803146362, 0.6078431606292725, 1);
            IniciarJornadaButton.TextColor = Color.Black;
            IniciarJornadaButton.Padding = new Thickness(1);
            IniciarJornadaButton.HeightRequest = 40;
            IniciarJornadaButton.Clicked += IniciarJornadaClicked;
            rootLayout.Children.Add(IniciarJornadaButton);

            FinalizarJornadaButton = new Button();
            FinalizarJornadaButton.Text = "Finalizar Jornada";
            FinalizarJornadaButton.HorizontalOptions = LayoutOptions.Fill;
            FinalizarJornadaButton.VerticalOptions = LayoutOptions.EndAndExpand;
            FinalizarJornadaButton.Margin = new Thickness(20, 5);
            FinalizarJornadaButton.IsVisible = false;
            FinalizarJornadaButton.IsEnabled = false;
            FinalizarJornadaButton.BackgroundColor = new Color(1, 0, 0, 0.3137255012989044);
            FinalizarJornadaButton.TextColor = Color.Black;
            FinalizarJornadaButton.Padding = new Thickness(1);
            FinalizarJornadaButton.HeightRequest = 40;
            FinalizarJornadaButton.Clicked += FinalizarJornadaClicked;
            rootLayout.Children.Add(FinalizarJornadaButton);

            IniciarDescansoButton = new Button();
            IniciarDescansoButton.Text = "Iniciar Corte Jornada";
            IniciarDescansoButton.HorizontalOptions = LayoutOptions.Fill;
            IniciarDescansoButton.VerticalOptions = LayoutOptions.EndAndExpand;
            IniciarDescansoButton.Margin = new Thickness(20, 5);
            IniciarDescansoButton.IsVisible = false;
            IniciarDescansoButton.IsEnabled = false;
            IniciarDescansoButton.BackgroundColor = new Color(0.6078431606292725, 0.8039215803146362, 0.6078431606292725, 1);
            IniciarDescansoButton.TextColor = Color.Black;
            IniciarDescansoButton.Padding = new Thickness(1);
            IniciarDescansoButton.HeightRequest = 40;
            IniciarDescansoButton.Clicked += IniciarDescansoClicked;
            rootLayout.Children.Add(IniciarDescansoButton);

            FinalizarDescansoButton = new Button();
            FinalizarDescansoButton.Text = "Finalizar Corte Jornada";
            FinalizarDescansoButton.HorizontalOptions = LayoutOptions.Fill;
            FinalizarDescansoButton.VerticalOptions = LayoutOptions.EndAndExpand;
            FinalizarDescansoButton.Margin = new Thickness(20, 5);
            FinalizarDescansoButton.IsVisible = false;
            FinalizarDescansoButton.IsEnabled = false;
            FinalizarDescansoButton.BackgroundColor = new Color(1, 0, 0, 0.3137255012989044);
            FinalizarDescansoButton.TextColor = Color.Black;
            FinalizarDescansoButton.Padding = new Thickness(1);
            FinalizarDescansoButton.HeightRequest = 40;
            FinalizarDescansoButton.Clicked += FinalizarDescansoClicked;
            rootLayout.Children.Add(FinalizarDescansoButton);

            HorasMaletasDietasButton = new Button();
            HorasMaletasDietasButton.Text = "Horas Maletas y Dietas";
            HorasMaletasDietasButton.HorizontalOptions = LayoutOptions.Fill;
            HorasMaletasDietasButton.VerticalOptions = LayoutOptions.EndAndExpand;
            HorasMaletasDietasButton.Margin = new Thickness(20, 5);
            HorasMaletasDietasButton.IsVisible = false;
            HorasMaletasDietasButton.IsEnabled = false;
            HorasMaletasDietasButton.BackgroundColor = new Color(1, 0, 0, 0.3137255012989044);
            HorasMaletasDietasButton.TextColor = Color.Black;
            HorasMaletasDietasButton.Padding = new Thickness(1);
            HorasMaletasDietasButton.HeightRequest = 40;
            HorasMaletasDietasButton.Clicked += HorasMaletasDietasClicked;
            rootLayout.Children.Add(HorasMaletasDietasButton);

            Content = rootLayout;
        }
    }
}
