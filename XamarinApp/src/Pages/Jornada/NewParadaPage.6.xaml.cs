/*
 * Builds one client row for a list on the add-stop screen and returns it as a ViewCell. The row is
 * a small colored square beside a vertical stack, which holds the client's name, one row of minus
 * and plus image buttons around a bound count for each passenger type and extra, and two buttons
 * at the bottom. Every label and visibility flag binds to a property of the row's binding context.
 * The Clicked events go to handlers on root, and most buttons also bind CommandParameter to the
 * row item. The controls are built, nested, placed under a name scope attached to the cell,
 * registered by name, and then returned.
 */
#pragma warning disable 1591

using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace XamarinApp.Pages.Jornada {

    public partial class NewParadaPage : ContentPage {
        private sealed partial class ClientRowTemplate {
            internal object LoadDataTemplate()
            {
                // A new NameScope is made on each call, so every row built from this template has
                // its own scope, and names such as "masAdultos" repeat across rows without
                // colliding.
                var nameScope = new NameScope();

                // Registers an element under a name in this row's scope, and also uses that name
                // as the element's StyleId when none has been set, so a StyleId set earlier is
                // kept.
                void Register(string name, Element element)
                {
                    ((INameScope)nameScope).RegisterName(name, element);
                    // StyleId is only filled when it is null, so calling Register on an element
                    // that already carries a StyleId leaves that value unchanged.
                    if (element.StyleId == null) element.StyleId = name;
                }

                // The Color constructor takes red, green, blue and alpha as fractions from 0 to 1;
                // alpha 1 makes the 15 by 15 marker fully opaque.
                var colorMarker = new BoxView
                {
                    BackgroundColor = new Color(0.6078431606292725, 0.8039215803146362, 0.6078431606292725, 1),
                    HeightRequest = 15,
                    WidthRequest = 15
                };

                // The client's name is the first child of the details stack, so it sits above
                // every counter row.
                var nombreCliente = new Label { FontSize = 25, TextColor = Color.Gray };
                // The binding path is resolved against the row's binding context, so the label
                // shows that object's NombreCliente value.
                nombreCliente.SetBinding(Label.TextProperty, "NombreCliente");

                // Adults
                var menosAdultos = new ImageButton { Source = "menos.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                // The handler on root receives this button as its sender; together with the
                // CommandParameter binding below, it can reach the row item the click refers to.
                menosAdultos.Clicked += root.OnLessAdults;
                // The path "." binds the parameter to the binding context object itself, not to
                // one of its properties, so the handler gets the whole row item.
                menosAdultos.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nAdultsText = new Label { FontSize = 20, TextColor = Color.Gray };
                // The count shown here refreshes after a click only if the bound object raises a
                // property change notification for PaxAdultos.
                nAdultsText.SetBinding(Label.TextProperty, "PaxAdultos");
                // Thickness(44, 0) sets 44 on the left and right and 0 on the top and bottom, so
                // the count label sits 44 units after the minus button and 44 before this plus
                // button.
                var masAdultos = new ImageButton { Source = "mas.png", WidthRequest = 20, HeightRequest = 15, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                masAdultos.Clicked += root.OnMoreAdults;
                masAdultos.SetBinding(ImageButton.CommandParameterProperty, ".");
                // Children are laid out left to right in the order they are added: icon, minus,
                // count, plus.
                var adultosRow = new StackLayout { Orientation = StackOrientation.Horizontal };
                // Thickness(30, 0, 0, 0) is left, top, right, bottom, so only the icon's left edge
                // is indented by 30.
                adultosRow.Children.Add(new Image { Source = "adultos.png", HeightRequest = 20, Margin = new Thickness(30, 0, 0, 0) });
                adultosRow.Children.Add(menosAdultos);
                adultosRow.Children.Add(nAdultsText);
                adultosRow.Children.Add(masAdultos);

                // Children
                var menosNinos = new ImageButton { Source = "menos.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                // Same wiring as the adults row, but for the children count.
                menosNinos.Clicked += root.OnLessKids;
                menosNinos.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nKidsText = new Label { FontSize = 20, TextColor = Color.Gray };
                // Shows PaxNinos from the row item, between the minus and plus buttons for
                // children.
                nKidsText.SetBinding(Label.TextProperty, "PaxNinos");
                var masNinos = new ImageButton { Source = "mas.png", WidthRequest = 20, HeightRequest = 15, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                masNinos.Clicked += root.OnMoreKids;
                masNinos.SetBinding(ImageButton.CommandParameterProperty, ".");
                // The top margin of 10 spaces this row from the one above; the adults row has no
                // such margin because the client name sits directly above it.
                var ninosRow = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
                ninosRow.Children.Add(new Image { Source = "ninos.png", HeightRequest = 20, Margin = new Thickness(30, 0, 0, 0) });
                ninosRow.Children.Add(menosNinos);
                ninosRow.Children.Add(nKidsText);
                ninosRow.Children.Add(masNinos);

                // Babies
                var menosBebes = new ImageButton { Source = "menos.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                // Same pattern for babies, with the handler pair OnLessBabies and OnMoreBabies.
                menosBebes.Clicked += root.OnLessBabies;
                menosBebes.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nBabiesText = new Label { FontSize = 20, TextColor = Color.Gray };
                // Shows PaxBebes from the row item.
                nBabiesText.SetBinding(Label.TextProperty, "PaxBebes");
                var masBebes = new ImageButton { Source = "mas.png", WidthRequest = 20, HeightRequest = 15, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                masBebes.Clicked += root.OnMoreBabies;
                masBebes.SetBinding(ImageButton.CommandParameterProperty, ".");
                var bebesRow = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
                bebesRow.Children.Add(new Image { Source = "bebe.png", HeightRequest = 20, Margin = new Thickness(30, 0, 0, 0) });
                bebesRow.Children.Add(menosBebes);
                bebesRow.Children.Add(nBabiesText);
                bebesRow.Children.Add(masBebes);

                // Golf
                var menosGolf = new ImageButton { Source = "menos.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                menosGolf.Clicked += root.OnLessGolf;
                menosGolf.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nGolfText = new Label { FontSize = 20, TextColor = Color.Gray };
                // The golf count binds to Golf; from this row on, each extra also has a visibility
                // flag on its row layout.
                nGolfText.SetBinding(Label.TextProperty, "Golf");
                var masGolf = new ImageButton { Source = "mas.png", WidthRequest = 20, HeightRequest = 15, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                masGolf.Clicked += root.OnMoreGolf;
                masGolf.SetBinding(ImageButton.CommandParameterProperty, ".");
                var lytGolf2 = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
                // IsVisible binds to GolfMostrar, so the whole golf row, including its buttons, is
                // shown or hidden together; a hidden child of a StackLayout takes no space in the
                // stack.
                lytGolf2.SetBinding(VisualElement.IsVisibleProperty, "GolfMostrar");
                lytGolf2.Children.Add(new Image { Source = "golf.png", HeightRequest = 20, Margin = new Thickness(30, 0, 0, 0) });
                lytGolf2.Children.Add(menosGolf);
                lytGolf2.Children.Add(nGolfText);
                lytGolf2.Children.Add(masGolf);

                // Bikes
                var menosBicis = new ImageButton { Source = "menos.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(40, 0, 44, 0) };
                // This minus button uses Thickness(40, 0, 44, 0): 40 on the left and 44 on the
                // right, unlike the symmetric 44 of the other rows, so the bike row's buttons sit
                // 4 units further left than those in the other rows.
                menosBicis.Clicked += root.OnLessBikes;
                menosBicis.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nBikesText = new Label { FontSize = 20, TextColor = Color.Gray };
                // Shows the Bicicletas count from the row item.
                nBikesText.SetBinding(Label.TextProperty, "Bicicletas");
                var masBicis = new ImageButton { Source = "mas.png", WidthRequest = 20, HeightRequest = 15, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                masBicis.Clicked += root.OnMoreBikes;
                masBicis.SetBinding(ImageButton.CommandParameterProperty, ".");
                var lytBicicletas2 = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
                // The bike row appears only while BicicletasMostrar is true on the row item.
                lytBicicletas2.SetBinding(VisualElement.IsVisibleProperty, "BicicletasMostrar");
                // The bike icon requests a height of 25 rather than the 20 used by the other
                // icons.
                lytBicicletas2.Children.Add(new Image { Source = "bici.png", HeightRequest = 25, Margin = new Thickness(30, 0, 0, 0) });
                lytBicicletas2.Children.Add(menosBicis);
                lytBicicletas2.Children.Add(nBikesText);
                lytBicicletas2.Children.Add(masBicis);

                // Wheelchairs
                var menosRuedas = new ImageButton { Source = "menos.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                menosRuedas.Clicked += root.OnLessRuedas;
                menosRuedas.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nRuedasText = new Label { FontSize = 20, TextColor = Color.Gray };
                // Shows SillaRuedas from the row item, between the wheelchair minus and plus
                // buttons.
                nRuedasText.SetBinding(Label.TextProperty, "SillaRuedas");
                var masRuedas = new ImageButton { Source = "mas.png", WidthRequest = 20, HeightRequest = 15, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                masRuedas.Clicked += root.OnMoreRuedas;
                masRuedas.SetBinding(ImageButton.CommandParameterProperty, ".");
                var lytSillaRuedas2 = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
                // The wheelchair row is shown or hidden by SillaRuedasMostrar.
                lytSillaRuedas2.SetBinding(VisualElement.IsVisibleProperty, "SillaRuedasMostrar");
                lytSillaRuedas2.Children.Add(new Image { Source = "silla_ruedas.png", HeightRequest = 20, Margin = new Thickness(30, 0, 0, 0) });
                lytSillaRuedas2.Children.Add(menosRuedas);
                lytSillaRuedas2.Children.Add(nRuedasText);
                lytSillaRuedas2.Children.Add(masRuedas);

                // Baby seats
                var menosSillitas = new ImageButton { Source = "menos.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                // Same wiring again, for the SillaBebes count and its OnLessSillitas and
                // OnMoreSillitas handlers.
                menosSillitas.Clicked += root.OnLessSillitas;
                menosSillitas.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nSillitasText = new Label { FontSize = 20, TextColor = Color.Gray };
                nSillitasText.SetBinding(Label.TextProperty, "SillaBebes");
                var masSillitas = new ImageButton { Source = "mas.png", WidthRequest = 20, HeightRequest = 15, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                masSillitas.Clicked += root.OnMoreSillitas;
                masSillitas.SetBinding(ImageButton.CommandParameterProperty, ".");
                var lytSillaBebes2 = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
                // The row is shown or hidden by SillaBebesMostrar.
                lytSillaBebes2.SetBinding(VisualElement.IsVisibleProperty, "SillaBebesMostrar");
                lytSillaBebes2.Children.Add(new Image { Source = "silla_bebe.png", HeightRequest = 20, Margin = new Thickness(30, 0, 0, 0) });
                lytSillaBebes2.Children.Add(menosSillitas);
                lytSillaBebes2.Children.Add(nSillitasText);
                lytSillaBebes2.Children.Add(masSillitas);

                // Child seats
                var menosSillaNinos = new ImageButton { Source = "menos.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                menosSillaNinos.Clicked += root.OnLessSillaNinos;
                menosSillaNinos.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nSillaNinosText = new Label { FontSize = 20, TextColor = Color.Gray };
                // Shows the SillaNinos count from the row item.
                nSillaNinosText.SetBinding(Label.TextProperty, "SillaNinos");
                var masSillaNinos = new ImageButton { Source = "mas.png", WidthRequest = 20, HeightRequest = 15, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                masSillaNinos.Clicked += root.OnMoreSillaNinos;
                masSillaNinos.SetBinding(ImageButton.CommandParameterProperty, ".");
                var lytSillaNinos2 = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
                // The row is shown or hidden by SillaNinosMostrar.
                lytSillaNinos2.SetBinding(VisualElement.IsVisibleProperty, "SillaNinosMostrar");
                lytSillaNinos2.Children.Add(new Image { Source = "silla_ninos.png", HeightRequest = 20, Margin = new Thickness(30, 0, 0, 0) });
                lytSillaNinos2.Children.Add(menosSillaNinos);
                lytSillaNinos2.Children.Add(nSillaNinosText);
                lytSillaNinos2.Children.Add(masSillaNinos);

                // Lifts
                var menosElevadores = new ImageButton { Source = "menos.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                menosElevadores.Clicked += root.OnLessElevadores;
                menosElevadores.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nElevadoresText = new Label { FontSize = 20, TextColor = Color.Gray };
                // Shows the Elevador count from the row item.
                nElevadoresText.SetBinding(Label.TextProperty, "Elevador");
                var masElevadores = new ImageButton { Source = "mas.png", WidthRequest = 20, HeightRequest = 15, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                masElevadores.Clicked += root.OnMoreElevadores;
                masElevadores.SetBinding(ImageButton.CommandParameterProperty, ".");
                var lytElevador2 = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 10, 0, 0) };
                // The lift row is shown or hidden by ElevadorMostrar; it is the last of the
                // counter rows in the details stack.
                lytElevador2.SetBinding(VisualElement.IsVisibleProperty, "ElevadorMostrar");
                lytElevador2.Children.Add(new Image { Source = "elevador.png", HeightRequest = 20, Margin = new Thickness(30, 0, 0, 0) });
                lytElevador2.Children.Add(menosElevadores);
                lytElevador2.Children.Add(nElevadoresText);
                lytElevador2.Children.Add(masElevadores);

                // The button text is a fixed literal, not a binding, so it reads the same in every
                // row.
                var MostrarSuplementosButton = new Button
                {
                    FontSize = 12,
                    Text = "MOSTRAR SUPLEMENTOS",
                    HorizontalOptions = LayoutOptions.Center,
                    Padding = new Thickness(10, 0),
                    TextColor = Color.White,
                    BackgroundColor = Color.Black,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                // No CommandParameter is bound for this button, so its handler gets only the
                // sender; the button still inherits the row's binding context from its parent.
                MostrarSuplementosButton.Clicked += root.MostrarSuplementosButton_Clicked;

                // Styled the same as the button above, and placed directly under it.
                var ConfirmarButton = new Button
                {
                    FontSize = 12,
                    Text = "ACTUALIZAR CLIENTE",
                    HorizontalOptions = LayoutOptions.Center,
                    Padding = new Thickness(10, 0),
                    TextColor = Color.White,
                    BackgroundColor = Color.Black,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                ConfirmarButton.Clicked += root.ConfirmarButton_Clicked;
                // As with the counters, "." hands the whole row item to ConfirmarButton_Clicked
                // through the button's CommandParameter.
                ConfirmarButton.SetBinding(Button.CommandParameterProperty, ".");

                // Children stack top to bottom in the order added: name, the three passenger rows,
                // the five extra rows, then the two buttons.
                var details = new StackLayout { Orientation = StackOrientation.Vertical, BackgroundColor = Color.White, Padding = new Thickness(0) };
                details.Children.Add(nombreCliente);
                details.Children.Add(adultosRow);
                details.Children.Add(ninosRow);
                details.Children.Add(bebesRow);
                details.Children.Add(lytGolf2);
                details.Children.Add(lytBicicletas2);
                details.Children.Add(lytSillaRuedas2);
                details.Children.Add(lytSillaBebes2);
                details.Children.Add(lytSillaNinos2);
                details.Children.Add(lytElevador2);
                details.Children.Add(MostrarSuplementosButton);
                details.Children.Add(ConfirmarButton);

                // The horizontal stack puts the color marker on the left and the details stack to
                // its right.
                var content = new StackLayout { Orientation = StackOrientation.Horizontal, BackgroundColor = Color.White, Padding = new Thickness(0) };
                content.Children.Add(colorMarker);
                content.Children.Add(details);

                // The Frame's top margin of 10 separates each row from the one above, and zero
                // padding lets the content reach its edges.
                var frame = new Frame { Margin = new Thickness(0, 10, 0, 0), Padding = new Thickness(0), Content = content };

                // Wrapping the view in a ViewCell lets the returned object be used as a list cell.
                var cell = new ViewCell { View = frame };
                // The scope is attached to the cell here; because Register writes into the same
                // scope object, names registered after this line can still be found through the
                // cell.
                NameScope.SetNameScope(cell, nameScope);

                // The names match the local variable names; nombreCliente and colorMarker are not
                // registered, so a lookup by name cannot find them.
                Register("menosAdultos", menosAdultos);
                Register("nAdultsText", nAdultsText);
                Register("masAdultos", masAdultos);
                Register("menosNinos", menosNinos);
                Register("nKidsText", nKidsText);
                Register("masNinos", masNinos);
                Register("menosBebes", menosBebes);
                Register("nBabiesText", nBabiesText);
                Register("masBebes", masBebes);
                Register("lytGolf2", lytGolf2);
                Register("menosGolf", menosGolf);
                Register("nGolfText", nGolfText);
                Register("masGolf", masGolf);
                Register("lytBicicletas2", lytBicicletas2);
                Register("menosBicis", menosBicis);
                Register("nBikesText", nBikesText);
                Register("masBicis", masBicis);
                Register("lytSillaRuedas2", lytSillaRuedas2);
                Register("menosRuedas", menosRuedas);
                Register("nRuedasText", nRuedasText);
                Register("masRuedas", masRuedas);
                Register("lytSillaBebes2", lytSillaBebes2);
                Register("menosSillitas", menosSillitas);
                Register("nSillitasText", nSillitasText);
                Register("masSillitas", masSillitas);
                Register("lytSillaNinos2", lytSillaNinos2);
                Register("menosSillaNinos", menosSillaNinos);
                Register("nSillaNinosText", nSillaNinosText);
                Register("masSillaNinos", masSillaNinos);
                Register("lytElevador2", lytElevador2);
                Register("menosElevadores", menosElevadores);
                Register("nElevadoresText", nElevadoresText);
                Register("masElevadores", masElevadores);
                // The two bottom buttons are registered last, after the counter rows and their
                // layouts.
                Register("MostrarSuplementosButton", MostrarSuplementosButton);
                Register("ConfirmarButton", ConfirmarButton);

                // The method's declared return type is object, so callers receive the ViewCell
                // built above and need a cast to use it as a cell.
                return cell;
            }
        }
    }
}
