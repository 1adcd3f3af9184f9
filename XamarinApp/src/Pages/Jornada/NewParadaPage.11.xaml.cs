/*
 * Builds in code the row template for the list of clients at a stop. CreateClienteTemplate returns
 * a DataTemplate whose factory makes a new view tree for each cell, with labels bound by property
 * name to that row's item. The item must therefore expose NombreCliente, PaxAdultos, PaxNinos and
 * PaxBebes. Each row is a framed horizontal strip: a small square marker beside an Expander whose
 * header holds the name and three icon and count pairs.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewParadaPage
    {
        /// <summary>
        /// Static, so it reads no page state and the same template can be built without an
        /// instance.
        /// </summary>
        private static DataTemplate CreateClienteTemplate()
        {
            return new DataTemplate(() =>
            {
                var nombreLabel = new Label
                {
                    FontSize = 25d,
                    TextColor = Color.Gray
                };
                // Binding paths are plain strings, so a misspelled or missing property leaves the
                // label empty instead of failing.
                nombreLabel.SetBinding(Label.TextProperty, "NombreCliente");

                // Only this first icon has a left margin, which separates the counts as a group
                // from the name.
                var adultosImage = new Image
                {
                    Source = "adultos.png",
                    HeightRequest = 20d,
                    Margin = new Thickness(20d, 0d, 0d, 0d)
                };

                // Vertical centring keeps the count text aligned with its 20-unit-high icon.
                var adultosLabel = new Label
                {
                    FontSize = 20d,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Gray
                };
                adultosLabel.SetBinding(Label.TextProperty, "PaxAdultos");

                var ninosImage = new Image
                {
                    Source = "ninos.png",
                    HeightRequest = 20d
                };

                var ninosLabel = new Label
                {
                    FontSize = 20d,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Gray
                };
                ninosLabel.SetBinding(Label.TextProperty, "PaxNinos");

                var bebesImage = new Image
                {
                    Source = "bebe.png",
                    HeightRequest = 20d
                };

                var bebesLabel = new Label
                {
                    FontSize = 20d,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Gray
                };
                bebesLabel.SetBinding(Label.TextProperty, "PaxBebes");

                // Child order is the left-to-right order on screen.
                var header = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        nombreLabel,
                        adultosImage,
                        adultosLabel,
                        ninosImage,
                        ninosLabel,
                        bebesImage,
                        bebesLabel
                    }
                };

                // Only Header is set here, so the Expander supplies the name and count row.
                var expander = new Expander
                {
                    Margin = new Thickness(10d, 0d, 10d, 0d),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Header = header
                };

                var marker = new BoxView
                {
                    BackgroundColor = Color.FromHex("#9BCD9B"),
                    HeightRequest = 15d,
                    WidthRequest = 15d
                };

                var content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0d),
                    Children =
                    {
                        marker,
                        expander
                    }
                };

                // The top margin spaces consecutive cards, and zero padding lets the white content
                // fill the frame.
                var frame = new Frame
                {
                    Margin = new Thickness(0d, 10d, 0d, 0d),
                    Padding = new Thickness(0d),
                    Content = content
                };

                // The factory runs for each cell, so no views are shared between rows.
                return new ViewCell { View = frame };
            });
        }
    }
}
