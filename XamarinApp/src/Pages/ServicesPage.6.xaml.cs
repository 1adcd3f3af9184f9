/*
 * Builds in code the visual layout for one row of the services list, as a white card with a
 * translucent strip on its left. The static DataTemplate wraps CreateServiceItemView as a factory,
 * so each row the list realizes gets its own new view tree. Each label and icon visibility is
 * bound by property path to whatever BindingContext the row receives, because no binding source is
 * set anywhere. CreateIcon and CreateBoundLabel give every icon and label the same base look.
 * AddExtra joins an extra-equipment icon and its count under one shared visibility path.
 */
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using XamarinApp.Helpers;
using XamarinApp.Models;
using XamarinApp.Services;

namespace XamarinApp.Pages
{
    public partial class ServicesPage : ContentPage
    {
        /// <summary>
        /// Static, so the template is built once and shared by every page instance. DataTemplate
        /// calls the factory delegate again for each item, which keeps views from being shared
        /// between rows, since a view can have only one parent.
        /// </summary>
        private static readonly DataTemplate ServiceItemTemplate = new DataTemplate(CreateServiceItemView);

        public ServicesPage()
        {
            // Loads the page's XAML; elements declared there are only available after this call.
            InitializeComponent();
        }

        /// <summary>
        /// Builds a new card on every call, in a fixed order: header, pickup, client, passengers
        /// and extras, notes, then estimated start. The order of the Children.Add calls is the
        /// top-to-bottom and left-to-right order on screen.
        /// </summary>
        private static View CreateServiceItemView()
        {
            var root = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 8),
                BackgroundColor = Color.White
            };
            // Vertical strip 15 wide in black at about 31% opacity, shown to the left of the
            // content column.
            root.Children.Add(new BoxView
            {
                BackgroundColor = new Color(0, 0, 0, 0.3137255012989044),
                WidthRequest = 15
            });

