/*
 * Builds, in code, the visual row for one customer in a list: a ViewCell holding a framed card
 * with a colored marker, the customer name, an expandable pickup-point text, three counter rows
 * and a confirm button. LoadDataTemplate creates every view fresh on each call and binds texts to
 * properties of the row's binding context. Each button's Clicked event goes to a handler on root,
 * and each button also binds CommandParameter to the whole row item, so the sender that reaches a
 * shared handler carries that row's item. The buttons and count labels are registered by name in a
 * name scope owned by the cell.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XamarinApp.Pages.Controls;

namespace XamarinApp.Pages.Jornada
{
    public partial class ConteoEntradasPage : ContentPage
    {
        private sealed partial class CustomerCellTemplate
        {
            /// <summary>
            /// Each call yields a new ViewCell with its own views, so nothing is shared between
            /// rows; the name scope below is likewise created per call.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Color takes components in the 0 to 1 range, so 155f / 255f is about 0.61 for
                // each of red and blue, 205f / 255f about 0.80 for green, and alpha 1 is fully
                // opaque.
                var colorMarker = new BoxView
                {
                    BackgroundColor = new Color(155f / 255f, 205f / 255f, 155f / 255f, 1),
                    HeightRequest = 15d,
                    WidthRequest = 15d
                };

                var nombreClienteLabel = new Label
                {
                    FontSize = 25d,
                    TextColor = Color.Gray
                };
                // The binding path is resolved against the cell's BindingContext, that is the row
                // item.
                nombreClienteLabel.SetBinding(Label.TextProperty, "NombreCliente");

                var puntoRecogida = new ExpandParagraphControl();
                puntoRecogida.SetBinding(ExpandParagraphControl.TextProperty, "CodigoPuntoRecogida");
                puntoRecogida.TextFontSize = 25d;
                puntoRecogida.TextColor = Color.Gray;
                puntoRecogida.SetValue(ExpandParagraphControl.DefaultVisibleLinesProperty, 1);

                // The three counter rows share one layout order: icon, minus button, count label,
                // plus button. The handlers come from root, so one method serves every row, and
                // the CommandParameter binding tells rows apart.
                var menosAdultos = CreateLessButton(root.OnLessAdults);
                // Binds this label's text to the row item's property named "Ad".
                var nAdultsText = CreateCountLabel("Ad");
                var masAdultos = CreateMoreButton(root.OnMoreAdults);
                var adultosRow = new StackLayout { Orientation = StackOrientation.Horizontal };
                adultosRow.Children.Add(CreateIcon("adultos.png"));
                adultosRow.Children.Add(menosAdultos);
                adultosRow.Children.Add(nAdultsText);
                adultosRow.Children.Add(masAdultos);

                var menosNinos = CreateLessButton(root.OnLessKids);
                var nKidsText = CreateCountLabel("Ni");
                var masNinos = CreateMoreButton(root.OnMoreKids);
                // Thickness(0, 10, 0, 0) is left, top, right, bottom, so the kids and babies rows
                // get 10 units above them, while the adults row has no margin.
                var ninosRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                ninosRow.Children.Add(CreateIcon("ninos.png"));
                ninosRow.Children.Add(menosNinos);
                ninosRow.Children.Add(nKidsText);
                ninosRow.Children.Add(masNinos);

                var menosBebes = CreateLessButton(root.OnLessBabies);
                var nBabiesText = CreateCountLabel("Bb");
                var masBebes = CreateMoreButton(root.OnMoreBabies);
                var bebesRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                bebesRow.Children.Add(CreateIcon("bebe.png"));
                bebesRow.Children.Add(menosBebes);
                bebesRow.Children.Add(nBabiesText);
                bebesRow.Children.Add(masBebes);

                // Padding Thickness(10, 0) means 10 left and right and 0 top and bottom.
                var confirmarButton = new Button
                {
                    FontSize = 12d,
                    Text = "CONFIRMAR CLIENTE",
                    HorizontalOptions = LayoutOptions.Center,
                    Padding = new Thickness(10, 0),
                    TextColor = Color.White,
                    BackgroundColor = Color.Black,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                confirmarButton.Clicked += root.ConfirmarButton_Clicked;
                // The path "." binds CommandParameter to the BindingContext itself, so the sender
                // seen by ConfirmarButton_Clicked holds the whole customer item rather than one
                // property.
                confirmarButton.SetBinding(Button.CommandParameterProperty, ".");

                var detalle = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0)
                };
                detalle.Children.Add(nombreClienteLabel);
                detalle.Children.Add(puntoRecogida);
                detalle.Children.Add(adultosRow);
                detalle.Children.Add(ninosRow);
                detalle.Children.Add(bebesRow);
                detalle.Children.Add(confirmarButton);

                // This horizontal stack puts the 15 by 15 marker to the left of the vertical
                // detail column.
                var contenido = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0)
                };
                contenido.Children.Add(colorMarker);
                contenido.Children.Add(detalle);

                var frame = new Frame
                {
                    Margin = new Thickness(0, 10, 0, 0),
                    Padding = new Thickness(0),
                    Content = contenido
                };

                var cell = new ViewCell();
                // A new NameScope per cell lets names such as "nAdultsText" repeat in every row
                // without clashing.
                var namescope = new NameScope();
                NameScope.SetNameScope(cell, namescope);
                Register(namescope, menosAdultos, "menosAdultos");
                Register(namescope, nAdultsText, "nAdultsText");
                Register(namescope, masAdultos, "masAdultos");
                Register(namescope, menosNinos, "menosNinos");
                Register(namescope, nKidsText, "nKidsText");
                Register(namescope, masNinos, "masNinos");
                Register(namescope, menosBebes, "menosBebes");
                Register(namescope, nBabiesText, "nBabiesText");
                Register(namescope, masBebes, "masBebes");
                // Only the buttons and count labels are registered; the name label, pickup text,
                // icons and layouts cannot be found by name.
                Register(namescope, confirmarButton, "ConfirmarButton");

                // The frame becomes the cell's single root view.
                cell.View = frame;
                return cell;
            }

            private static Image CreateIcon(string source)
            {
                var image = new Image
                {
                    HeightRequest = 20d,
                    Margin = new Thickness(30, 0, 0, 0)
                };
                // ConvertFromInvariantString turns the file-name string into an ImageSource, as
                // XAML does for a Source attribute.
                image.SetValue(Image.SourceProperty, new ImageSourceConverter().ConvertFromInvariantString(source));
                return image;
            }

            /// <summary>
            /// Thickness(44, 0) gives 44 units left and right and none above or below. Only a width
            /// is requested here, whereas CreateMoreButton also requests a height of 15.
            /// </summary>
            private static ImageButton CreateLessButton(EventHandler clicked)
            {
                var button = new ImageButton
                {
                    WidthRequest = 20d,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(44, 0)
                };
                button.SetValue(ImageButton.SourceProperty, new ImageSourceConverter().ConvertFromInvariantString("menos.png"));
                // The click is wired as an event, not as a Command, so the handler receives the
                // button as sender.
                button.Clicked += clicked;
                button.SetBinding(ImageButton.CommandParameterProperty, ".");
                return button;
            }

            private static ImageButton CreateMoreButton(EventHandler clicked)
            {
                var button = new ImageButton
                {
                    WidthRequest = 20d,
                    HeightRequest = 15d,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(44, 0)
                };
                button.SetValue(ImageButton.SourceProperty, new ImageSourceConverter().ConvertFromInvariantString("mas.png"));
                button.Clicked += clicked;
                button.SetBinding(ImageButton.CommandParameterProperty, ".");
                return button;
            }

            /// <summary>
            /// path is a binding path on the row item, for example "Ad" for the adults label.
            /// </summary>
            private static Label CreateCountLabel(string path)
            {
                var label = new Label
                {
                    FontSize = 20d,
                    TextColor = Color.Gray
                };
                label.SetBinding(Label.TextProperty, path);
                return label;
            }

            private static void Register(INameScope namescope, Element element, string name)
            {
                namescope.RegisterName(name, element);
                // An existing StyleId is kept; only a null one is filled with the registered name,
                // for example "masBebes".
                if (element.StyleId == null)
                    element.StyleId = name;
            }
        }
    }
}
