/*
 * Builds, in code, the list cell for one pickup stop: a card with a small status-colour square
 * beside an expander whose header shows the client, the agency, passenger counts and optional
 * extras. Every colour, text and visibility value is bound by property-path string to the cell's
 * binding context, so one template serves every stop in the list. LoadDataTemplate assembles the
 * view tree from the innermost pieces outward. CreateLabel and CreateCountLabel make the gray
 * bound labels, and AddExtra appends an icon-and-count pair that shows or hides with a flag
 * property.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewStoppagePageProveedor : global::Xamarin.Forms.ContentPage
    {
        private object LoadDisabledDesgloseItemTemplate() => new StopCellTemplate().LoadDataTemplate();

        /// <summary>
        /// The counting card: client, one row per count with minus and plus buttons wired to this
        /// page's handlers, and the supplements and confirm buttons. Each count label is named in
        /// the cell's own NameScope, where its handlers look it up.
        /// </summary>
        private object LoadDesgloseItemTemplate()
        {
            INameScope nameScope = new NameScope();
            var column = new StackLayout { BackgroundColor = Color.White };
            var name = new Label { FontSize = 25, TextColor = Color.Gray };
            name.SetBinding(Label.TextProperty, "NombreCliente");
            var agency = new Label { FontSize = 10, TextColor = Color.Gray };
            agency.SetBinding(Label.TextProperty, "ClienteAgencia");
            column.Children.Add(name);
            column.Children.Add(agency);
            void AddRow(string image, string countPath, string countName, string visiblePath, System.EventHandler minus, System.EventHandler plus)
            {
                var row = new StackLayout { Orientation = StackOrientation.Horizontal };
                if (visiblePath != null) row.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
                var less = new ImageButton { Source = "menos.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                less.Clicked += minus;
                var more = new ImageButton { Source = "mas.png", WidthRequest = 20, BackgroundColor = Color.Transparent, Margin = new Thickness(44, 0) };
                more.Clicked += plus;
                var count = new Label { FontSize = 20, TextColor = Color.Gray };
                count.SetBinding(Label.TextProperty, countPath);
                nameScope.RegisterName(countName, count);
                row.Children.Add(new Image { Source = image, HeightRequest = 20, Margin = new Thickness(30, 0, 0, 0) });
                row.Children.Add(less);
                row.Children.Add(count);
                row.Children.Add(more);
                column.Children.Add(row);
            }
            AddRow("adultos.png", "PaxAdultos", "nAdultsText", null, menosAdultos_Clicked, masAdultos_Clicked);
            AddRow("ninos.png", "PaxNinos", "nKidsText", null, menosNinos_Clicked, masNinos_Clicked);
            AddRow("bebe.png", "PaxBebes", "nBabiesText", null, menosBebes_Clicked, masBebes_Clicked);
            AddRow("golf.png", "Golf", "nGolfText", "GolfMostrar", menosGolf_Clicked, masGolf_Clicked);
            AddRow("bici.png", "Bicicletas", "nBikesText", "BicicletasMostrar", menosBici_Clicked, masBicis_Clicked);
            AddRow("silla_ruedas.png", "SillaRuedas", "nRuedasText", "SillaRuedasMostrar", menosSillaRuedas_Clicked, masSillaRuedas_Clicked);
            AddRow("silla_bebe.png", "SillaBebes", "nSillaBebesText", "SillaBebesMostrar", menosSillaBebes_Clicked, masSillaBebes_Clicked);
            AddRow("silla_ninos.png", "SillaNinos", "nSillaNinosText", "SillaNinosMostrar", menosSillaNinos_Clicked, masSillaNinos_Clicked);
            AddRow("elevador.png", "Elevador", "nElevadorText", "ElevadorMostrar", menosElevador_Clicked, masElevador_Clicked);
            var supplements = new Button { Text = "Ver Suplementos", TextColor = Color.White, BackgroundColor = Color.Black };
            supplements.Clicked += MostrarSuplementosButton_Clicked;
            var confirm = new Button { Text = "Confirmar Cliente", TextColor = Color.White, BackgroundColor = Color.Black };
            confirm.Clicked += ConfirmarButton_Clicked;
            column.Children.Add(supplements);
            column.Children.Add(confirm);
            var card = new StackLayout { Orientation = StackOrientation.Horizontal, BackgroundColor = Color.White };
            var state = new BoxView { HeightRequest = 15, WidthRequest = 15 };
            state.SetBinding(VisualElement.BackgroundColorProperty, "ColorEstado");
            card.Children.Add(state);
            card.Children.Add(column);
            var cell = new ViewCell { View = new Frame { Margin = new Thickness(0, 10, 0, 0), Padding = new Thickness(0), Content = card } };
            NameScope.SetNameScope(cell, nameScope);
            return cell;
        }

        private sealed partial class StopCellTemplate
        {
            /// <summary>
            /// Each call creates a fresh ViewCell and view tree, so no views are shared between
            /// rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var statusBox = new BoxView
                {
                    HeightRequest = 15.0,
                    WidthRequest = 15.0
                };
                // Only the colour comes from the stop; the square stays fixed at 15 by 15.
                statusBox.SetBinding(VisualElement.BackgroundColorProperty, "ColorEstado");

                var clientInfo = new StackLayout { Orientation = StackOrientation.Vertical };
                clientInfo.Children.Add(CreateLabel("NombreCliente", 25.0));
                clientInfo.Children.Add(CreateLabel("ClienteAgencia", 15.0));

                // The name and agency block sits left of the counts, and the 20-unit left margin
                // on the adult icon keeps them apart.
                var passengers = new StackLayout { Orientation = StackOrientation.Horizontal };
                passengers.Children.Add(clientInfo);
                passengers.Children.Add(new Image
                {
                    Source = "adultos.png",
                    HeightRequest = 20.0,
                    Margin = new Thickness(20.0, 0.0, 0.0, 0.0)
                });
                passengers.Children.Add(CreateCountLabel("PaxAdultos"));
                passengers.Children.Add(new Image { Source = "ninos.png", HeightRequest = 20.0 });
                passengers.Children.Add(CreateCountLabel("PaxNinos"));
                passengers.Children.Add(new Image { Source = "bebe.png", HeightRequest = 20.0 });
                passengers.Children.Add(CreateCountLabel("PaxBebes"));

                // Each AddExtra call adds two children, so this row ends up with six
                // icon-and-count pairs.
                var extras = new StackLayout { Orientation = StackOrientation.Horizontal };
                AddExtra(extras, "golf.png", "Golf", "GolfMostrar");
                AddExtra(extras, "bici.png", "Bicicletas", "BicicletasMostrar");
                AddExtra(extras, "silla_ruedas.png", "SillaRuedas", "SillaRuedasMostrar");
                AddExtra(extras, "silla_bebe.png", "SillaBebes", "SillaBebesMostrar");
                AddExtra(extras, "silla_ninos.png", "SillaNinos", "SillaNinosMostrar");
                AddExtra(extras, "elevador.png", "Elevador", "ElevadorMostrar");

                // Stacks the passenger row above the extras row to form the expander's header.
                var header = new StackLayout { Orientation = StackOrientation.Vertical };
                header.Children.Add(passengers);
                header.Children.Add(extras);

                var expander = new Expander
                {
                    Margin = new Thickness(10.0, 0.0, 10.0, 0.0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    Header = header
                };

                // The status square stays at the left edge, and the expander fills the remaining
                // width through FillAndExpand.
                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0)
                };
                row.Children.Add(statusBox);
                row.Children.Add(expander);

                // The 10-unit top margin spaces consecutive cards, and zero padding lets the row
                // reach the frame's edges.
                var frame = new Frame
                {
                    Margin = new Thickness(0.0, 10.0, 0.0, 0.0),
                    Padding = new Thickness(0),
                    Content = row
                };

                return new ViewCell { View = frame };
            }

            private static Label CreateLabel(string textPath, double fontSize)
            {
                var label = new Label
                {
                    FontSize = fontSize,
                    TextColor = Color.Gray
                };
                label.SetBinding(Label.TextProperty, textPath);
                return label;
            }

            /// <summary>
            /// Count labels use size 20 and CenterAndExpand so the numbers line up vertically with
            /// the 20-high icons beside them.
            /// </summary>
            private static Label CreateCountLabel(string textPath)
            {
                var label = CreateLabel(textPath, 20.0);
                label.VerticalOptions = LayoutOptions.CenterAndExpand;
                return label;
            }

            /// <summary>
            /// Binds the icon and its count to the same visibility path so the pair appears or
            /// disappears together, for example Golf shown only while GolfMostrar is true.
            /// </summary>
            private static void AddExtra(StackLayout layout, string imageSource, string textPath, string visiblePath)
            {
                var image = new Image
                {
                    Source = imageSource,
                    HeightRequest = 20.0,
                    Margin = new Thickness(20.0, 0.0, 0.0, 0.0)
                };
                image.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
                layout.Children.Add(image);

                var label = CreateCountLabel(textPath);
                label.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
                layout.Children.Add(label);
            }
        }
    }
}
