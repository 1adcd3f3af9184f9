/*
 * Builds in code the list template for one reservation row: a small square coloured by the item's
 * status, beside an expander whose header holds the client name and agency, the adult, child and
 * infant counts, and a second row of counts for extras. Every label, icon colour and visibility
 * flag binds by property name to the row's binding context, so the items shown must expose those
 * names. Each extra has one visibility flag that its icon and its count both bind to. The factory
 * lambda builds a fresh set of controls for each cell, and each cell is wrapped in a Frame that
 * spaces the rows apart.
 */
#pragma warning disable IL2026

using Xamarin.Forms;
using Xamarin.Essentials;
using Plugin.Media.Abstractions;
using Plugin.Media;
using Plugin.SimpleAudioPlayer;
using System.Timers;
using DevExpress.XamarinForms.CollectionView;
using Plugin.Geolocator;
using Expander = Xamarin.CommunityToolkit.UI.Views.Expander;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewStoppagePage : ContentPage
    {

        /// <summary>
        /// Takes no parameters and reads no page state, so each row's content comes only from the
        /// bindings set inside the template.
        /// </summary>
        DataTemplate LoadDataTemplate()

        {
            // The lambda runs for each cell the list creates, so every row gets its own controls;
            // one control instance can have only one parent and cannot be shared across rows.
            return new DataTemplate(() =>
            {
                // Made horizontal below, so this stack places the status square to the left and
                // the expander after it.
                var grid = new StackLayout()
                {
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0)
                };

                // An empty 15 by 15 square; its only content is the background colour bound to
                // ColorEstado.
                var GridReservation = new BoxView()
                {
                    HeightRequest = 15,
                    WidthRequest = 15
                };


                grid.Orientation = StackOrientation.Horizontal;

                // FillAndExpand lets the expander take the width left after the square, and the
                // side margins of 10 keep its text away from the square and the frame edge.
                var headerExpander = new Expander()
                {
                    Margin = new Thickness(10, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                };


                // Stacks two rows: client details with passenger counts first, then the extras.
                var header = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                };

                // Puts the name above the agency text; this stack is the first item of the
                // passenger row.
                var DetalleCliente = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                };

                // Holds the client details followed by three icon and count pairs, in the order
                // adults, children, infants.
                var DetalleSalidasAdultosNinosBebes = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                };

                // Holds six icon and count pairs for extras, each shown or hidden by its own flag.
                var DetalleSalidasExtras = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                };


                // The left margin of 20 separates the passenger counts from the client text; the
                // child and infant icons have no margin, so they follow the previous count
                // directly.
                Image IconHuespedesAdultos = new Image
                {
                    Source = ImageSource.FromFile("adultos.png"),
                    HeightRequest = 20,
                    Margin = new Thickness(20, 0, 0, 0),
                };

                Image IconHuespedesNinos = new Image
                {
                    Source = ImageSource.FromFile("ninos.png"),
                    HeightRequest = 20,

                };

                Image IconHuespedesBebes = new Image
                {
                    Source = ImageSource.FromFile("bebe.png"),
                    HeightRequest = 20,

                };


                // Every extras icon, the first included, has a left margin of 20, which separates
                // one pair from the next.
                Image IconGolf = new Image
                {
                    Source = ImageSource.FromFile("golf.png"),
                    HeightRequest = 20,
                    Margin = new Thickness(20, 0, 0, 0),
                };

                Image IconBicicletas = new Image
                {
                    Source = ImageSource.FromFile("bici.png"),
                    HeightRequest = 20,
                    Margin = new Thickness(20, 0, 0, 0),
                };

                Image IconSillaRuedas = new Image
                {
                    Source = ImageSource.FromFile("silla_ruedas.png"),
                    HeightRequest = 20,
                    Margin = new Thickness(20, 0, 0, 0),
                };

                Image IconSillaBebes = new Image
                {
                    Source = ImageSource.FromFile("silla_bebe.png"),
                    HeightRequest = 20,
                    Margin = new Thickness(20, 0, 0, 0),
                };

                Image IconSillaNinos = new Image
                {
                    Source = ImageSource.FromFile("silla_ninos.png"),
                    HeightRequest = 20,
                    Margin = new Thickness(20, 0, 0, 0),
                };

                Image IconElevador = new Image
                {
                    Source = ImageSource.FromFile("elevador.png"),
                    HeightRequest = 20,
                    Margin = new Thickness(20, 0, 0, 0),
                };

                // Shows the client name at size 25, the largest text in the row.
                Label line = new Label
                {
                    FontSize = 25
                };

                // Bound to ClienteAgencia below, so it shows the agency text under the name.
                Label linefecha = new Label
                {
                    FontSize = 15
                };

                // CenterAndExpand centres each count vertically against its 20-high icon.
                Label CantHuespedesAdultos = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };

                Label CantHuespedesNinos = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };

                Label CantHuespedesBebes = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };



                Label CantGolf = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };

                Label CantBicicletas = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };

                Label CantSillaRuedas = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };

                Label CantSillaBebes = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };

                Label CantSillaNinos = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };

                Label CantElevador = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                };
                // All row text is gray; only the status square carries colour.
                line.TextColor = Color.Gray;
                linefecha.TextColor = Color.Gray;
                CantHuespedesAdultos.TextColor = Color.Gray;
                CantHuespedesNinos.TextColor = Color.Gray;
                CantHuespedesBebes.TextColor = Color.Gray;

                CantGolf.TextColor = Color.Gray;
                CantBicicletas.TextColor = Color.Gray;
                CantSillaRuedas.TextColor = Color.Gray;
                CantSillaBebes.TextColor = Color.Gray;
                CantSillaNinos.TextColor = Color.Gray;
                CantElevador.TextColor = Color.Gray;


                // Bindings
                GridReservation.SetBinding(BoxView.BackgroundColorProperty, "ColorEstado");

                // Binding paths are plain strings resolved against each item when the row binds,
                // so a misspelt or missing property name compiles and only shows up as a blank
                // label.
                line.SetBinding(Label.TextProperty, "NombreCliente");
                linefecha.SetBinding(Label.TextProperty, "ClienteAgencia");

                // The passenger icons and counts get no visibility binding, so they are shown in
                // every row.
                CantHuespedesAdultos.SetBinding(Label.TextProperty, "PaxAdultos");
                CantHuespedesNinos.SetBinding(Label.TextProperty, "PaxNinos");
                CantHuespedesBebes.SetBinding(Label.TextProperty, "PaxBebes");

                CantGolf.SetBinding(Label.TextProperty, "Golf");
                CantBicicletas.SetBinding(Label.TextProperty, "Bicicletas");
                CantSillaRuedas.SetBinding(Label.TextProperty, "SillaRuedas");
                CantSillaBebes.SetBinding(Label.TextProperty, "SillaBebes");
                CantSillaNinos.SetBinding(Label.TextProperty, "SillaNinos");
                CantElevador.SetBinding(Label.TextProperty, "Elevador");

                // Each flag is bound as a boolean; when it is false the icon is hidden, and
                // because a StackLayout gives no space to hidden children, the remaining pairs
                // move left.
                IconGolf.SetBinding(Image.IsVisibleProperty, "GolfMostrar");
                IconBicicletas.SetBinding(Image.IsVisibleProperty, "BicicletasMostrar");
                IconSillaRuedas.SetBinding(Image.IsVisibleProperty, "SillaRuedasMostrar");
                IconSillaBebes.SetBinding(Image.IsVisibleProperty, "SillaBebesMostrar");
                IconSillaNinos.SetBinding(Image.IsVisibleProperty, "SillaNinosMostrar");
                IconElevador.SetBinding(Image.IsVisibleProperty, "ElevadorMostrar");

                // The counts use the same flags as their icons above, so each icon and its number
                // appear or disappear together.
                CantGolf.SetBinding(Label.IsVisibleProperty, "GolfMostrar");
                CantBicicletas.SetBinding(Label.IsVisibleProperty, "BicicletasMostrar");
                CantSillaRuedas.SetBinding(Label.IsVisibleProperty, "SillaRuedasMostrar");
                CantSillaBebes.SetBinding(Label.IsVisibleProperty, "SillaBebesMostrar");
                CantSillaNinos.SetBinding(Label.IsVisibleProperty, "SillaNinosMostrar");
                CantElevador.SetBinding(Label.IsVisibleProperty, "ElevadorMostrar");

                // Added first, so the status square is the leftmost element.
                grid.Children.Add(GridReservation);

                DetalleCliente.Children.Add(line);
                DetalleCliente.Children.Add(linefecha);

                // The client details go in before the icons, so the name sits at the left of the
                // passenger row.
                DetalleSalidasAdultosNinosBebes.Children.Add(DetalleCliente);
                DetalleSalidasAdultosNinosBebes.Children.Add(IconHuespedesAdultos);
                DetalleSalidasAdultosNinosBebes.Children.Add(CantHuespedesAdultos);
                DetalleSalidasAdultosNinosBebes.Children.Add(IconHuespedesNinos);
                DetalleSalidasAdultosNinosBebes.Children.Add(CantHuespedesNinos);
                DetalleSalidasAdultosNinosBebes.Children.Add(IconHuespedesBebes);
                DetalleSalidasAdultosNinosBebes.Children.Add(CantHuespedesBebes);

                // Order matters here: the passenger row is added before the extras row, so it
                // appears on top.
                header.Children.Add(DetalleSalidasAdultosNinosBebes);

                DetalleSalidasExtras.Children.Add(IconGolf);
                DetalleSalidasExtras.Children.Add(CantGolf);

                DetalleSalidasExtras.Children.Add(IconBicicletas);
                DetalleSalidasExtras.Children.Add(CantBicicletas);

                DetalleSalidasExtras.Children.Add(IconSillaRuedas);
                DetalleSalidasExtras.Children.Add(CantSillaRuedas);

                DetalleSalidasExtras.Children.Add(IconSillaBebes);
                DetalleSalidasExtras.Children.Add(CantSillaBebes);

                DetalleSalidasExtras.Children.Add(IconSillaNinos);
                DetalleSalidasExtras.Children.Add(CantSillaNinos);

                DetalleSalidasExtras.Children.Add(IconElevador);
                DetalleSalidasExtras.Children.Add(CantElevador);

                header.Children.Add(DetalleSalidasExtras);
                // The whole two-row stack becomes the expander's header, which is the part always
                // on screen.
                headerExpander.Header = header;

                // Added after the square, so the expander fills the space to its right.
                grid.Children.Add(headerExpander);

                // The top margin of 10 separates rows, and zero padding lets the white stack fill
                // the frame; cell-based lists such as ListView need the template to return a
                // ViewCell.
                return new ViewCell { View = new Frame { Margin = new Thickness(0, 10, 0, 0), Padding = new Thickness(0), Content = grid } };
            });
        }



    }
}
