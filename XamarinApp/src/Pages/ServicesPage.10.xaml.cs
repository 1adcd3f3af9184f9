/*
 * Builds, in code, the row layout for one assigned service, while the page itself comes from its
 * XAML. CreateServiceItemTemplate wraps CreateServiceItemView in a DataTemplate, so each row gets
 * its own view tree. Every label and visibility flag in that tree is bound by property path to the
 * row's BindingContext, so the item object supplies all the values. Icon, BoundLabel and
 * VisibleWhen are small factories that keep these bindings uniform.
 */
using NetworkDll.Configuracion;
using NetworkDll.HttpServices;
using NetworkDll.Interfaces;
using NetworkDll.StorageServices;
using Refit;
using Services.Models;
using UsesCases;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Pages\\Jornada\\ServicesPage.xaml")]
    public partial class ServicesPage : ContentPage
    {
        public ServicesPage()
        {
            // Loads the XAML-declared part of the page; named elements from the XAML are only set
            // after this call.
            InitializeComponent();
        }

        /// <summary>
        /// Passing the factory method rather than a prebuilt view makes the template call
        /// CreateServiceItemView once per realized row, so no two rows share controls.
        /// </summary>
        private static DataTemplate CreateServiceItemTemplate()
        {
            return new DataTemplate(CreateServiceItemView);
        }

        /// <summary>
        /// The root is horizontal: a colored strip on the left, then a vertical column. The column
        /// holds, in order, the header, time and place, client, passengers and extras, notes, and
        /// garage time. Nothing here sets a BindingContext; every binding path resolves against the
        /// item the template is applied to.
        /// </summary>
        private static View CreateServiceItemView()
        {
            var root = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 8),
                BackgroundColor = Color.White
            };
            // Fixed 15-unit strip in translucent red that marks the left edge of every row; it has
            // no binding, so it looks the same for all items.
            root.Children.Add(new BoxView
            {
                BackgroundColor = new Color(1, 0, 0, 0.3137255012989044),
                WidthRequest = 15
            });

            // WidthRequest 500 only asks for a width; with Fill the column still takes the space
            // the root gives it.
            var content = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                WidthRequest = 500,
                Spacing = 0
            };

            // Cabecera: vehiculo, fecha, parte y codigo de servicio
            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(5, 5)
            };
            header.Children.Add(Icon("bus.png"));
            var vehicle = BoundLabel("InfoVehiculo", NamedSize.Small, Color.Gray);
            vehicle.MaxLines = 1;
            vehicle.VerticalOptions = LayoutOptions.Center;
            header.Children.Add(vehicle);
            header.Children.Add(Icon("calendar.png"));
            var date = BoundLabel("FechaMostrar", NamedSize.Medium, Color.Gray);
            date.MaxLines = 1;
            date.VerticalOptions = LayoutOptions.Center;
            header.Children.Add(date);

            // EndAndExpand pushes the part and service-code group to the right end of the header,
            // after the vehicle and date.
            var codes = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            var part = BoundLabel("Parte", NamedSize.Small, Color.Black);
            part.VerticalOptions = LayoutOptions.Center;
            part.MaxLines = 1;
            codes.Children.Add(part);
            var serviceCode = BoundLabel("CodServicioMostrar", NamedSize.Default, Color.Gray);
            serviceCode.FontAttributes = FontAttributes.Bold;
            serviceCode.MaxLines = 1;
            codes.Children.Add(serviceCode);
            header.Children.Add(codes);
            content.Children.Add(header);

            // Hora y lugar de presentacion
            var timePlace = new StackLayout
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
            // The clock aligns to the top, and its 10-unit top margin (7 on the hour label) moves
            // both down within the time block; they do not center against the larger pickup text.
            var clock = Icon("clock.png");
            clock.Margin = new Thickness(0, 10, 0, 0);
            clock.VerticalOptions = LayoutOptions.Start;
            time.Children.Add(clock);
            var hour = BoundLabel("HoraMostrar", NamedSize.Default, Color.Gray);
            hour.FontAttributes = FontAttributes.Bold;
            hour.Margin = new Thickness(0, 7, 0, 0);
            hour.MaxLines = 1;
            time.Children.Add(hour);
            timePlace.Children.Add(time);

            var place = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 3, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            place.Children.Add(Icon("location.png"));
            var pickup = BoundLabel("LugarPresentacionMostrar", NamedSize.Large, Color.Gray);
            pickup.FontAttributes = FontAttributes.Bold;
            pickup.TextTransform = TextTransform.Uppercase;
            pickup.MaxLines = 1;
            place.Children.Add(pickup);
            // The zone sits to the right of the pickup place: EndAndExpand takes the leftover
            // width, and bottom alignment plus End text alignment put it at the lower right
            // corner.
            var zone = BoundLabel("CodZonaFisica", NamedSize.Default, Color.Gray);
            zone.VerticalOptions = LayoutOptions.End;
            zone.HorizontalOptions = LayoutOptions.EndAndExpand;
            zone.Margin = new Thickness(0, 0, 10, 2);
            zone.FontAttributes = FontAttributes.Italic;
            zone.VerticalTextAlignment = TextAlignment.End;
            zone.HorizontalTextAlignment = TextAlignment.End;
            zone.MaxLines = 1;
            place.Children.Add(zone);
            timePlace.Children.Add(place);
            content.Children.Add(timePlace);

            // Cliente y TTOO
            var client = new StackLayout { Orientation = StackOrientation.Horizontal };
            var clientName = BoundLabel("NomClienteMostrar", NamedSize.Default, Color.Gray);
            clientName.Margin = new Thickness(0, 0, 10, 0);
            client.Children.Add(clientName);
            var operatorName = BoundLabel("NomTTOOMostrar", NamedSize.Default, Color.Gray);
            operatorName.Margin = new Thickness(0, 0, 10, 0);
            client.Children.Add(operatorName);
            content.Children.Add(client);

            // Pasajeros y extras
            var passengersExtras = new StackLayout { Orientation = StackOrientation.Horizontal };
            var passengers = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 10),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The three passenger counts have no visibility binding, so they always show, even
            // when a count is zero or empty.
            passengers.Children.Add(Icon("adultos.png"));
            passengers.Children.Add(BoundLabel("Adultos", NamedSize.Large, Color.Gray));
            passengers.Children.Add(Icon("ninos.png"));
            passengers.Children.Add(BoundLabel("Ninos", NamedSize.Large, Color.Gray));
            passengers.Children.Add(Icon("bebe.png"));
            passengers.Children.Add(BoundLabel("Bebes", NamedSize.Large, Color.Gray));
            passengersExtras.Children.Add(passengers);

            var extras = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 10),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Each extra is an icon and a count label bound to the same visibility path, so the
            // pair shows or hides together. For example, when the item's BicicletasMostrar is
            // false, neither the bicycle icon nor its count takes space.
            extras.Children.Add(VisibleWhen(Icon("bici.png"), "BicicletasMostrar"));
            extras.Children.Add(VisibleWhen(BoundLabel("Bicicletas", NamedSize.Large, Color.Gray), "BicicletasMostrar"));
            extras.Children.Add(VisibleWhen(Icon("golf.png"), "GolfMostrar"));
            extras.Children.Add(VisibleWhen(BoundLabel("Golf", NamedSize.Large, Color.Gray), "GolfMostrar"));
            extras.Children.Add(VisibleWhen(Icon("silla_ruedas.png"), "SillasRuedasMostrar"));
            extras.Children.Add(VisibleWhen(BoundLabel("SillasRuedas", NamedSize.Large, Color.Gray), "SillasRuedasMostrar"));
            extras.Children.Add(VisibleWhen(Icon("silla_bebe.png"), "SillasBebesMostrar"));
            extras.Children.Add(VisibleWhen(BoundLabel("SillasBebes", NamedSize.Large, Color.Gray), "SillasBebesMostrar"));
            extras.Children.Add(VisibleWhen(Icon("silla_ninos.png"), "SillaNinosMostrar"));
            extras.Children.Add(VisibleWhen(BoundLabel("SillaNinos", NamedSize.Large, Color.Gray), "SillaNinosMostrar"));
            extras.Children.Add(VisibleWhen(Icon("elevador.png"), "ElevadorMostrar"));
            extras.Children.Add(VisibleWhen(BoundLabel("Elevador", NamedSize.Large, Color.Gray), "ElevadorMostrar"));
            // Unlike the other extras, this one is only an icon with no count label, and its
            // visibility binds straight to Minusvalido.
            extras.Children.Add(VisibleWhen(Icon("minusvalido.png"), "Minusvalido"));
            passengersExtras.Children.Add(extras);
            content.Children.Add(passengersExtras);

            // Observaciones
            var notes = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(5, 10),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The whole notes row, icon and text, is hidden through the row's own IsVisible rather
            // than each child's.
            notes.SetBinding(StackLayout.IsVisibleProperty, "ObservacionesMostrar");
            notes.Children.Add(Icon("info.png"));
            notes.Children.Add(BoundLabel("Observaciones", NamedSize.Default, Color.Gray));
            content.Children.Add(notes);

            // Hora estimada de salida de garaje
            var garage = new StackLayout { Orientation = StackOrientation.Horizontal };
            // The garage row joins two small labels, the estimated start time and the garage, and
            // the whole row is shown or hidden by VerHoraInicioEstimada.
            garage.SetBinding(StackLayout.IsVisibleProperty, "VerHoraInicioEstimada");
            garage.Children.Add(Icon("garaje.png"));
            garage.Children.Add(BoundLabel("HoraInicioEstimadaMostrar", NamedSize.Small, Color.Gray));
            garage.Children.Add(BoundLabel("Garaje", NamedSize.Small, Color.Gray));
            content.Children.Add(garage);

            root.Children.Add(content);
            return root;
        }

        /// <summary>
        /// Width is fixed at 20 and the height is left to the image's aspect. The string becomes an
        /// ImageSource through the library's implicit conversion.
        /// </summary>
        private static Image Icon(string source)
        {
            return new Image { Source = source, WidthRequest = 20 };
        }

        /// <summary>
        /// Font size comes from Device.GetNamedSize, so the same NamedSize gives platform-specific
        /// values. The text binding has no source, so it uses the inherited BindingContext; a path
        /// the item lacks leaves the text unset.
        /// </summary>
        private static Label BoundLabel(string path, NamedSize size, Color color)
        {
            var label = new Label
            {
                TextColor = color,
                FontSize = Device.GetNamedSize(size, typeof(Label))
            };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// Returns the same view it received, so a binding can be added inline inside Children.Add
        /// calls; the bound value drives IsVisible, which is a bool.
        /// </summary>
        private static View VisibleWhen(View view, string path)
        {
            view.SetBinding(View.IsVisibleProperty, path);
            return view;
        }
    }
}
