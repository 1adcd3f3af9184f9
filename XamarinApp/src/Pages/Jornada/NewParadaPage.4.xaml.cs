/*
 * Builds in code the list cell for one client at a stop. Each cell is a framed row: a small
 * colored square sits beside a vertical stack holding the client name, one counter row per item
 * type and two action buttons. Every label and visibility binding reads from the cell's binding
 * context, so each cell shows one client object. The minus, plus and confirm buttons also pass
 * that object as their CommandParameter, so the page's handlers know which client was clicked.
 * Named elements go into a name scope attached to the cell itself, so the same names repeat safely
 * in every cell of the list.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewParadaPage
    {
        private sealed partial class ClientCellTemplate
        {
            /// <summary>
            /// Creates a fresh ViewCell and visual tree on every call, so each list item gets its
            /// own independent elements. The result is typed as object, so callers must cast it.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();
                var nameScope = new NameScope();
                // The scope is attached before any name is registered below. Because each cell has
                // its own scope, names like "menosAdultos" resolve within that cell and do not
                // clash with other cells.
                NameScope.SetNameScope(cell, nameScope);

                // Adds the element to this cell's scope and copies the name into StyleId only when
                // StyleId is still null. Every name passed in this template is distinct, which a
                // single scope requires.
                void Register(string name, Element element)
                {
                    nameScope.RegisterName(name, element);
                    if (element.StyleId == null)
                        element.StyleId = name;
                }

                // Returns a horizontal row laid out as icon, minus button, count label, then plus
                // button. countPath names the client property the label displays. The row itself
                // is not registered, so callers that toggle its visibility register it themselves.
                StackLayout CreateCounterRow(Thickness rowMargin, string icon, double iconHeight,
                    string lessName, Thickness lessMargin, EventHandler onLess,
                    string textName, string countPath,
                    string moreName, EventHandler onMore)
                {
                    var counterRow = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Margin = rowMargin
                    };

                    counterRow.Children.Add(new Image
                    {
                        Source = icon,
                        HeightRequest = iconHeight,
                        Margin = new Thickness(30, 0, 0, 0)
                    });

                    // The minus margin comes from the caller, and every row except the bicycle row
                    // passes 44 on the left and right. The plus button's size and margin are fixed
                    // here.
                    var lessButton = new ImageButton
                    {
                        Source = "menos.png",
                        WidthRequest = 20,
                        BackgroundColor = Color.Transparent,
                        Margin = lessMargin
                    };
                    lessButton.Clicked += onLess;
                    // Binding the path "." makes the parameter the whole client object rather than
                    // one of its properties. The Clicked handler can read it back from the sender.
                    lessButton.SetBinding(ImageButton.CommandParameterProperty, ".");
                    Register(lessName, lessButton);
                    counterRow.Children.Add(lessButton);

                    var countLabel = new Label
                    {
                        FontSize = 20,
                        TextColor = Color.Gray
                    };
                    // There is no converter or format, so the label shows the bound value's
                    // default text form.
                    countLabel.SetBinding(Label.TextProperty, countPath);
                    Register(textName, countLabel);
                    counterRow.Children.Add(countLabel);

                    var moreButton = new ImageButton
                    {
                        Source = "mas.png",
                        WidthRequest = 20,
                        HeightRequest = 15,
                        BackgroundColor = Color.Transparent,
                        Margin = new Thickness(44, 0)
                    };
                    moreButton.Clicked += onMore;
                    moreButton.SetBinding(ImageButton.CommandParameterProperty, ".");
                    Register(moreName, moreButton);
                    counterRow.Children.Add(moreButton);

                    return counterRow;
                }

                // Rows after the first get a 10-unit top gap; the adults row is passed a zero
                // margin so it sits directly under the name.
                var rowMarginTop = new Thickness(0, 10, 0, 0);
                var lessMarginDefault = new Thickness(44, 0);

                var content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0)
                };

                var nombreClienteLabel = new Label
                {
                    FontSize = 25,
                    TextColor = Color.Gray
                };
                nombreClienteLabel.SetBinding(Label.TextProperty, "NombreCliente");
                content.Children.Add(nombreClienteLabel);

                // The adults, children and babies rows are always shown. The supplement rows after
                // them each bind IsVisible to a per-client "...Mostrar" property.
                content.Children.Add(CreateCounterRow(new Thickness(0), "adultos.png", 20,
                    "menosAdultos", lessMarginDefault, root.OnLessAdults,
                    "nAdultsText", "PaxAdultos",
                    "masAdultos", root.OnMoreAdults));

                content.Children.Add(CreateCounterRow(rowMarginTop, "ninos.png", 20,
                    "menosNinos", lessMarginDefault, root.OnLessKids,
                    "nKidsText", "PaxNinos",
                    "masNinos", root.OnMoreKids));

                content.Children.Add(CreateCounterRow(rowMarginTop, "bebe.png", 20,
                    "menosBebes", lessMarginDefault, root.OnLessBabies,
                    "nBabiesText", "PaxBebes",
                    "masBebes", root.OnMoreBabies));

                var lytGolf1 = CreateCounterRow(rowMarginTop, "golf.png", 20,
                    "menosGolf", lessMarginDefault, root.OnLessGolf,
                    "nGolfText", "Golf",
                    "masGolf", root.OnMoreGolf);
                // The golf row is shown or hidden per client by its GolfMostrar value. It is
                // registered as lytGolf1 so it can be found by name within this cell.
                lytGolf1.SetBinding(VisualElement.IsVisibleProperty, "GolfMostrar");
                Register("lytGolf1", lytGolf1);
                content.Children.Add(lytGolf1);

                // The bicycle row differs from the others: its icon is 25 high instead of 20, and
                // its minus margin is 40 on the left and 44 on the right instead of 44 on both
                // sides.
                var lytBicicletas1 = CreateCounterRow(rowMarginTop, "bici.png", 25,
                    "menosBicis", new Thickness(40, 0, 44, 0), root.OnLessBikes,
                    "nBikesText", "Bicicletas",
                    "masBicis", root.OnMoreBikes);
                lytBicicletas1.SetBinding(VisualElement.IsVisibleProperty, "BicicletasMostrar");
                Register("lytBicicletas1", lytBicicletas1);
                content.Children.Add(lytBicicletas1);

                // The wheelchair, baby-seat, child-seat and lift rows below follow the same
                // pattern as golf. Each binds IsVisible to its own "...Mostrar" property and is
                // registered under its lyt name.
                var lytSillaRuedas1 = CreateCounterRow(rowMarginTop, "silla_ruedas.png", 20,
                    "menosRuedas", lessMarginDefault, root.OnLessRuedas,
                    "nRuedasText", "SillaRuedas",
                    "masRuedas", root.OnMoreRuedas);
                lytSillaRuedas1.SetBinding(VisualElement.IsVisibleProperty, "SillaRuedasMostrar");
                Register("lytSillaRuedas1", lytSillaRuedas1);
                content.Children.Add(lytSillaRuedas1);

                var lytSillaBebes1 = CreateCounterRow(rowMarginTop, "silla_bebe.png", 20,
                    "menosSillitas", lessMarginDefault, root.OnLessSillitas,
                    "nSillitasText", "SillaBebes",
                    "masSillitas", root.OnMoreSillitas);
                lytSillaBebes1.SetBinding(VisualElement.IsVisibleProperty, "SillaBebesMostrar");
                Register("lytSillaBebes1", lytSillaBebes1);
                content.Children.Add(lytSillaBebes1);

                var lytSillaNinos1 = CreateCounterRow(rowMarginTop, "silla_ninos.png", 20,
                    "menosSillaNinos", lessMarginDefault, root.OnLessSillaNinos,
                    "nSillaNinosText", "SillaNinos",
                    "masSillaNinos", root.OnMoreSillaNinos);
                lytSillaNinos1.SetBinding(VisualElement.IsVisibleProperty, "SillaNinosMostrar");
                Register("lytSillaNinos1", lytSillaNinos1);
                content.Children.Add(lytSillaNinos1);

                var lytElevador1 = CreateCounterRow(rowMarginTop, "elevador.png", 20,
                    "menosElevadores", lessMarginDefault, root.OnLessElevadores,
                    "nElevadoresText", "Elevador",
                    "masElevadores", root.OnMoreElevadores);
                lytElevador1.SetBinding(VisualElement.IsVisibleProperty, "ElevadorMostrar");
                Register("lytElevador1", lytElevador1);
                content.Children.Add(lytElevador1);

                var mostrarSuplementosButton = new Button
                {
                    FontSize = 12,
                    Text = "MOSTRAR SUPLEMENTOS",
                    HorizontalOptions = LayoutOptions.Center,
                    Padding = new Thickness(10, 0),
                    TextColor = Color.White,
                    BackgroundColor = Color.Black,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                // Unlike the counter and confirm buttons, this button binds no CommandParameter.
                // Its handler therefore gets no client object through that property.
                mostrarSuplementosButton.Clicked += root.MostrarSuplementosButton_Clicked;
                Register("MostrarSuplementosButton", mostrarSuplementosButton);
                content.Children.Add(mostrarSuplementosButton);

                var confirmarButton = new Button
                {
                    FontSize = 12,
                    Text = "CONFIRMAR CLIENTE",
                    HorizontalOptions = LayoutOptions.Center,
                    Padding = new Thickness(10, 0),
                    TextColor = Color.White,
                    BackgroundColor = Color.Black,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                confirmarButton.Clicked += root.ConfirmarButton_Clicked;
                // As with the counter buttons, the whole client object travels as the parameter,
                // so the confirm handler knows which entry was confirmed.
                confirmarButton.SetBinding(Button.CommandParameterProperty, ".");
                Register("ConfirmarButton", confirmarButton);
                content.Children.Add(confirmarButton);

                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0)
                };
                // A fixed 15-by-15 colored square is placed to the left of the content stack in
                // every cell.
                row.Children.Add(new BoxView
                {
                    BackgroundColor = Color.FromHex("#FF9A31"),
                    HeightRequest = 15,
                    WidthRequest = 15
                });
                row.Children.Add(content);

                // The frame adds a 10-unit gap above each cell and has no inner padding. Assigning
                // it to cell.View is what makes the whole tree appear in the list.
                var frame = new Frame
                {
                    Margin = new Thickness(0, 10, 0, 0),
                    Padding = new Thickness(0),
                    Content = row
                };

                cell.View = frame;
                return cell;
            }
        }
    }
}
