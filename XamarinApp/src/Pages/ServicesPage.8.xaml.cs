/*
 * Defines the transfer services page and builds, entirely in code, the card shown for one service.
 * The constructor makes the page its own binding context, loads the XAML-generated layout and then
 * starts a data update without awaiting it. CreateServiceTemplate returns a DataTemplate whose
 * factory assembles nested horizontal and vertical StackLayouts, section by section, into one
 * card. Three small helpers, Icon, BoundLabel and AddEquipment, create each icon and text element.
 * Every label text and every visibility switch is a binding path, resolved against the data item
 * that the template is given.
 */
using System.Linq;
using System.Timers;
using Refit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesPage : ContentPage
    {
        /// <summary>
        /// Setting the binding context before InitializeComponent means that bindings declared in
        /// XAML resolve against the page itself when they are created.
        /// </summary>
        public ServicesPage()
        {
            this.BindingContext = this;
            InitializeComponent();
            //Actualizar datos
            _ = SetParte();
        }

        /// <summary>
        /// The factory lambda runs once per card view that the hosting list creates, so no element
        /// is shared between cards. All paths are relative to each card's own BindingContext, which
        /// is the service item.
        /// </summary>
        private static DataTemplate CreateServiceTemplate()
        {
            return new DataTemplate(() =>
            {
                // The card is a horizontal row: a narrow tinted strip on the left, then the
                // vertical content column holding five or six sections.
                var card = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(10, 8),
                    BackgroundColor = Color.White
                };
                // Black at about 31 percent opacity, 15 units wide, drawn as the card's left
                // accent bar.
                card.Children.Add(new BoxView { BackgroundColor = new Color(0, 0, 0, 0.3137255), WidthRequest = 15 });

                // WidthRequest is only a size request; with Fill the column can still be laid out
                // narrower or wider than 500.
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
                header.Children.Add(Icon("bus.png"));
                var vehicle = BoundLabel("InfoVehiculo", NamedSize.Small);
                vehicle.MaxLines = 1;
                vehicle.VerticalOptions = LayoutOptions.Center;
                header.Children.Add(vehicle);
                header.Children.Add(Icon("calendar.png"));
                var date = BoundLabel("FechaMostrar", NamedSize.Medium);
                date.MaxLines = 1;
                date.VerticalOptions = LayoutOptions.Center;
                header.Children.Add(date);

                // EndAndExpand takes the remaining header space and pushes the part and service
                // code to the right edge, after the vehicle and date.
                var codes = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                var part = BoundLabel("Parte", NamedSize.Small);
                part.VerticalOptions = LayoutOptions.Center;
                part.TextColor = Color.Black;
                part.MaxLines = 1;
                codes.Children.Add(part);
                var serviceCode = BoundLabel("CodServicioMostrar", NamedSize.Default);
                serviceCode.FontAttributes = FontAttributes.Bold;
                // The service code is the only bold amber element in the header, which overrides
                // the gray set by BoundLabel.
                serviceCode.TextColor = Color.FromHex("#FFD36D");
                codes.Children.Add(serviceCode);
                header.Children.Add(codes);
                content.Children.Add(header);

                // Time, pickup place and zone
                var placeRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 3, 0, 0),
                    HorizontalOptions = LayoutOptions.Fill,
                    Spacing = 0
                };
                // Start keeps the time column at its natural width, leaving the rest of the row to
                // the location block.
                var timeRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Start
                };
                var clock = Icon("clock.png");
                // The 10-unit top margin on the clock and the 7-unit top margin on the time label
                // offset them vertically so the icon lines up with the text.
                clock.Margin = new Thickness(0, 10, 0, 0);
                clock.VerticalOptions = LayoutOptions.Start;
                timeRow.Children.Add(clock);
                var time = BoundLabel("HoraMostrar", NamedSize.Default);
                time.FontAttributes = FontAttributes.Bold;
                time.Margin = new Thickness(0, 7, 0, 0);
                time.MaxLines = 1;
                timeRow.Children.Add(time);
                placeRow.Children.Add(timeRow);

                // FillAndExpand lets this block take all space left after the time, so the zone
                // label below can be pushed to the far right.
                var locationRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 3, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                locationRow.Children.Add(Icon("location.png"));
                var place = BoundLabel("LugarPresentacionMostrar", NamedSize.Large);
                place.FontAttributes = FontAttributes.Bold;
                place.TextTransform = TextTransform.Uppercase;
                place.MaxLines = 1;
                locationRow.Children.Add(place);
                var zone = BoundLabel("CodZonaFisica", NamedSize.Default);
                zone.VerticalOptions = LayoutOptions.End;
                // EndAndExpand and End alignment place the zone at the bottom-right of the
                // location row, level with the baseline of the larger uppercase place name.
                zone.HorizontalOptions = LayoutOptions.EndAndExpand;
                zone.Margin = new Thickness(0, 0, 10, 2);
                zone.FontAttributes = FontAttributes.Italic;
                zone.VerticalTextAlignment = TextAlignment.End;
                zone.HorizontalTextAlignment = TextAlignment.End;
                zone.MaxLines = 1;
                locationRow.Children.Add(zone);
                placeRow.Children.Add(locationRow);
                content.Children.Add(placeRow);

                // Client and tour operator
                var clientRow = new StackLayout { Orientation = StackOrientation.Horizontal };
                var client = BoundLabel("NomClienteMostrar", NamedSize.Default);
                client.Margin = new Thickness(0, 0, 10, 0);
                clientRow.Children.Add(client);
                var operatorName = BoundLabel("NomTTOOMostrar", NamedSize.Default);
                operatorName.Margin = new Thickness(0, 0, 10, 0);
                clientRow.Children.Add(operatorName);
                content.Children.Add(clientRow);

                // Passengers and equipment
                var passengersRow = new StackLayout { Orientation = StackOrientation.Horizontal };
                var people = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(5, 10),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                people.Children.Add(Icon("adultos.png"));
                people.Children.Add(BoundLabel("Adultos", NamedSize.Large));
                people.Children.Add(Icon("ninos.png"));
                people.Children.Add(BoundLabel("Ninos", NamedSize.Large));
                people.Children.Add(Icon("bebe.png"));
                people.Children.Add(BoundLabel("Bebes", NamedSize.Large));
                passengersRow.Children.Add(people);

                var equipment = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(5, 10),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Each call adds an icon and its count, both hidden together by one boolean path,
                // so an item with no equipment of that kind shows nothing.
                AddEquipment(equipment, "bici.png", "Bicicletas", "BicicletasMostrar");
                AddEquipment(equipment, "golf.png", "Golf", "GolfMostrar");
                AddEquipment(equipment, "silla_ruedas.png", "SillasRuedas", "SillasRuedasMostrar");
                AddEquipment(equipment, "silla_bebe.png", "SillasBebes", "SillasBebesMostrar");
                AddEquipment(equipment, "silla_ninos.png", "SillaNinos", "SillaNinosMostrar");
                AddEquipment(equipment, "elevador.png", "Elevador", "ElevadorMostrar");
                // The disabled-access marker has only an icon and no count label, so its
                // visibility is bound directly instead of going through AddEquipment.
                var disabled = Icon("minusvalido.png");
                disabled.SetBinding(VisualElement.IsVisibleProperty, "Minusvalido");
                equipment.Children.Add(disabled);
                passengersRow.Children.Add(equipment);
                content.Children.Add(passengersRow);

                // Remarks
                var remarksRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(5, 10),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The whole remarks row, icon included, is hidden when the item's
                // ObservacionesMostrar flag is false, rather than showing an empty label.
                remarksRow.SetBinding(VisualElement.IsVisibleProperty, "ObservacionesMostrar");
                remarksRow.Children.Add(Icon("info.png"));
                remarksRow.Children.Add(BoundLabel("Observaciones", NamedSize.Default));
                content.Children.Add(remarksRow);

                // Estimated departure from the garage
                var garageRow = new StackLayout { Orientation = StackOrientation.Horizontal };
                // The garage row hides its icon, estimated time and garage name together when
                // VerHoraInicioEstimada is false.
                garageRow.SetBinding(VisualElement.IsVisibleProperty, "VerHoraInicioEstimada");
                garageRow.Children.Add(Icon("garaje.png"));
                garageRow.Children.Add(BoundLabel("HoraInicioEstimadaMostrar", NamedSize.Small));
                garageRow.Children.Add(BoundLabel("Garaje", NamedSize.Small));
                content.Children.Add(garageRow);

                card.Children.Add(content);
                return card;
            });
        }

        /// <summary>
        /// A plain string Source is converted implicitly to an ImageSource; for a name like
        /// "bus.png" it is loaded as a bundled image file. Only the width is requested, so the
        /// height follows the image's aspect ratio.
        /// </summary>
        private static Image Icon(string file)
        {
            return new Image { Source = file, WidthRequest = 20 };
        }

        /// <summary>
        /// Every text element starts gray at a platform-dependent named font size, and callers
        /// override color, weight or margins afterwards. The binding uses the default mode and no
        /// converter, so the bound value's string form is shown as it is.
        /// </summary>
        private static Label BoundLabel(string path, NamedSize size)
        {
            var label = new Label
            {
                TextColor = Color.Gray,
                FontSize = Device.GetNamedSize(size, typeof(Label))
            };
            // The path is resolved when a binding context is set on the card. A path with no
            // matching property leaves the text unset instead of throwing.
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// Binding the icon and the count to the same path keeps each pair consistent: both are
        /// visible or both are hidden.
        /// </summary>
        private static void AddEquipment(StackLayout container, string icon, string countPath, string visiblePath)
        {
            var image = Icon(icon);
            image.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            container.Children.Add(image);
            // Counts use the Large size, which matches the passenger numbers next to them in the
            // same row.
            var count = BoundLabel(countPath, NamedSize.Large);
            count.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            container.Children.Add(count);
        }
    }
}
