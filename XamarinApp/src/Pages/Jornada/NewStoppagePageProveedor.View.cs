/*
 * Builds the stop page's view tree in code: a blue header with back, title and connection icons,
 * then a body of pickup, time, booking and remarks rows, two hidden breakdown lists, a notes entry
 * and a button row, with tap and click handlers wired as controls are made.
 */
using DevExpress.XamarinForms.CollectionView;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Plugin.Media;
using Plugin.Permissions.Abstractions;
using Plugin.SimpleAudioPlayer;
using Refit;
using Xamarin.CommunityToolkit;
using XamarinApp.Pages.Controls;
using XamarinApp.Pages.Jornada;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Timers;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewStoppagePageProveedor : ContentPage
    {
        /// <summary>
        /// Starts as "Parada" and sits centred between the back icon and the connection icon.
        /// </summary>
        private Label navTitle;
        private Image conexionIcon;
        private StackLayout content;
        private ExpandParagraphControl DescripcionPuntoRecogidaLabel;
        private Label FechaHoraRecogidaLabel;
        private Image vueloImage;
        private Label FechaHoraVueloLabel;
        /// <summary>
        /// Holds the booking icon, ReservaLabel, plane icon and NumeroVueloLabel, so hiding this
        /// layout hides the whole row.
        /// </summary>
        private StackLayout ReservaLayout;
        private Label ReservaLabel;
        private Label NumeroVueloLabel;
        /// <summary>
        /// Wrapped in a ScrollView fixed at 200 high, so long remarks scroll inside it instead of
        /// pushing the lists down.
        /// </summary>
        private StackLayout ObservacionesLayout;
        private Label ObservacionesLabel;
        /// <summary>
        /// Starts hidden; its cells come from LoadDesgloseItemTemplate and carry the minus and plus
        /// count buttons.
        /// </summary>
        private ListView desgloseListView;
        /// <summary>
        /// Starts hidden; its cells come from StopCellTemplate, which shows the counts without
        /// buttons.
        /// </summary>
        private ListView disabledDesgloseListView;
        private Entry notasEntry;
        private StackLayout buttonsLayout;
        /// <summary>
        /// Starts both disabled and hidden, so making it usable needs IsEnabled and IsVisible set.
        /// </summary>
        private Button FinalizarParadaButton;
        private ImageButton PhotoButton;
        private ImageButton SignButton;
        private ImageButton OpenMapButton;

        /// <summary>
        /// Assigns the named fields, so it has to run before anything reads them; the finish, photo
        /// and sign buttons and both lists start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            var pageBackground = Color.FromHex("#EBE2E2");

            NavigationPage.SetHasNavigationBar(this, false);
            if (Device.RuntimePlatform == Device.iOS)
            {
                Padding = new Thickness(0, 45, 0, 20);
            }

            // Header
            var backImage = new Image
            {
                Source = "back.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var backTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backTap.Tapped += Back_Tapped;
            backImage.GestureRecognizers.Add(backTap);

            navTitle = new Label
            {
                StyleId = "navTitle",
                Text = "Parada",
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            conexionIcon = new Image
            {
                StyleId = "conexionIcon",
                Source = "connected.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };

            var header = new StackLayout
            {
                BackgroundColor = Color.DodgerBlue,
                Padding = new Thickness(20, 5),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Margin = new Thickness(-10, 0, -10, 0)
            };
            header.Children.Add(backImage);
            header.Children.Add(navTitle);
            header.Children.Add(conexionIcon);

            // Pickup point
            var locationImage = new Image
            {
                Source = "location.png",
                HeightRequest = 30
            };
            var locationTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            locationTap.Tapped += Location_Tapped;
            locationImage.GestureRecognizers.Add(locationTap);

            DescripcionPuntoRecogidaLabel = new ExpandParagraphControl { StyleId = "DescripcionPuntoRecogidaLabel" };
            DescripcionPuntoRecogidaLabel.SetValue(ExpandParagraphControl.TextProperty, "Punto Recogida");
            DescripcionPuntoRecogidaLabel.TextFontSize = 20;
            DescripcionPuntoRecogidaLabel.TextFontAttributes = FontAttributes.Bold;
            DescripcionPuntoRecogidaLabel.TextColor = Color.Gray;
            DescripcionPuntoRecogidaLabel.SetValue(ExpandParagraphControl.DefaultVisibleLinesProperty, 1);

            var locationLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 10, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            locationLayout.Children.Add(locationImage);
            locationLayout.Children.Add(DescripcionPuntoRecogidaLabel);

            // Times
            var clockImage = new Image
            {
                Source = "clock.png",
                HeightRequest = 30
            };

            FechaHoraRecogidaLabel = new Label
            {
                StyleId = "FechaHoraRecogidaLabel",
                Text = "09:30",
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };

            vueloImage = new Image
            {
                StyleId = "vueloImage",
                Source = "vuelo_salida.png",
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };

            FechaHoraVueloLabel = new Label
            {
                StyleId = "FechaHoraVueloLabel",
                Text = "10:00",
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };

            var timesLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 10, 0)
            };
            timesLayout.Children.Add(clockImage);
            timesLayout.Children.Add(FechaHoraRecogidaLabel);
            timesLayout.Children.Add(vueloImage);
            timesLayout.Children.Add(FechaHoraVueloLabel);

            // Booking and flight
            var reservaImage = new Image
            {
                Source = "reserva.png",
                HeightRequest = 30,
                Margin = new Thickness(5, 0, 0, 0)
            };

            ReservaLabel = new Label
            {
                StyleId = "ReservaLabel",
                Text = "0987654321",
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };

            var avionImage = new Image
            {
                Source = "avion.png",
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };

            NumeroVueloLabel = new Label
            {
                StyleId = "NumeroVueloLabel",
                Text = "FR1234",
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 0, 74, 0),
                TextColor = Color.Gray
            };

            ReservaLayout = new StackLayout
            {
                StyleId = "ReservaLayout",
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 10, 0)
            };
            ReservaLayout.Children.Add(reservaImage);
            ReservaLayout.Children.Add(ReservaLabel);
            ReservaLayout.Children.Add(avionImage);
            ReservaLayout.Children.Add(NumeroVueloLabel);

            // Remarks
            ObservacionesLabel = new Label
            {
                StyleId = "ObservacionesLabel",
                Text = "Observaciones : ",
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                TextColor = Color.Gray
            };

            var observacionesText = new ExpandParagraphControl
            {
                TextFontSize = 15,
                Margin = new Thickness(15, 0, 0, 0),
                TextColor = Color.Gray
            };
            observacionesText.SetValue(ExpandParagraphControl.DefaultVisibleLinesProperty, 1);

            ObservacionesLayout = new StackLayout
            {
                StyleId = "ObservacionesLayout",
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(10, 0, 10, 0)
            };
            ObservacionesLayout.Children.Add(ObservacionesLabel);
            ObservacionesLayout.Children.Add(observacionesText);

            var observacionesScroll = new ScrollView
            {
                HeightRequest = 200,
                Content = ObservacionesLayout
            };

            // Breakdown lists
            desgloseListView = new ListView
            {
                StyleId = "desgloseListView",
                BackgroundColor = pageBackground,
                IsVisible = false,
                SeparatorVisibility = SeparatorVisibility.None,
                SelectionMode = ListViewSelectionMode.None,
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(LoadDesgloseItemTemplate)
            };

            disabledDesgloseListView = new ListView
            {
                StyleId = "disabledDesgloseListView",
                BackgroundColor = pageBackground,
                IsVisible = false,
                SeparatorVisibility = SeparatorVisibility.None,
                SelectionMode = ListViewSelectionMode.None,
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(LoadDisabledDesgloseItemTemplate)
            };

            // Driver notes
            notasEntry = new Entry
            {
                StyleId = "notasEntry",
                Placeholder = "Notas del conductor",
                Keyboard = Keyboard.Text,
                VerticalOptions = LayoutOptions.Start,
                TextColor = Color.Gray,
                PlaceholderColor = Color.Gray
            };

            // Buttons
            FinalizarParadaButton = new Button
            {
                StyleId = "FinalizarParadaButton",
                Text = "Finalizar Parada",
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                BackgroundColor = Color.Black,
                Padding = new Thickness(10),
                Margin = new Thickness(10, 0)
            };
            FinalizarParadaButton.Clicked += FinalizarParadaButton_Clicked;
            FinalizarParadaButton.IsEnabled = false;
            FinalizarParadaButton.IsVisible = false;

            PhotoButton = new ImageButton
            {
                StyleId = "PhotoButton",
                Source = "camera.png",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 50,
                Padding = new Thickness(10, 0),
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.Transparent
            };
            PhotoButton.Clicked += PhotoButton_Clicked;
            PhotoButton.IsVisible = false;
            PhotoButton.IsEnabled = false;

            SignButton = new ImageButton
            {
                StyleId = "SignButton",
                Source = "pen.png",
                HorizontalOptions = LayoutOptions.End
            };
            SignButton.Clicked += SignButton_Clicked;
            SignButton.WidthRequest = 50;
            SignButton.Margin = new Thickness(10, 0);
            SignButton.BackgroundColor = Color.Transparent;
            SignButton.IsVisible = false;
            SignButton.IsEnabled = false;

            OpenMapButton = new ImageButton
            {
                StyleId = "OpenMapButton",
                Source = "location.png",
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            OpenMapButton.Clicked += OpenMapButton_Clicked;
            OpenMapButton.WidthRequest = 50;
            OpenMapButton.Margin = new Thickness(10, 0);
            OpenMapButton.BackgroundColor = Color.Transparent;

            buttonsLayout = new StackLayout
            {
                StyleId = "buttonsLayout",
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            buttonsLayout.Children.Add(FinalizarParadaButton);
            buttonsLayout.Children.Add(PhotoButton);
            buttonsLayout.Children.Add(SignButton);
            buttonsLayout.Children.Add(OpenMapButton);

            // Content
            content = new StackLayout
            {
                StyleId = "content",
                Orientation = StackOrientation.Vertical
            };
            content.Children.Add(locationLayout);
            content.Children.Add(timesLayout);
            content.Children.Add(ReservaLayout);
            content.Children.Add(observacionesScroll);
            content.Children.Add(desgloseListView);
            content.Children.Add(disabledDesgloseListView);
            content.Children.Add(notasEntry);
            content.Children.Add(buttonsLayout);

            var bodyLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = pageBackground,
                Padding = new Thickness(10),
                Spacing = 0
            };
            bodyLayout.Children.Add(content);

            var rootLayout = new StackLayout
            {
                BackgroundColor = pageBackground
            };
            rootLayout.Children.Add(header);
            rootLayout.Children.Add(bodyLayout);

            Content = new ContentView { Content = rootLayout };
        }
    }
}
