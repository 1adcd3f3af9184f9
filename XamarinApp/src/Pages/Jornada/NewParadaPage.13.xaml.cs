/*
 * Builds, in code, a client card made of a framed white row with a small fixed-colour square on
 * the left and an expander whose header shows a client name and three icon-and-count pairs. Each
 * label's text comes from a binding path, so one factory call yields a cell that fills itself from
 * the ViewCell's binding context.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewParadaPage : ContentPage
    {
        /// <summary>
        /// Each call builds a fresh view tree, so cells share no controls; the bound paths must
        /// match property names on the item type, or the labels stay empty.
        /// </summary>
        private static object CrearCeldaCliente()
        {
            // Not bound to any data, so every card shows the same colour.
            var marcador = new BoxView
            {
                BackgroundColor = Color.FromRgb(155, 205, 155),
                HeightRequest = 15,
                WidthRequest = 15
            };

            var encabezado = new StackLayout { Orientation = StackOrientation.Horizontal };

            var nombreCliente = new Label { FontSize = 25, TextColor = Color.Gray };
            nombreCliente.SetBinding(Label.TextProperty, "NombreCliente");
            encabezado.Children.Add(nombreCliente);

            // The 20-unit left margin sets the counts apart from the name.
            encabezado.Children.Add(new Image
            {
                Source = "adultos.png",
                HeightRequest = 20,
                Margin = new Thickness(20, 0, 0, 0)
            });
            encabezado.Children.Add(CrearEtiquetaPasajeros("PaxAdultos"));

            encabezado.Children.Add(new Image { Source = "ninos.png", HeightRequest = 20 });
            encabezado.Children.Add(CrearEtiquetaPasajeros("PaxNinos"));

            encabezado.Children.Add(new Image { Source = "bebe.png", HeightRequest = 20 });
            encabezado.Children.Add(CrearEtiquetaPasajeros("PaxBebes"));

            var expander = new Expander
            {
                Margin = new Thickness(10, 0, 10, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Header = encabezado
            };

            var contenido = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.White,
                Padding = new Thickness(0)
            };
            // Added before the expander, so the marker sits at the left of the row.
            contenido.Children.Add(marcador);
            contenido.Children.Add(expander);

            // Zero padding lets the white row fill the frame; the 10-unit top margin spaces
            // stacked cards.
            var marco = new Frame
            {
                Margin = new Thickness(0, 10, 0, 0),
                Padding = new Thickness(0),
                Content = contenido
            };

            return new ViewCell { View = marco };
        }

        /// <summary>
        /// The ruta value is passed straight to SetBinding as the binding path.
        /// </summary>
        private static Label CrearEtiquetaPasajeros(string ruta)
        {
            var etiqueta = new Label
            {
                FontSize = 20,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Gray
            };
            etiqueta.SetBinding(Label.TextProperty, ruta);
            return etiqueta;
        }
    }
}
