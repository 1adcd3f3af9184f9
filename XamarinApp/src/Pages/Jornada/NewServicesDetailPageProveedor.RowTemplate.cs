/*
 * Builds in code the view tree for one row of a service list and returns it as a plain object. The
 * row is a narrow coloured strip on the left, then a vertical column holding a header (pickup
 * point, time and zone), a line of passenger counters and a stack of extras rows. Every shown
 * value comes from a binding resolved against the row's BindingContext, so the controls hold no
 * data of their own and each call to LoadDataTemplate builds a fresh tree. LoadDataTemplate calls
 * CreatePasajerosLabel once per counter and CreateSuplemento once per extra to build the repeated
 * parts.
 */
using Xamarin.Forms;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewServicesDetailPageProveedor : global::Xamarin.Forms.ContentPage
    {
        private sealed partial class StoppageRowTemplate
        {
            internal object LoadDataTemplate()
            {
                var root = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(10, 3),
                    BackgroundColor = Color.White
                };

                // Only a width is set: a horizontal StackLayout stretches children vertically by
                // default, so the strip runs the full height of the row, whatever the extras add.
                var estado = new BoxView { WidthRequest = 15 };
                estado.SetBinding(VisualElement.BackgroundColorProperty, "ColorEstado");
                root.Children.Add(estado);

                // Spacing 0 keeps the header, counters and extras tight together; the gaps between
                // them come from each child's own padding and margin.
                var content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    WidthRequest = 500,
                    Spacing = 0
                };

                var cabecera = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0, 3, 10, 0)
                };
                cabecera.Children.Add(new Image
                {
                    Source = "location.png",
                    WidthRequest = 20,
                    HorizontalOptions = LayoutOptions.Start
                });

                // MaxLines 1 with TailTruncation cuts a long pickup point with an ellipsis instead
                // of wrapping, which would make the header taller.
                var puntoRecogida = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                puntoRecogida.SetBinding(Label.TextProperty, "PuntoRecogidaMostrar");
                cabecera.Children.Add(puntoRecogida);

                // CenterAndExpand lets this group take the header's leftover width, with the clock
                // and time centred in it. The zone label's EndAndExpand then pushes the zone to
                // the far end of that same group.
                var horaZona = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal
                };
                horaZona.Children.Add(new Image
                {
                    Source = "clock.png",
                    WidthRequest = 15,
                    HorizontalOptions = LayoutOptions.Start
                });

                var hora = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.CharacterWrap,
                    HorizontalOptions = LayoutOptions.Start,
                    MinimumWidthRequest = 50
                };
                // The escaped colon makes the format "HH\:mm", a literal colon between 24-hour
                // hours and minutes. If the bound value is a DateTime, a pickup at 7:05 in the
                // evening shows as "19:05".
                hora.SetBinding(Label.TextProperty, "FechaHoraRecogida", stringFormat: "{0:HH\\:mm}");
                horaZona.Children.Add(hora);

                var zona = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TextColor = Color.Gray,
                    MaxLines = 1
                };
                zona.SetBinding(Label.TextProperty, "Zona");
                horaZona.Children.Add(zona);

                cabecera.Children.Add(horaZona);
                content.Children.Add(cabecera);

                var pasajeros = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0),
                    Margin = new Thickness(3, 3, 10, 3)
                };
                // StartAndExpand makes the counters group take the spare width of the passengers
                // line, keeping the counters left-aligned.
                var contadores = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Padding = new Thickness(0)
                };
                // Icon and count alternate for adults, children and babies, so the order of these
                // Add calls is the order shown on screen.
                contadores.Children.Add(new Image { Source = "adultos.png", WidthRequest = 15 });
                contadores.Children.Add(CreatePasajerosLabel("AdultosMostrar"));
                contadores.Children.Add(new Image { Source = "ninos.png", WidthRequest = 15 });
                contadores.Children.Add(CreatePasajerosLabel("NinosMostrar"));
                contadores.Children.Add(new Image { Source = "bebe.png", WidthRequest = 15 });
                contadores.Children.Add(CreatePasajerosLabel("BebesMostrar"));
                pasajeros.Children.Add(contadores);
                content.Children.Add(pasajeros);

                var suplementosContenedor = new StackLayout();
                var suplementos = new StackLayout();
                // Each extra row's visibility is bound to its own flag, and a StackLayout gives no
                // space to invisible children, so absent extras leave no gap. Only the first three
                // rows pass true and so get a right margin on their quantity and name.
                suplementos.Children.Add(CreateSuplemento("VerBicis", "bici.png", "BicisMostrar", "Bicicletas", true));
                suplementos.Children.Add(CreateSuplemento("VerGolf", "golf.png", "GolfMostrar", "Golf", true));
                suplementos.Children.Add(CreateSuplemento("VerSillaRuedas", "silla_ruedas.png", "RuedasMostrar", "Silla Ruedas", true));
                suplementos.Children.Add(CreateSuplemento("VerSillaBebes", "silla_bebe.png", "SillitasMostrar", "Silla Bebes", false));
                suplementos.Children.Add(CreateSuplemento("VerSillaNinos", "silla_ninos.png", "SillaNinoMostrar", "Silla Niños", false));
                suplementos.Children.Add(CreateSuplemento("VerElevador", "elevador.png", "ElevadorMostrar", "Elevador", false));
                suplementosContenedor.Children.Add(suplementos);
                content.Children.Add(suplementosContenedor);

                root.Children.Add(content);
                return root;
            }

            /// <summary>
            /// The three counters share this style and differ only in the binding path.
            /// </summary>
            private static Label CreatePasajerosLabel(string path)
            {
                var label = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black,
                    MaxLines = 1
                };
                label.SetBinding(Label.TextProperty, path);
                return label;
            }

            /// <summary>
            /// Builds one horizontal extras row holding an icon, the bound quantity and the fixed
            /// name text. visiblePath controls whether the row shows, cantidadPath supplies the
            /// quantity, and conMargen adds a 10-unit right margin to the quantity and the name.
            /// </summary>
            private static StackLayout CreateSuplemento(string visiblePath, string icono, string cantidadPath, string nombre, bool conMargen)
            {
                var fila = new StackLayout { Orientation = StackOrientation.Horizontal };
                // The same flag is also bound to the icon and the quantity below, so all three
                // follow it together.
                fila.SetBinding(VisualElement.IsVisibleProperty, visiblePath);

                var imagen = new Image { Source = icono, WidthRequest = 20 };
                imagen.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
                fila.Children.Add(imagen);

                var cantidad = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black,
                    MaxLines = 1
                };
                if (conMargen)
                {
                    cantidad.Margin = new Thickness(0, 0, 10, 0);
                }
                cantidad.SetBinding(Label.TextProperty, cantidadPath);
                cantidad.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
                fila.Children.Add(cantidad);

                var nombreLabel = new Label
                {
                    Text = nombre,
                    FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Red,
                    MaxLines = 1
                };
                if (conMargen)
                {
                    nombreLabel.Margin = new Thickness(0, 0, 10, 0);
                }
                // The name follows its own shared flag, so names can be hidden for every extra
                // while icons and counts stay. It sits inside the row, so a row hidden by
                // visiblePath hides its name as well, whatever this flag says.
                nombreLabel.SetBinding(VisualElement.IsVisibleProperty, "VerNombreSuplementos");
                fila.Children.Add(nombreLabel);

                return fila;
            }
        }
    }
}
