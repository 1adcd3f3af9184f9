/*
 * Builds in code the template for one client card: a framed cell with a coloured strip beside the
 * client's name, pickup code, three counter rows (adults, children, babies) and an update button.
 * Every view binds to the card's item, reading NombreCliente, CodigoPuntoRecogida, Ad, Ni and Bb.
 * Each plus, minus and update button gets that whole item as its CommandParameter, so the Clicked
 * handlers wired here can tell which client was tapped. Each cell also gets its own name scope, so
 * its controls can be found by name within that card only.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Pages.Controls;

namespace XamarinApp.Pages.Jornada
{
    public partial class ConteoEntradasPage : ContentPage
    {
        /// <summary>
        /// The factory lambda runs once for each cell the list creates, so every card gets fresh
        /// control instances and its own name scope rather than sharing them.
        /// </summary>
        private DataTemplate CreateClienteTemplate()
        {
            return new DataTemplate(() =>
            {
                // Fixed-colour 15x15 marker placed to the left of the card's content.
                var marca = new BoxView
                {
                    BackgroundColor = Color.FromRgb(155, 205, 155),
                    HeightRequest = 15,
                    WidthRequest = 15
                };

                var nombreCliente = new Label
                {
                    FontSize = 25,
                    TextColor = Color.Gray
                };
                nombreCliente.SetBinding(Label.TextProperty, "NombreCliente");

                // The pickup code binds through the control's own TextProperty, and the
                // visible-line count is set to 1 directly on its bindable property.
                var codigoPunto = new ExpandParagraphControl();
                codigoPunto.SetBinding(ExpandParagraphControl.TextProperty, "CodigoPuntoRecogida");
                codigoPunto.TextFontSize = 25;
                codigoPunto.TextColor = Color.Gray;
                codigoPunto.SetValue(ExpandParagraphControl.DefaultVisibleLinesProperty, 1);

                var adultosIcono = new Image
                {
                    Source = "adultos.png",
                    HeightRequest = 20,
                    Margin = new Thickness(30, 0, 0, 0)
                };
                // Minus button for adults; the 44-unit horizontal margin applies on both sides,
                // spacing it from the icon and the count.
                var menosAdultos = new ImageButton
                {
                    Source = "menos.png",
                    WidthRequest = 20,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(44, 0)
                };
                menosAdultos.Clicked += OnLessAdults;
                // Path "." binds to the BindingContext itself, so the parameter is the whole
                // client item of this card rather than one of its properties.
                menosAdultos.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nAdultsText = new Label
                {
                    FontSize = 20,
                    TextColor = Color.Gray
                };
                // The shown count follows the item's Ad property; a change appears on screen only
                // if the item raises PropertyChanged for Ad.
                nAdultsText.SetBinding(Label.TextProperty, "Ad");
                var masAdultos = new ImageButton
                {
                    Source = "mas.png",
                    WidthRequest = 20,
                    HeightRequest = 15,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(44, 0)
                };
                masAdultos.Clicked += OnMoreAdults;
                masAdultos.SetBinding(ImageButton.CommandParameterProperty, ".");
                // Row order is icon, minus, count, plus; the children and babies rows repeat this
                // layout.
                var filaAdultos = new StackLayout { Orientation = StackOrientation.Horizontal };
                filaAdultos.Children.Add(adultosIcono);
                filaAdultos.Children.Add(menosAdultos);
                filaAdultos.Children.Add(nAdultsText);
                filaAdultos.Children.Add(masAdultos);

                // The children row repeats the adults layout, bound to Ni, with a 10-unit top
                // margin separating it from the row above.
                var ninosIcono = new Image
                {
                    Source = "ninos.png",
                    HeightRequest = 20,
                    Margin = new Thickness(30, 0, 0, 0)
                };
                var menosNinos = new ImageButton
                {
                    Source = "menos.png",
                    WidthRequest = 20,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(44, 0)
                };
                menosNinos.Clicked += OnLessKids;
                menosNinos.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nKidsText = new Label
                {
                    FontSize = 20,
                    TextColor = Color.Gray
                };
                nKidsText.SetBinding(Label.TextProperty, "Ni");
                var masNinos = new ImageButton
                {
                    Source = "mas.png",
                    WidthRequest = 20,
                    HeightRequest = 15,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(44, 0)
                };
                masNinos.Clicked += OnMoreKids;
                masNinos.SetBinding(ImageButton.CommandParameterProperty, ".");
                var filaNinos = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                filaNinos.Children.Add(ninosIcono);
                filaNinos.Children.Add(menosNinos);
                filaNinos.Children.Add(nKidsText);
                filaNinos.Children.Add(masNinos);

                // The babies row uses the same layout bound to Bb.
                var bebeIcono = new Image
                {
                    Source = "bebe.png",
                    HeightRequest = 20,
                    Margin = new Thickness(30, 0, 0, 0)
                };
                var menosBebes = new ImageButton
                {
                    Source = "menos.png",
                    WidthRequest = 20,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(44, 0)
                };
                menosBebes.Clicked += OnLessBabies;
                menosBebes.SetBinding(ImageButton.CommandParameterProperty, ".");
                var nBabiesText = new Label
                {
                    FontSize = 20,
                    TextColor = Color.Gray
                };
                nBabiesText.SetBinding(Label.TextProperty, "Bb");
                var masBebes = new ImageButton
                {
                    Source = "mas.png",
                    WidthRequest = 20,
                    HeightRequest = 15,
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(44, 0)
                };
                masBebes.Clicked += OnMoreBabies;
                masBebes.SetBinding(ImageButton.CommandParameterProperty, ".");
                var filaBebes = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                filaBebes.Children.Add(bebeIcono);
                filaBebes.Children.Add(menosBebes);
                filaBebes.Children.Add(nBabiesText);
                filaBebes.Children.Add(masBebes);

                // Button that triggers the save for this card's client.
                var confirmarButton = new Button
                {
                    FontSize = 12,
                    Text = "ACTUALIZAR CLIENTE",
                    HorizontalOptions = LayoutOptions.Center,
                    Padding = new Thickness(10, 0),
                    TextColor = Color.White,
                    BackgroundColor = Color.Black,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                confirmarButton.Clicked += ConfirmarButton_Clicked;
                // Like the counter buttons, the update button carries the card's item so its
                // handler knows which client to save.
                confirmarButton.SetBinding(Button.CommandParameterProperty, ".");

                // Vertical order: name, pickup code, adults, children, babies, then the update
                // button.
                var contenido = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0)
                };
                contenido.Children.Add(nombreCliente);
                contenido.Children.Add(codigoPunto);
                contenido.Children.Add(filaAdultos);
                contenido.Children.Add(filaNinos);
                contenido.Children.Add(filaBebes);
                contenido.Children.Add(confirmarButton);

                // Horizontal row that puts the marker strip to the left of the content column.
                var fila = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0)
                };
                fila.Children.Add(marca);
                fila.Children.Add(contenido);

                // The 10-unit top margin spaces consecutive cards apart; zero padding lets the
                // white row fill the frame.
                var marco = new Frame
                {
                    Margin = new Thickness(0, 10, 0, 0),
                    Padding = new Thickness(0),
                    Content = fila
                };

                // Wrapping the card in a ViewCell makes the template produce a cell whose View is
                // the framed card.
                var cell = new ViewCell { View = marco };

                // A new scope per cell keeps the ten names below unique within each card.
                // NameScope.RegisterName throws if a name is registered twice in the same scope,
                // so sharing one scope across cards would fail on the second card.
                INameScope scope = new NameScope();
                NameScope.SetNameScope(cell, scope);
                // Registers the element under the name. It also copies the name into StyleId, but
                // only when StyleId is still null, so an identifier already set on the element is
                // kept.
                void Register(string name, Element element)
                {
                    scope.RegisterName(name, element);
                    if (element.StyleId == null)
                        element.StyleId = name;
                }
                // Only the counter buttons, count labels and update button are registered; the
                // icons, name label, pickup code and layouts cannot be found by name.
                Register("menosAdultos", menosAdultos);
                Register("nAdultsText", nAdultsText);
                Register("masAdultos", masAdultos);
                Register("menosNinos", menosNinos);
                Register("nKidsText", nKidsText);
                Register("masNinos", masNinos);
                Register("menosBebes", menosBebes);
                Register("nBabiesText", nBabiesText);
                Register("masBebes", masBebes);
                Register("ConfirmarButton", confirmarButton);

                // The same cell structure is returned for every item; only its BindingContext
                // differs between cards.
                return cell;
            });
        }
    }
}