            // WidthRequest is only a size request, so the layout may still give the column a
            // different width. Spacing 0 leaves the gaps between sections to each section's own
            // margins.
            var content = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                WidthRequest = 500,
                Spacing = 0
            };

            // Vehicle, date, part and service code
            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(5, 5)
            };
            header.Children.Add(CreateIcon("bus.png"));
            // MaxLines 1 keeps header texts on one line, so long values are cut instead of making
            // the header taller.
            var vehicleLabel = CreateBoundLabel("InfoVehiculo", NamedSize.Small);
            vehicleLabel.MaxLines = 1;
            vehicleLabel.VerticalOptions = LayoutOptions.Center;
            header.Children.Add(vehicleLabel);
            header.Children.Add(CreateIcon("calendar.png"));
            var dateLabel = CreateBoundLabel("FechaMostrar", NamedSize.Medium);
            dateLabel.MaxLines = 1;
            dateLabel.VerticalOptions = LayoutOptions.Center;
            header.Children.Add(dateLabel);

            // EndAndExpand takes the remaining header width and places the part and service code
            // at the right end.
            var codes = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            var partLabel = CreateBoundLabel("Parte", NamedSize.Small);
            partLabel.VerticalOptions = LayoutOptions.Center;
            // Overrides the gray that CreateBoundLabel sets, so only the part label in the header
            // is black.
            partLabel.TextColor = Color.Black;
            partLabel.MaxLines = 1;
            codes.Children.Add(partLabel);
            var serviceCodeLabel = CreateBoundLabel("CodServicioMostrar", NamedSize.Default);
            serviceCodeLabel.FontAttributes = FontAttributes.Bold;
            serviceCodeLabel.MaxLines = 1;
            codes.Children.Add(serviceCodeLabel);
            header.Children.Add(codes);
            content.Children.Add(header);

            // Time, pickup place and zone
            var pickup = new StackLayout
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
            // The top margins of 10 on the icon and 7 on the time label move both down from the
            // row's top, with both set to Start alignment rather than centered.
            var clockIcon = CreateIcon("clock.png");
            clockIcon.Margin = new Thickness(0, 10, 0, 0);
            clockIcon.VerticalOptions = LayoutOptions.Start;
            time.Children.Add(clockIcon);
            var timeLabel = CreateBoundLabel("HoraMostrar", NamedSize.Default);
            timeLabel.FontAttributes = FontAttributes.Bold;
            timeLabel.Margin = new Thickness(0, 7, 0, 0);
            timeLabel.MaxLines = 1;
            time.Children.Add(timeLabel);
            pickup.Children.Add(time);

            var place = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 3, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            place.Children.Add(CreateIcon("location.png"));
            var placeLabel = CreateBoundLabel("LugarPresentacionMostrar", NamedSize.Large);
            placeLabel.FontAttributes = FontAttributes.Bold;
            // TextTransform changes only how the text looks; the bound value stays unchanged.
            placeLabel.TextTransform = TextTransform.Uppercase;
            placeLabel.MaxLines = 1;
            place.Children.Add(placeLabel);
            // Pushed to the right end of the place row and aligned to the bottom, with a 10 right
            // margin from the card edge.
            var zoneLabel = CreateBoundLabel("CodZonaFisica", NamedSize.Default);
            zoneLabel.VerticalOptions = LayoutOptions.End;
            zoneLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            zoneLabel.Margin = new Thickness(0, 0, 10, 2);
            zoneLabel.FontAttributes = FontAttributes.Italic;
            zoneLabel.VerticalTextAlignment = TextAlignment.End;
            zoneLabel.HorizontalTextAlignment = TextAlignment.End;
            zoneLabel.MaxLines = 1;
            place.Children.Add(zoneLabel);
            pickup.Children.Add(place);
            content.Children.Add(pickup);

            // Client and tour operator
            var client = new StackLayout { Orientation = StackOrientation.Horizontal };
            var clientLabel = CreateBoundLabel("NomClienteMostrar", NamedSize.Default);
            clientLabel.Margin = new Thickness(0, 0, 10, 0);
            client.Children.Add(clientLabel);
            var operatorLabel = CreateBoundLabel("NomTTOOMostrar", NamedSize.Default);
            operatorLabel.Margin = new Thickness(0, 0, 10, 0);
            client.Children.Add(operatorLabel);
            content.Children.Add(client);

            // Passengers and extras
            var passengersAndExtras = new StackLayout { Orientation = StackOrientation.Horizontal };
            var passengers = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 10),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            passengers.Children.Add(CreateIcon("adultos.png"));
            // Passenger counts have no visibility binding, so they show even when a count is zero.
            passengers.Children.Add(CreateBoundLabel("Adultos", NamedSize.Large));
            passengers.Children.Add(CreateIcon("ninos.png"));
            passengers.Children.Add(CreateBoundLabel("Ninos", NamedSize.Large));
            passengers.Children.Add(CreateIcon("bebe.png"));
            passengers.Children.Add(CreateBoundLabel("Bebes", NamedSize.Large));
            passengersAndExtras.Children.Add(passengers);

            var extras = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 10),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Each extra hides both its icon and its count through its own path. A StackLayout
            // gives hidden children no space, so the visible extras close up.
            AddExtra(extras, "bici.png", "Bicicletas", "BicicletasMostrar");
            AddExtra(extras, "golf.png", "Golf", "GolfMostrar");
            AddExtra(extras, "silla_ruedas.png", "SillasRuedas", "SillasRuedasMostrar");
            AddExtra(extras, "silla_bebe.png", "SillasBebes", "SillasBebesMostrar");
            AddExtra(extras, "silla_ninos.png", "SillaNinos", "SillaNinosMostrar");
            AddExtra(extras, "elevador.png", "Elevador", "ElevadorMostrar");
            // Unlike the other extras, this marker has only an icon and no count label.
            var disabledIcon = CreateIcon("minusvalido.png");
            disabledIcon.SetBinding(VisualElement.IsVisibleProperty, "Minusvalido");
            extras.Children.Add(disabledIcon);
            passengersAndExtras.Children.Add(extras);
            content.Children.Add(passengersAndExtras);

            // Notes
            var notes = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 10),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Hides the whole notes row, icon and text, when the path is false. IsVisible is a
            // bool property, so the path must yield a bool.
            notes.SetBinding(VisualElement.IsVisibleProperty, "ObservacionesMostrar");
            notes.Children.Add(CreateIcon("info.png"));
            notes.Children.Add(CreateBoundLabel("Observaciones", NamedSize.Default));
            content.Children.Add(notes);

            // Estimated start time and garage
            var estimatedStart = new StackLayout { Orientation = StackOrientation.Horizontal };
            // The garage icon, estimated time and garage name appear or disappear together.
            estimatedStart.SetBinding(VisualElement.IsVisibleProperty, "VerHoraInicioEstimada");
            estimatedStart.Children.Add(CreateIcon("garaje.png"));
            estimatedStart.Children.Add(CreateBoundLabel("HoraInicioEstimadaMostrar", NamedSize.Small));
            estimatedStart.Children.Add(CreateBoundLabel("Garaje", NamedSize.Small));
            content.Children.Add(estimatedStart);

            root.Children.Add(content);
            return root;
        }

        /// <summary>
        /// Binds the icon and the label to the same visibility path, so an extra never shows a
        /// count without its icon or the reverse. The value path is bound only as text.
        /// </summary>
        private static void AddExtra(StackLayout container, string icon, string valuePath, string visiblePath)
        {
            var image = CreateIcon(icon);
            image.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            container.Children.Add(image);
            var label = CreateBoundLabel(valuePath, NamedSize.Large);
            label.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            container.Children.Add(label);
        }

        private static Image CreateIcon(string source)
        {
            // A string assigned to Source is converted to a file image source. Only the width is
            // fixed at 20, so the height follows the image's aspect ratio.
            return new Image { Source = source, WidthRequest = 20 };
        }

        /// <summary>
        /// Every bound label starts gray. Callers change color, font attributes and alignment
        /// afterwards. Device.GetNamedSize turns the named size into the platform's font size for a
        /// Label.
        /// </summary>
        private static Label CreateBoundLabel(string path, NamedSize size)
        {
            var label = new Label
            {
                TextColor = Color.Gray,
                FontSize = Device.GetNamedSize(size, typeof(Label))
            };
            // The binding has no source, so it reads the path from the row's BindingContext. A
            // path the item lacks leaves the text empty and does not throw.
            label.SetBinding(Label.TextProperty, path);
            return label;
        }
    }
}
