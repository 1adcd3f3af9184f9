/*
 * Builds the stop screen in code: a header with a back tap and a connection icon, then pickup,
 * time, booking and remarks rows, two breakdown lists, a notes entry and a button row. Fields keep
 * the controls that the page's code fills or toggles.
 */
using DevExpress.XamarinForms.CollectionView;
using Plugin.Geolocator;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using XamarinApp.Pages.Controls;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewStoppagePage : ContentPage
    {
        private Label navTitle;
        private Image conexionIcon;
        private StackLayout content;
        private ExpandParagraphControl DescripcionPuntoRecogidaLabel;
        private Label FechaHoraRecogidaLabel;
        private Image vueloImage;
        private Label FechaHoraVueloLabel;
        private StackLayout ReservaLayout;
        private Label ReservaLabel;
        private Label NumeroVueloLabel;
        private StackLayout ObservacionesLayout;
        private Label ObservacionesLabel;
        /// <summary>
        /// Both breakdown lists start hidden and differ only in their cell template.
        /// </summary>
        private ListView desgloseListView;
        private ListView disabledDesgloseListView;
        private Entry notasEntry;
        private StackLayout buttonsLayout;
        /// <summary>
        /// Starts hidden and disabled, like the photo and sign buttons, so the map button is the
        /// only one of the four shown at first.
        /// </summary>
        private Button FinalizarParadaButton;
        private ImageButton PhotoButton;
        private ImageButton SignButton;
        /// <summary>
        /// The pickup row's location icon is wired to the same OpenMapButton_Clicked handler, so
        /// both open the same action.
        /// </summary>
        private ImageButton OpenMapButton;

        /// <summary>
        /// Each cell gets its own StoppageCellTemplate whose root is this page, so the cell's
        /// counter and action buttons raise this page's handlers.
        /// </summary>
        private object CreateDesgloseCell() => new StoppageCellTemplate { root = this }.LoadDataTemplate();

        /// <summary>
        /// Unlike CreateDesgloseCell, this builds each cell from the content of the DataTemplate
        /// that the page's LoadDataTemplate returns, not from a StoppageCellTemplate.
        /// </summary>
        private object CreateDisabledDesgloseCell() => LoadDataTemplate().CreateContent();

        /// <summary>
        /// The padding applies only on iOS: 45 units at the top and 20 at the bottom. Other
        /// platforms keep the OnPlatform default.
        /// </summary>
        private void InitializeComponent()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            var padding = new OnPlatform<Thickness> { iOS = new Thickness(0, 45, 0, 20) };
            this.SetValue(Page.PaddingProperty, (Thickness)padding);

            var backgroundColor = Color.FromRgb(235, 226, 226);

            var root = new StackLayout { BackgroundColor = backgroundColor };

            var header = new StackLayout
            {
                BackgroundColor = Color.DodgerBlue,
                Padding = new Thickness(20, 5),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Margin = new Thickness(-10, 0, -10, 0)
            };

            var backImage = new Image
            {
                Source = "back.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += Return_Tapped;
            tapGestureRecognizer.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
            backImage.GestureRecognizers.Add(tapGestureRecognizer);
            header.Children.Add(backImage);

            navTitle = new Label
            {
                StyleId = "navTitle",
                Text = "Parada",
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            header.Children.Add(navTitle);

            conexionIcon = new Image
            {
                StyleId = "conexionIcon",
                Source = "connected.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            header.Children.Add(conexionIcon);

            root.Children.Add(header);

            var body = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = backgroundColor,
                Padding = new Thickness(10),
                Spacing = 0
            };

            content = new StackLayout
            {
                StyleId = "content",
                Orientation = StackOrientation.Vertical
            };

            var pickupPointLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 10, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            var locationImage = new Image
            {
                Source = "location.png",
                HeightRequest = 30
            };
            var locationTapGestureRecognizer = new TapGestureRecognizer();
            locationTapGestureRecognizer.Tapped += OpenMapButton_Clicked;
            locationTapGestureRecognizer.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
            locationImage.GestureRecognizers.Add(locationTapGestureRecognizer);
            pickupPointLayout.Children.Add(locationImage);

            DescripcionPuntoRecogidaLabel = new ExpandParagraphControl { StyleId = "DescripcionPuntoRecogidaLabel" };
            DescripcionPuntoRecogidaLabel.SetValue(ExpandParagraphControl.TextProperty, "Punto Recogida");
            DescripcionPuntoRecogidaLabel.TextFontSize = 20;
            DescripcionPuntoRecogidaLabel.TextFontAttributes = FontAttributes.Bold;
            DescripcionPuntoRecogidaLabel.TextColor = Color.Gray;
            DescripcionPuntoRecogidaLabel.SetValue(ExpandParagraphControl.DefaultVisibleLinesProperty, 1);
            pickupPointLayout.Children.Add(DescripcionPuntoRecogidaLabel);
            content.Children.Add(pickupPointLayout);

            var timesLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 10, 0)
            };
            timesLayout.Children.Add(new Image
            {
                Source = "clock.png",
                HeightRequest = 30
            });
            FechaHoraRecogidaLabel = new Label
            {
                StyleId = "FechaHoraRecogidaLabel",
                Text = "09:30",
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };
            timesLayout.Children.Add(FechaHoraRecogidaLabel);
            vueloImage = new Image
            {
                StyleId = "vueloImage",
                Source = "vuelo_salida.png",
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            timesLayout.Children.Add(vueloImage);
            FechaHoraVueloLabel = new Label
            {
                StyleId = "FechaHoraVueloLabel",
                Text = "10:00",
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };
            timesLayout.Children.Add(FechaHoraVueloLabel);
            content.Children.Add(timesLayout);

            ReservaLayout = new StackLayout
            {
                StyleId = "ReservaLayout",
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 10, 0)
            };
            ReservaLayout.Children.Add(new Image
            {
                Source = "reserva.png",
                HeightRequest = 30,
                Margin = new Thickness(5, 0, 0, 0)
            });
            ReservaLabel = new Label
            {
                StyleId = "ReservaLabel",
                Text = "0987654321",
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Gray
            };
            ReservaLayout.Children.Add(ReservaLabel);
            ReservaLayout.Children.Add(new Image
            {
                Source = "avion.png",
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            });
            NumeroVueloLabel = new Label
            {
                StyleId = "NumeroVueloLabel",
                Text = "FR1324",
                FontSize = 30,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 0, 75, 0),
                TextColor = Color.Gray
            };
            ReservaLayout.Children.Add(NumeroVueloLabel);
            content.Children.Add(ReservaLayout);

            var remarksScrollView = new ScrollView { HeightRequest = 200 };
            ObservacionesLayout = new StackLayout
            {
                StyleId = "ObservacionesLayout",
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(10, 0, 10, 0)
            };
            ObservacionesLabel = new Label
            {
                StyleId = "ObservacionesLabel",
                Text = "Observaciones : ",
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                TextColor = Color.Gray
            };
            ObservacionesLayout.Children.Add(ObservacionesLabel);
            var remarksParagraph = new ExpandParagraphControl();
            remarksParagraph.TextFontSize = 15;
            remarksParagraph.Margin = new Thickness(15, 0, 0, 0);
            remarksParagraph.TextColor = Color.Gray;
            remarksParagraph.SetValue(ExpandParagraphControl.DefaultVisibleLinesProperty, 1);
            ObservacionesLayout.Children.Add(remarksParagraph);
            remarksScrollView.Content = ObservacionesLayout;
            content.Children.Add(remarksScrollView);

            desgloseListView = new ListView
            {
                StyleId = "desgloseListView",
                BackgroundColor = backgroundColor,
                IsVisible = false,
                SeparatorVisibility = SeparatorVisibility.None,
                SelectionMode = ListViewSelectionMode.None,
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(CreateDesgloseCell)
            };
            content.Children.Add(desgloseListView);

            disabledDesgloseListView = new ListView
            {
                StyleId = "disabledDesgloseListView",
                BackgroundColor = backgroundColor,
                IsVisible = false,
                SeparatorVisibility = SeparatorVisibility.None,
                SelectionMode = ListViewSelectionMode.None,
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(CreateDisabledDesgloseCell)
            };
            content.Children.Add(disabledDesgloseListView);

            notasEntry = new Entry
            {
                StyleId = "notasEntry",
                Placeholder = "Notas del conductor",
                Keyboard = Keyboard.Text,
                VerticalOptions = LayoutOptions.Start,
                TextColor = Color.Gray,
                PlaceholderColor = Color.Gray
            };
            content.Children.Add(notasEntry);

            buttonsLayout = new StackLayout
            {
                StyleId = "buttonsLayout",
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            FinalizarParadaButton = new Button
            {
                StyleId = "FinalizarParadaButton",
                Text = "Finalizar Parada",
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                BackgroundColor = Color.Black,
                Padding = new Thickness(10),
                Margin = new Thickness(10, 0),
                IsEnabled = false,
                IsVisible = false
            };
            FinalizarParadaButton.Clicked += FinalizarParada_Clicked;
            buttonsLayout.Children.Add(FinalizarParadaButton);

            PhotoButton = new ImageButton
            {
                StyleId = "PhotoButton",
                Source = "camera.png",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 50,
                Padding = new Thickness(10, 0),
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.Transparent,
                IsVisible = false,
                IsEnabled = false
            };
            PhotoButton.Clicked += PhotoButton_Clicked;
            buttonsLayout.Children.Add(PhotoButton);

            SignButton = new ImageButton
            {
                StyleId = "SignButton",
                Source = "pen.png",
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = 50,
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.Transparent,
                IsVisible = false,
                IsEnabled = false
            };
            SignButton.Clicked += SignButton_Clicked;
            buttonsLayout.Children.Add(SignButton);

            OpenMapButton = new ImageButton
            {
                StyleId = "OpenMapButton",
                Source = "location.png",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 50,
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.Transparent
            };
            OpenMapButton.Clicked += OpenMapButton_Clicked;
            buttonsLayout.Children.Add(OpenMapButton);

            content.Children.Add(buttonsLayout);
            body.Children.Add(content);
            root.Children.Add(body);

            Content = new ContentView { Content = root };
        }
    }
}
