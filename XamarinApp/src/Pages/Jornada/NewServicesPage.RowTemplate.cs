/*
 * Builds, in code, the visual tree for one service entry in a list, with most text, colours and
 * visibility bound to properties of the entry's binding context. LoadDataTemplate makes a
 * horizontal root that holds a narrow status strip and a vertical content column. It then stacks
 * the sections in order: header, pickup, client, passengers and extras, notes, garage time, signs
 * and attachments. Small static helpers build icons, bound labels and extra rows so sizes and the
 * shared ColorTexto text colour stay consistent. Finally, the named sections are registered in a
 * name scope attached to the root.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewServicesPage : ContentPage
    {
        private sealed partial class ServiceRowTemplate
        {
            /// <summary>
            /// Each call builds a fresh, independent tree and returns its root as object, so no two
            /// entries ever share controls or names.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // The binding paths here and below have no explicit source, so they resolve
                // against the BindingContext that the root passes down to every child.
                var parent = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(10, 8) };
                parent.SetBinding(VisualElement.BackgroundColorProperty, "ColorCambios");

                // A 15-unit-wide strip whose colour comes from ColorEstado. It is added first, so
                // it stays at the far left of the root row.
                var estado = new BoxView { WidthRequest = 15, Margin = new Thickness(0) };
                estado.SetBinding(VisualElement.BackgroundColorProperty, "ColorEstado");
                parent.Children.Add(estado);

                // Spacing 0 makes the sections touch, so only their own margins separate them
                // vertically.
                var contenido = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    WidthRequest = 500,
                    Spacing = 0,
                    Margin = new Thickness(0)
                };
                contenido.SetBinding(VisualElement.BackgroundColorProperty, "ColorFondo");

                // Vehicle, date, part and service code
                var layoutVehiculo = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(5, 5),
                    Spacing = 0
                };
                // Icono gives every icon the same 20-unit width, which keeps the icon columns
                // lined up from row to row.
                layoutVehiculo.Children.Add(Icono("bus.png"));
                var infoVehiculo = TextoLabel("InfoVehiculo", NamedSize.Small);
                // The header labels are capped at one line so a long vehicle description cannot
                // push the row taller.
                infoVehiculo.MaxLines = 1;
                layoutVehiculo.Children.Add(infoVehiculo);
                layoutVehiculo.Children.Add(Icono("calendar.png"));
                var fecha = TextoLabel("FechaMostrar", NamedSize.Medium);
                fecha.MaxLines = 1;
                layoutVehiculo.Children.Add(fecha);

                // EndAndExpand makes this group take the leftover width of the header row and sit
                // at its right end.
                var layoutServicio = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                var parte = TextoLabel("Parte", NamedSize.Small);
                parte.VerticalOptions = LayoutOptions.Center;
                parte.MaxLines = 1;
                layoutServicio.Children.Add(parte);
                // Built directly rather than through TextoLabel because its colour is bound to
                // ColorServicio instead of the shared ColorTexto, so the service code can be
                // coloured on its own.
                var codServicio = new Label
                {
                    FontSize = Tamano(NamedSize.Default),
                    FontAttributes = FontAttributes.Bold,
                    MaxLines = 1
                };
                codServicio.SetBinding(Label.TextProperty, "CodServicioMostrar");
                codServicio.SetBinding(Label.TextColorProperty, "ColorServicio");
                layoutServicio.Children.Add(codServicio);
                layoutVehiculo.Children.Add(layoutServicio);
                contenido.Children.Add(layoutVehiculo);

                // Pickup time and place
                var layoutHoraLugarPresentacion = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 3, 0, 0),
                    HorizontalOptions = LayoutOptions.Fill,
                    Spacing = 0
                };

                var layoutHora = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Start
                };
                // Unlike Icono, this clock image is aligned to the top with a 10-unit top margin.
                // The hour label gets a 7-unit top margin, so both sit near the top of the row.
                layoutHora.Children.Add(new Image
                {
                    Source = "clock.png",
                    WidthRequest = 20,
                    Margin = new Thickness(0, 10, 0, 0),
                    VerticalOptions = LayoutOptions.Start
                });
                var hora = TextoLabel("HoraMostrar", NamedSize.Default);
                hora.FontAttributes = FontAttributes.Bold;
                hora.Margin = new Thickness(0, 7, 0, 0);
                hora.MaxLines = 1;
                layoutHora.Children.Add(hora);
                layoutHoraLugarPresentacion.Children.Add(layoutHora);

                // FillAndExpand lets the place block take all the width the hour block leaves
                // over.
                var layoutLugar = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 3, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                layoutLugar.Children.Add(Icono("location.png"));
                // The place name is forced to upper case and one line. At Large size, a long name
                // is cut off rather than wrapped.
                var lugar = TextoLabel("LugarPresentacionMostrar", NamedSize.Large);
                lugar.FontAttributes = FontAttributes.Bold;
                lugar.TextTransform = TextTransform.Uppercase;
                lugar.MaxLines = 1;
                layoutLugar.Children.Add(lugar);
                // The zone code is pushed to the right end of the place row and aligned to the
                // bottom. The 10-unit right margin keeps it off the edge.
                var zona = TextoLabel("CodZonaFisica", NamedSize.Default);
                zona.VerticalOptions = LayoutOptions.End;
                zona.HorizontalOptions = LayoutOptions.EndAndExpand;
                zona.Margin = new Thickness(0, 0, 10, 2);
                zona.FontAttributes = FontAttributes.Italic;
                zona.VerticalTextAlignment = TextAlignment.End;
                zona.HorizontalTextAlignment = TextAlignment.End;
                zona.MaxLines = 1;
                layoutLugar.Children.Add(zona);
                layoutHoraLugarPresentacion.Children.Add(layoutLugar);
                contenido.Children.Add(layoutHoraLugarPresentacion);

                // Client and tour operator
                var layoutCliente = new StackLayout { Orientation = StackOrientation.Horizontal };
                var cliente = TextoLabel("NomClienteMostrar", NamedSize.Default);
                cliente.Margin = new Thickness(0, 0, 10, 0);
                layoutCliente.Children.Add(cliente);
                var ttoo = TextoLabel("NomTTOOMostrar", NamedSize.Default);
                ttoo.Margin = new Thickness(0, 0, 10, 0);
                layoutCliente.Children.Add(ttoo);
                contenido.Children.Add(layoutCliente);

                // Passengers and extras
                var layoutPaxes = new StackLayout { Orientation = StackOrientation.Vertical };

                var layoutPaxPersonas = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(5, 10),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The adult, child and infant counts are Large bound labels, each preceded by its
                // icon, all on one horizontal row.
                layoutPaxPersonas.Children.Add(Icono("adultos.png"));
                layoutPaxPersonas.Children.Add(TextoLabel("Adultos", NamedSize.Large));
                layoutPaxPersonas.Children.Add(Icono("ninos.png"));
                layoutPaxPersonas.Children.Add(TextoLabel("Ninos", NamedSize.Large));
                layoutPaxPersonas.Children.Add(Icono("bebe.png"));
                layoutPaxPersonas.Children.Add(TextoLabel("Bebes", NamedSize.Large));
                layoutPaxes.Children.Add(layoutPaxPersonas);

                var layoutPaxSuplementos = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Margin = new Thickness(5),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Each extra is its own row and shows only when its *Mostrar property is true. For
                // example, bicycles use BicicletasMostrar for visibility and Bicicletas for the
                // count.
                layoutPaxSuplementos.Children.Add(Suplemento("BicicletasMostrar", "bici.png", "Bicicletas", "Bicicletas"));
                layoutPaxSuplementos.Children.Add(Suplemento("GolfMostrar", "golf.png", "Golf", "Palos Golf"));
                layoutPaxSuplementos.Children.Add(Suplemento("SillasRuedasMostrar", "silla_ruedas.png", "SillasRuedas", "Silla Ruedas"));
                layoutPaxSuplementos.Children.Add(Suplemento("SillasBebesMostrar", "silla_bebe.png", "SillasBebes", "Silla Bebes"));
                layoutPaxSuplementos.Children.Add(Suplemento("SillaNinosMostrar", "silla_ninos.png", "SillaNinos", "Silla Niños"));
                layoutPaxSuplementos.Children.Add(Suplemento("ElevadorMostrar", "elevador.png", "Elevador", "Elevador"));
                // The accessibility icon has no count label. Only its visibility is bound, to
                // Minusvalido.
                var minusvalido = Icono("minusvalido.png");
                minusvalido.SetBinding(VisualElement.IsVisibleProperty, "Minusvalido");
                layoutPaxSuplementos.Children.Add(minusvalido);
                layoutPaxes.Children.Add(layoutPaxSuplementos);
                contenido.Children.Add(layoutPaxes);

                // Notes
                var layoutObservaciones = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(5, 10),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The whole notes row, icon and text included, is hidden when ObservacionesMostrar
                // is false, whatever NotificarCobro holds.
                layoutObservaciones.SetBinding(VisualElement.IsVisibleProperty, "ObservacionesMostrar");
                layoutObservaciones.Children.Add(Icono("info.png"));
                layoutObservaciones.Children.Add(TextoLabel("Observaciones", NamedSize.Default));
                // A fixed red warning that bypasses TextoLabel, so its colour never follows
                // ColorTexto. It appears only when NotificarCobro is true and the notes row is
                // visible.
                var cobrar = new Label
                {
                    Text = "COBRAR",
                    TextColor = Color.Red,
                    FontSize = Tamano(NamedSize.Large)
                };
                cobrar.SetBinding(VisualElement.IsVisibleProperty, "NotificarCobro");
                layoutObservaciones.Children.Add(cobrar);
                contenido.Children.Add(layoutObservaciones);

                // Garage time
                var layoutHoraGaraje = new StackLayout { Orientation = StackOrientation.Horizontal };
                // The garage row shows the estimated start time and the garage only when
                // VerHoraInicioEstimada is true.
                layoutHoraGaraje.SetBinding(VisualElement.IsVisibleProperty, "VerHoraInicioEstimada");
                layoutHoraGaraje.Children.Add(Icono("garaje.png"));
                layoutHoraGaraje.Children.Add(TextoLabel("HoraInicioEstimadaMostrar", NamedSize.Small));
                layoutHoraGaraje.Children.Add(TextoLabel("Garaje", NamedSize.Small));
                contenido.Children.Add(layoutHoraGaraje);

                // Signs
                var layoutLetreros = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(5, 10)
                };
                // The signs row is hidden unless VerLetreros is true.
                layoutLetreros.SetBinding(VisualElement.IsVisibleProperty, "VerLetreros");
                layoutLetreros.Children.Add(Icono("letreros.png"));
                layoutLetreros.Children.Add(TextoLabel("Letreros", NamedSize.Small));
                contenido.Children.Add(layoutLetreros);

                // Attachments
                var AnexosImage = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                AnexosImage.SetBinding(VisualElement.IsVisibleProperty, "Anexos");
                AnexosImage.Children.Add(Icono("clip.png"));
                contenido.Children.Add(AnexosImage);

                // The content column is added after the status strip, so the strip stays on the
                // left and the content fills the rest of the row.
                parent.Children.Add(contenido);

                // The scope is attached to this root, so every built entry has its own names and
                // the same ten names can repeat across entries.
                var nameScope = new NameScope();
                NameScope.SetNameScope(parent, nameScope);
                Registrar(nameScope, "layoutVehiculo", layoutVehiculo);
                Registrar(nameScope, "layoutHoraLugarPresentacion", layoutHoraLugarPresentacion);
                Registrar(nameScope, "layoutCliente", layoutCliente);
                Registrar(nameScope, "layoutPaxes", layoutPaxes);
                Registrar(nameScope, "layoutPaxPersonas", layoutPaxPersonas);
                Registrar(nameScope, "layoutPaxSuplementos", layoutPaxSuplementos);
                Registrar(nameScope, "layoutObservaciones", layoutObservaciones);
                Registrar(nameScope, "layoutHoraGaraje", layoutHoraGaraje);
                Registrar(nameScope, "layoutLetreros", layoutLetreros);
                Registrar(nameScope, "AnexosImage", AnexosImage);

                return parent;
            }

            /// <summary>
            /// Registers the element under the given name in the scope. It fills StyleId with that
            /// name only when StyleId is still null, so a StyleId that is already set is kept.
            /// </summary>
            private static void Registrar(NameScope nameScope, string name, Element element)
            {
                ((INameScope)nameScope).RegisterName(name, element);
                if (element.StyleId == null)
                {
                    element.StyleId = name;
                }
            }

            /// <summary>
            /// Converts a platform-independent NamedSize into the concrete font size the running
            /// platform uses for a Label.
            /// </summary>
            private static double Tamano(NamedSize size)
            {
                return Device.GetNamedSize(size, typeof(Label));
            }

            /// <summary>
            /// Returns an image with a fixed 20-unit width and no bindings. Callers add any
            /// visibility binding themselves.
            /// </summary>
            private static Image Icono(string source)
            {
                return new Image { Source = source, WidthRequest = 20 };
            }

            /// <summary>
            /// Binds the label's text to the given path and its colour to ColorTexto. Changing that
            /// one property recolours every label made here together.
            /// </summary>
            private static Label TextoLabel(string path, NamedSize size)
            {
                var label = new Label { FontSize = Tamano(size) };
                label.SetBinding(Label.TextProperty, path);
                label.SetBinding(Label.TextColorProperty, "ColorTexto");
                return label;
            }

            /// <summary>
            /// Makes one extra row. For example, ("GolfMostrar", "golf.png", "Golf", "Palos Golf")
            /// gives a row shown when GolfMostrar is true, with the golf icon, a Large count bound
            /// to Golf, and the fixed caption "Palos Golf".
            /// </summary>
            private static StackLayout Suplemento(string visiblePath, string icon, string countPath, string name)
            {
                var layout = new StackLayout { Orientation = StackOrientation.Horizontal };
                layout.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
                layout.Children.Add(Icono(icon));
                layout.Children.Add(TextoLabel(countPath, NamedSize.Large));

                // The caption is fixed text rather than a binding, in red bold at Default size and
                // capped at one line.
                var nombre = new Label
                {
                    Text = name,
                    FontSize = Tamano(NamedSize.Default),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Red,
                    Margin = new Thickness(0, 0, 10, 0),
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Center
                };
                // The caption's visibility is bound separately to VerNombreSuplementos, so the
                // caption can be hidden while the icon and count stay visible.
                nombre.SetBinding(VisualElement.IsVisibleProperty, "VerNombreSuplementos");
                layout.Children.Add(nombre);
                return layout;
            }
        }
    }
}
