/*
 * Builds, in code, the list cell for one client at the stop. The cell is a white card with a
 * status box on the left and a column on the right that holds the name and agency labels, nine
 * counter rows and two buttons. LoadDataTemplate builds the tree from the top down. It hands each
 * counter row to CreateCounterRow and each bottom button to CreateActionButton. Every named
 * control goes through RegisterName into one NameScope per cell, and every Clicked event is wired
 * to a handler reached through root.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;


namespace XamarinApp.Pages.Jornada {
    public partial class NewStoppagePage : global::Xamarin.Forms.ContentPage {
        private sealed partial class StoppageCellTemplate {
            internal NewStoppagePage root;

            /// <summary>
            /// Each call builds a fresh ViewCell and a fresh NameScope, so cells never share a
            /// scope. Names such as "menosAdultos" are registered once in each cell's scope rather
            /// than clashing across rows.
            /// </summary>
            internal object LoadDataTemplate() {
                var viewCell = new ViewCell();
                var nameScope = new NameScope();
                // The scope is attached to the cell itself, so name lookups made from elements
                // inside this cell resolve against this cell's registrations.
                NameScope.SetNameScope(viewCell, nameScope);

                // The 10-unit top margin with zero padding spaces consecutive cards apart while
                // the card content touches the frame edges.
                var frame = new Frame {
                    Margin = new Thickness(0, 10, 0, 0),
                    Padding = new Thickness(0)
                };

                var cardLayout = new StackLayout {
                    BackgroundColor = Color.White,
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0)
                };

                var stateBox = new BoxView {
                    HeightRequest = 15,
                    WidthRequest = 15
                };
                // The colour comes from the ColorEstado value of the row's binding context.
                // Because the card is horizontal and the box is added first, it always sits at the
                // far left.
                stateBox.SetBinding(VisualElement.BackgroundColorProperty, "ColorEstado");
                cardLayout.Children.Add(stateBox);

                // This vertical column is the second child of the card, to the right of the status
                // box. Everything else in the cell is stacked inside it.
                var contentLayout = new StackLayout {
                    Orientation = StackOrientation.Vertical,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0)
                };

                var clientLayout = new StackLayout {
                    Orientation = StackOrientation.Vertical
                };
                var clientNameLabel = new Label {
                    FontSize = 25,
                    TextColor = Color.Gray
                };
                clientNameLabel.SetBinding(Label.TextProperty, "NombreCliente");
                clientLayout.Children.Add(clientNameLabel);
                var agencyLabel = new Label {
                    FontSize = 10,
                    TextColor = Color.Gray
                };
                agencyLabel.SetBinding(Label.TextProperty, "ClienteAgencia");
                clientLayout.Children.Add(agencyLabel);
                contentLayout.Children.Add(clientLayout);

                // The adults row passes a null visibility path, so it is always shown. Its margin
                // is zero because it sits directly under the name labels, and it is the only row
                // whose image is registered by name ("adultosImg").
                contentLayout.Children.Add(CreateCounterRow(nameScope, "adultosLayout", null, new Thickness(0),
                    "adultos.png", "adultosImg",
                    "menosAdultos", root.menosAdultos_Clicked,
                    "nAdultsText", "PaxAdultos",
                    "masAdultos", root.MasAdultos_Clicked));

                // The children and babies rows are also always visible. From here on, each row
                // adds a 10-unit top margin to separate it from the row above.
                contentLayout.Children.Add(CreateCounterRow(nameScope, "ninosLayout", null, new Thickness(0, 10, 0, 0),
                    "ninos.png", null,
                    "menosNinos", root.menosNinos_Clicked,
                    "nKidsText", "PaxNinos",
                    "masNinos", root.masNinos_Clicked));

                contentLayout.Children.Add(CreateCounterRow(nameScope, "bebesLayout", null, new Thickness(0, 10, 0, 0),
                    "bebe.png", null,
                    "menosBebes", root.menosBebes_Clicked,
                    "nBabiesText", "PaxBebes",
                    "masBebes", root.masBebes_Clicked));

                // From golf down to the lift, every row passes a visibility path, so each of these
                // six rows is shown or hidden by its bound value (GolfMostrar here).
                contentLayout.Children.Add(CreateCounterRow(nameScope, "golfLayout", "GolfMostrar", new Thickness(0, 10, 0, 0),
                    "golf.png", null,
                    "menosGolf", root.menosGolf_Clicked,
                    "nGolfText", "Golf",
                    "masGolf", root.masGolf_Clicked));

                contentLayout.Children.Add(CreateCounterRow(nameScope, "bicisLayout", "BicicletasMostrar", new Thickness(0, 10, 0, 0),
                    "bici.png", null,
                    "menosBici", root.menosBicis_Clicked,
                    "nBikesText", "Bicicletas",
                    "masBicis", root.masBicis_Clicked));

                contentLayout.Children.Add(CreateCounterRow(nameScope, "sillaRuedasLayout", "SillaRuedasMostrar", new Thickness(0, 10, 0, 0),
                    "silla_ruedas.png", null,
                    "menosSillaRuedas", root.menosSillaRuedas_Clicked,
                    "nRuedasText", "SillaRuedas",
                    "masSillaRuedas", root.masSillaRuedas_Clicked));

                contentLayout.Children.Add(CreateCounterRow(nameScope, "sillaBebeLayout", "SillaBebesMostrar", new Thickness(0, 10, 0, 0),
                    "silla_bebe.png", null,
                    "menosSillaBebes", root.menosSillaBebes_Clicked,
                    "nSillaBebesText", "SillaBebes",
                    "masSillaBebes", root.masSillaBebes_Clicked));

                contentLayout.Children.Add(CreateCounterRow(nameScope, "sillaNinosLayout", "SillaNinosMostrar", new Thickness(0, 10, 0, 0),
                    "silla_ninos.png", null,
                    "menosSillaNinos", root.menosSillaNinos_Clicked,
                    "nSillaNinosText", "SillaNinos",
                    "masSillaNinos", root.masSillaNinos_Clicked));

                contentLayout.Children.Add(CreateCounterRow(nameScope, "elevadorLayout", "ElevadorMostrar", new Thickness(0, 10, 0, 0),
                    "elevador.png", null,
                    "menosElevador", root.menosElevador_Clicked,
                    "nEveladorText", "Elevador",
                    "masElevador", root.masElevador_Clicked));

                // Both bottom buttons share one style from CreateActionButton. Each is registered
                // under its own name and wired to a page handler, so a tap only raises that
                // handler.
                var supplementsButton = CreateActionButton("Ver Suplementos");
                RegisterName(nameScope, "MostrarSuplementosButton", supplementsButton);
                supplementsButton.Clicked += root.MostrarSuplementosButton_Clicked;
                contentLayout.Children.Add(supplementsButton);

                var confirmButton = CreateActionButton("Confirmar Cliente");
                RegisterName(nameScope, "ConfirmarButton", confirmButton);
                confirmButton.Clicked += root.ConfirmarButton_Clicked;
                contentLayout.Children.Add(confirmButton);

                // The content column is attached to the card only after it has been fully
                // populated. The card then becomes the frame's content and the frame becomes the
                // cell's view.
                cardLayout.Children.Add(contentLayout);
                frame.Content = cardLayout;
                viewCell.View = frame;
                return viewCell;
            }

            /// <summary>
            /// Builds one horizontal row in a fixed order: icon, minus button, count label, plus
            /// button. layoutName, minusName, countName and plusName are all registered, so they
            /// must be unique within the scope. visibilityPath and imageName may be null to skip
            /// the binding or the registration. For example, the babies row is called with
            /// visibilityPath null, so it stays visible, and imageName null, so its icon stays
            /// unnamed.
            /// </summary>
            private static StackLayout CreateCounterRow(INameScope nameScope, string layoutName, string visibilityPath, Thickness margin,
                string imageSource, string imageName,
                string minusName, EventHandler minusClicked,
                string countName, string countPath,
                string plusName, EventHandler plusClicked) {
                var rowLayout = new StackLayout {
                    Orientation = StackOrientation.Horizontal,
                    Margin = margin
                };
                RegisterName(nameScope, layoutName, rowLayout);
                // With no path, IsVisible keeps its default of true, so the row cannot be hidden
                // through binding.
                if (visibilityPath != null) {
                    rowLayout.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
                }

                // The 30-unit left margin indents every icon by the same amount, which keeps the
                // counters aligned down the card.
                var image = new Image {
                    Source = ImageSource.FromFile(imageSource),
                    HeightRequest = 20,
                    Margin = new Thickness(30, 0, 0, 0)
                };
                if (imageName != null) {
                    RegisterName(nameScope, imageName, image);
                }
                rowLayout.Children.Add(image);

                // The 44-unit horizontal margin on both sides of each button sets the gap around
                // the count label.
                var minusButton = new ImageButton {
                    Source = ImageSource.FromFile("menos.png"),
                    WidthRequest = 20,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(44, 0)
                };
                RegisterName(nameScope, minusName, minusButton);
                minusButton.Clicked += minusClicked;
                rowLayout.Children.Add(minusButton);

                var countLabel = new Label {
                    FontSize = 20,
                    TextColor = Color.Gray
                };
                RegisterName(nameScope, countName, countLabel);
                // The row never writes the label's text itself. The label shows whatever the
                // countPath property holds, and the buttons only raise the handlers passed in.
                countLabel.SetBinding(Label.TextProperty, countPath);
                rowLayout.Children.Add(countLabel);

                var plusButton = new ImageButton {
                    Source = ImageSource.FromFile("mas.png"),
                    WidthRequest = 20,
                    HeightRequest = 15,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(44, 0)
                };
                RegisterName(nameScope, plusName, plusButton);
                plusButton.Clicked += plusClicked;
                rowLayout.Children.Add(plusButton);

                return rowLayout;
            }

            /// <summary>
            /// Gives both bottom buttons the same look: centred, black background with white
            /// 12-point text, 10 units of side padding and 10 units of space above.
            /// </summary>
            private static Button CreateActionButton(string text) {
                return new Button {
                    Text = text,
                    FontSize = 12,
                    HorizontalOptions = LayoutOptions.Center,
                    Padding = new Thickness(10, 0),
                    TextColor = Color.White,
                    BackgroundColor = Color.Black,
                    Margin = new Thickness(0, 10, 0, 0)
                };
            }

            /// <summary>
            /// Adds the element to the cell's scope. If the element has no StyleId yet, the name is
            /// also copied into StyleId, so an existing StyleId is never overwritten. Elements
            /// built above have none, so the minus button for adults, for example, ends up with
            /// StyleId "menosAdultos".
            /// </summary>
            private static void RegisterName(INameScope nameScope, string name, Element element) {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null) {
                    element.StyleId = name;
                }
            }
        }
    }
}
