/*
 * Builds the page for adding a stop and supplies a factory for the row template that shows each
 * booked client. The constructor only loads the layout declared alongside this class. The template
 * creates a fresh set of controls each time a cell is needed. Each row has a small colored square
 * next to an expander. The expander's header holds the client's name and the adult, child and
 * infant counts, each count with its icon. The labels get their text from bindings on the cell's
 * BindingContext, so each row shows the item it is bound to.
 */
using XamarinApp.Models;
using XamarinApp.Services;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.UI.Views;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewParadaPage : ContentPage
    {
        public NewParadaPage()
        {
            // Loads the controls declared in the page markup; named elements cannot be used before
            // this call.
            InitializeComponent();
        }

        private DataTemplate CreateClienteTemplate()
        {
            // The lambda runs once for every cell created, so each row gets its own controls. A
            // single view cannot have two parents, so the rows cannot share one instance.
            return new DataTemplate(() =>
            {
                var nombreLabel = new Label
                {
                    FontSize = 25,
                    TextColor = Color.Gray
                };
                // The binding path is looked up by name at runtime, so a missing or misspelled
                // property leaves the label empty and throws no error.
                nombreLabel.SetBinding(Label.TextProperty, "NombreCliente");

                // The left margin of 20 leaves space between the client's name and the first
                // count.
                var adultosImage = new Image
                {
                    Source = "adultos.png",
                    HeightRequest = 20,
                    Margin = new Thickness(20, 0, 0, 0)
                };

                var adultosLabel = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Gray
                };
                adultosLabel.SetBinding(Label.TextProperty, "PaxAdultos");

                var ninosImage = new Image
                {
                    Source = "ninos.png",
                    HeightRequest = 20
                };

                var ninosLabel = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Gray
                };
                ninosLabel.SetBinding(Label.TextProperty, "PaxNinos");

                var bebesImage = new Image
                {
                    Source = "bebe.png",
                    HeightRequest = 20
                };

                var bebesLabel = new Label
                {
                    FontSize = 20,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Gray
                };
                bebesLabel.SetBinding(Label.TextProperty, "PaxBebes");

                var header = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };
                header.Children.Add(nombreLabel);
                header.Children.Add(adultosImage);
                header.Children.Add(adultosLabel);
                header.Children.Add(ninosImage);
                header.Children.Add(ninosLabel);
                header.Children.Add(bebesImage);
                header.Children.Add(bebesLabel);

                // The header built above is the part of the row that is always visible.
                var expander = new Expander
                {
                    Margin = new Thickness(10, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Header = header
                };

                // A fixed 15 by 15 orange square placed to the left of the expander in every row.
                var marker = new BoxView
                {
                    BackgroundColor = Color.FromHex("#FF9A31"),
                    HeightRequest = 15,
                    WidthRequest = 15
                };

                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0)
                };
                row.Children.Add(marker);
                row.Children.Add(expander);

                var frame = new Frame
                {
                    Margin = new Thickness(0, 10, 0, 0),
                    Padding = new Thickness(0),
                    Content = row
                };

                // The template must return a cell, so the framed row is wrapped in a ViewCell.
                return new ViewCell { View = frame };
            });
        }
    }
}
