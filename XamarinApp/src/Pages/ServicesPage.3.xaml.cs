/*
 * Shows a driver the services assigned to them. The page loads the user's services into a list
 * view, and a card builder puts together, in code, one visual item per service. Each card is a
 * horizontal layout: a coloured side bar, then a column of rows for vehicle and date, time and
 * pickup place, client and operator, passengers and extras, notes, and the estimated garage
 * departure. Every text and visibility value is a binding path, so a card shows nothing until it
 * gets a BindingContext that holds those properties. Helper methods build the icons, gray labels
 * and extra pairs that the rows share.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Services;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesPage : ContentPage
    {
        /// <summary>
        /// The services are fetched once, while the page is being built, through a new
        /// ServiceProvider for the given user.
        /// </summary>
        public ServicesPage(Usuario user)
        {
            // This must run first because it builds the XAML tree and assigns named fields such as
            // lvService, which are still null before it.
            InitializeComponent();
            lvService.ItemsSource = new ServiceProvider().ListServices(user);
        }

        /// <summary>
        /// Builds the view for one service card. Each call returns a new layout tree, and all data
        /// reaches it only through bindings resolved against the card's BindingContext.
        /// </summary>
        private static View CreateServiceItem()
        {
            var card = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 8),
                BackgroundColor = Color.White
            };
            // A fixed 15-unit light green strip down the card's left edge, added before the
            // content column so it sits to the left.
            card.Children.Add(new BoxView { BackgroundColor = Color.FromRgb(155, 205, 155), WidthRequest = 15 });

            // Fill stretches the column across the rest of the card. Zero spacing keeps the rows
            // touching, so only their own margins separate them.
            var content = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                WidthRequest = 500,
                Spacing = 0
            };

            // Vehicle, date and service code
            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(5, 5),
                Spacing = 0
            };
            header.Children.Add(Icon("bus.png"));
            header.Children.Add(GrayLabel("InfoVehiculo", NamedSize.Default));
            header.Children.Add(Icon("calendar.png"));
            header.Children.Add(GrayLabel("FechaMostrar", NamedSize.Medium));

            // EndAndExpand takes the header's leftover width and pushes the part label and service
            // code to its right end.
            var code = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            var part = GrayLabel("Parte", NamedSize.Default);
            part.VerticalOptions = LayoutOptions.Center;
            // Replaces the helper's gray with black so the part value stands out from the other
            // header text.
            part.TextColor = Color.Black;
            code.Children.Add(part);
            var serviceCode = GrayLabel("CodServicioMostrar", NamedSize.Large);
            serviceCode.FontAttributes = FontAttributes.Bold;
            code.Children.Add(serviceCode);
            header.Children.Add(code);
            content.Children.Add(header);

            // Time and pickup location
            var schedule = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 3, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill
            };

            var time = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };
            var clock = Icon("clock.png");
            // The clock is pushed down 10 units and the hour text 7. Both sit a little below the
            // row's top, with the icon 3 units lower than the text.
            clock.Margin = new Thickness(0, 10, 0, 0);
            clock.VerticalOptions = LayoutOptions.Start;
            time.Children.Add(clock);
            var hour = GrayLabel("HoraMostrar", NamedSize.Default);
            hour.FontAttributes = FontAttributes.Bold;
            hour.Margin = new Thickness(0, 7, 0, 0);
            // A single line keeps a long time value from growing the row's height.
            hour.MaxLines = 1;
            time.Children.Add(hour);
            schedule.Children.Add(time);

            var location = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 3, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            location.Children.Add(Icon("location.png"));
            var place = GrayLabel("LugarPresentacionMostrar", NamedSize.Large);
            place.FontAttributes = FontAttributes.Bold;
            // The pickup place is shown in upper case whatever case the bound value has, and cut
            // to one line.
            place.TextTransform = TextTransform.Uppercase;
            place.MaxLines = 1;
            location.Children.Add(place);
            var zone = GrayLabel("CodZonaFisica", NamedSize.Small);
            zone.VerticalOptions = LayoutOptions.End;
            // The zone takes the location row's remaining width and sits at its bottom right
            // corner, 10 units from the right and 2 from the bottom, under the larger place text.
            zone.HorizontalOptions = LayoutOptions.EndAndExpand;
            zone.Margin = new Thickness(0, 0, 10, 2);
            zone.FontAttributes = FontAttributes.Italic;
            zone.VerticalTextAlignment = TextAlignment.End;
            zone.HorizontalTextAlignment = TextAlignment.End;
            location.Children.Add(zone);
            schedule.Children.Add(location);
            content.Children.Add(schedule);

            // Client and tour operator
            var customers = new StackLayout { Orientation = StackOrientation.Horizontal };
            var client = GrayLabel("NomClienteMostrar", NamedSize.Default);
            client.Margin = new Thickness(0, 0, 10, 0);
            customers.Children.Add(client);
            var operatorName = GrayLabel("NomTTOOMostrar", NamedSize.Default);
            operatorName.Margin = new Thickness(0, 0, 10, 0);
            customers.Children.Add(operatorName);
            content.Children.Add(customers);

            // Passengers and extras
            var load = new StackLayout { Orientation = StackOrientation.Horizontal };

            var passengers = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 10),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            passengers.Children.Add(Icon("adultos.png"));
            passengers.Children.Add(GrayLabel("Adultos", NamedSize.Large));
            passengers.Children.Add(Icon("ninos.png"));
            passengers.Children.Add(GrayLabel("Ninos", NamedSize.Large));
            passengers.Children.Add(Icon("bebe.png"));
            passengers.Children.Add(GrayLabel("Bebes", NamedSize.Large));
            load.Children.Add(passengers);

            var extras = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 10),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Each extra is an icon plus a count label that appear or disappear together through
            // its visibility flag. For example, if BicicletasMostrar is false, both the bike image
            // and the Bicicletas count are hidden, and the StackLayout gives them no space.
            AddExtra(extras, "bici.png", "Bicicletas", "BicicletasMostrar");
            AddExtra(extras, "golf.png", "Golf", "GolfMostrar");
            AddExtra(extras, "silla_ruedas.png", "SillasRuedas", "SillasRuedasMostrar");
            AddExtra(extras, "silla_bebe.png", "SillasBebes", "SillasBebesMostrar");
            AddExtra(extras, "silla_ninos.png", "SillaNinos", "SillaNinosMostrar");
            AddExtra(extras, "elevador.png", "Elevador", "ElevadorMostrar");
            // The disabled-passenger marker is an icon alone, shown by the Minusvalido flag with
            // no count beside it.
            var disabled = Icon("minusvalido.png");
            disabled.SetBinding(VisualElement.IsVisibleProperty, "Minusvalido");
            extras.Children.Add(disabled);
            load.Children.Add(extras);
            content.Children.Add(load);

            // Notes
            var notes = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 10),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The whole notes row, icon and text, is hidden when ObservacionesMostrar is false.
            notes.SetBinding(VisualElement.IsVisibleProperty, "ObservacionesMostrar");
            notes.Children.Add(Icon("info.png"));
            notes.Children.Add(GrayLabel("Observaciones", NamedSize.Default));
            content.Children.Add(notes);

            // Estimated garage departure
            var garage = new StackLayout { Orientation = StackOrientation.Horizontal };
            // The garage row appears only when VerHoraInicioEstimada is true. Its two small labels
            // show the estimated time first and the garage value after it.
            garage.SetBinding(VisualElement.IsVisibleProperty, "VerHoraInicioEstimada");
            garage.Children.Add(Icon("garaje.png"));
            garage.Children.Add(GrayLabel("HoraInicioEstimadaMostrar", NamedSize.Small));
            garage.Children.Add(GrayLabel("Garaje", NamedSize.Small));
            content.Children.Add(garage);

            card.Children.Add(content);
            return card;
        }

        /// <summary>
        /// Makes an icon from an image source name, fixed at 20 units wide. The height is not set,
        /// so layout decides it.
        /// </summary>
        private static Image Icon(string source)
        {
            return new Image { Source = source, WidthRequest = 20 };
        }

        /// <summary>
        /// Makes a gray label with Text bound to path. The font size is the platform's named size
        /// for Label, so the same NamedSize can give different sizes on different platforms.
        /// </summary>
        private static Label GrayLabel(string path, NamedSize size)
        {
            var label = new Label
            {
                TextColor = Color.Gray,
                FontSize = Device.GetNamedSize(size, typeof(Label))
            };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// Adds an icon and a large count label to row. Both have IsVisible bound to the same
        /// visiblePath, so they always show or hide as a pair, while the label's text comes from
        /// path.
        /// </summary>
        private static void AddExtra(StackLayout row, string icon, string path, string visiblePath)
        {
            var image = Icon(icon);
            image.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            row.Children.Add(image);

            var label = GrayLabel(path, NamedSize.Large);
            label.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            row.Children.Add(label);
        }
    }
}
