/*
 * Builds in code, without XAML, the view tree for one row of the service list. Each call to
 * LoadDataTemplate creates a new set of views and fills none of them directly: every shown value
 * comes from a binding resolved against the row's binding context. A horizontal root holds a
 * coloured strip and a vertical body, and the body stacks a header row, a passenger row and a
 * stack of extras. The two static helpers build the repeated icon-plus-label pieces, so each count
 * or extra takes one call and differs only by its image and binding paths.
 */
using Xamarin.Forms;

namespace XamarinApp.Pages.Jornada {
    public partial class NewServicesDetailPage : ContentPage {

        private sealed partial class ServiceRowTemplate {

            /// <summary>
            /// Returns the root as object and is never cached, so every row gets its own views; the
            /// data appears only once the list sets each row's binding context.
            /// </summary>
            internal object LoadDataTemplate() {
                var root = new StackLayout {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(10, 3),
                    BackgroundColor = Color.White
                };

                // Only the width is set; a horizontal StackLayout fills its children vertically by
                // default, so the strip runs the full height of the row, in the colour bound from
                // ColorEstado.
                var statusBar = new BoxView { WidthRequest = 15.0 };
                statusBar.SetBinding(VisualElement.BackgroundColorProperty, new Binding("ColorEstado"));
                root.Children.Add(statusBar);

                // Spacing 0 keeps the header, passenger and extras sections packed tight, with any
                // gaps coming only from their own padding and margins.
                var body = new StackLayout {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    WidthRequest = 500.0,
                    Spacing = 0.0
                };

                // Pickup point, time and zone
                var headerRow = new StackLayout {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0, 3, 10, 0)
                };
                headerRow.Children.Add(new Image {
                    Source = "location.png",
                    WidthRequest = 20.0,
                    HorizontalOptions = LayoutOptions.Start
                });

                // The pickup text is held to one line and cut with an ellipsis at the end, so a
                // long address can't push the time group out of the header.
                var pickupLabel = new Label {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                pickupLabel.SetBinding(Label.TextProperty, new Binding("PuntoRecogidaMostrar"));
                headerRow.Children.Add(pickupLabel);

                // CenterAndExpand gives this group the header's leftover width and centres it
                // there, which leaves room for the zone label to sit at the far end.
                var timeRow = new StackLayout {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal
                };
                timeRow.Children.Add(new Image {
                    Source = "clock.png",
                    WidthRequest = 15.0,
                    HorizontalOptions = LayoutOptions.Start
                });

                // MinimumWidthRequest 50 is the width the layout may shrink the time to when space
                // runs short, so the time stays readable next to a long pickup point.
                var timeLabel = new Label {
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    HorizontalOptions = LayoutOptions.Start,
                    MinimumWidthRequest = 50.0
                };
                // The escaped colon makes the format HH:mm, 24-hour hours and minutes; a DateTime
                // of 14:05:30 is shown as 14:05.
                timeLabel.SetBinding(Label.TextProperty, new Binding("FechaHoraRecogida", stringFormat: "{0:HH\\:mm}"));
                timeRow.Children.Add(timeLabel);

                var zoneLabel = new Label {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TextColor = Color.Gray,
                    MaxLines = 1
                };
                zoneLabel.SetBinding(Label.TextProperty, new Binding("Zona"));
                timeRow.Children.Add(zoneLabel);

                headerRow.Children.Add(timeRow);
                body.Children.Add(headerRow);

                // Passenger counts
                var passengersOuter = new StackLayout {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0),
                    Margin = new Thickness(3, 3, 10, 3)
                };
                var passengersRow = new StackLayout {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Padding = new Thickness(0)
                };
                // Adults, children and babies each add an icon and a bound count, in that fixed
                // order, side by side in one row.
                AddPassengerCount(passengersRow, "adultos.png", "AdultosMostrar");
                AddPassengerCount(passengersRow, "ninos.png", "NinosMostrar");
                AddPassengerCount(passengersRow, "bebe.png", "BebesMostrar");
                passengersOuter.Children.Add(passengersRow);
                body.Children.Add(passengersOuter);

                // Extras
                var extras = new StackLayout();
                // The last argument is true for bikes, golf and wheelchair, adding a 10-unit right
                // margin to their count and name; the seat and lift rows get none.
                extras.Children.Add(CreateExtraRow("bici.png", "VerBicis", "BicisMostrar", "Bicicletas", true));
                extras.Children.Add(CreateExtraRow("golf.png", "VerGolf", "GolfMostrar", "Golf", true));
                extras.Children.Add(CreateExtraRow("silla_ruedas.png", "VerSillaRuedas", "RuedasMostrar", "Silla Ruedas", true));
                extras.Children.Add(CreateExtraRow("silla_bebe.png", "VerSillaBebes", "SillitasMostrar", "Silla Bebes", false));
                extras.Children.Add(CreateExtraRow("silla_ninos.png", "VerSillaNinos", "SillaNinoMostrar", "Silla Niños", false));
                extras.Children.Add(CreateExtraRow("elevador.png", "VerElevador", "ElevadorMostrar", "Elevador", false));
                body.Children.Add(extras);

                root.Children.Add(body);
                return root;
            }

            /// <summary>
            /// Appends the image and the count label straight into the given row, so each pair
            /// keeps the row's own spacing and no extra container is created.
            /// </summary>
            private static void AddPassengerCount(StackLayout row, string icon, string countPath) {
                row.Children.Add(new Image {
                    Source = icon,
                    WidthRequest = 15.0
                });

                var countLabel = new Label {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black,
                    MaxLines = 1
                };
                countLabel.SetBinding(Label.TextProperty, new Binding(countPath));
                row.Children.Add(countLabel);
            }

            /// <summary>
            /// The same visibility path is bound to the row, its image and its count, so one false
            /// value hides the whole extra.
            /// </summary>
            private static StackLayout CreateExtraRow(string icon, string visiblePath, string countPath, string name, bool withMargin) {
                var row = new StackLayout {
                    Orientation = StackOrientation.Horizontal
                };
                row.SetBinding(VisualElement.IsVisibleProperty, new Binding(visiblePath));

                var image = new Image {
                    Source = icon,
                    WidthRequest = 20.0
                };
                image.SetBinding(VisualElement.IsVisibleProperty, new Binding(visiblePath));
                row.Children.Add(image);

                var countLabel = new Label {
                    FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black,
                    MaxLines = 1
                };
                // The margin only spaces the count from the name label that follows it.
                if (withMargin)
                    countLabel.Margin = new Thickness(0, 0, 10, 0);
                countLabel.SetBinding(Label.TextProperty, new Binding(countPath));
                countLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(visiblePath));
                row.Children.Add(countLabel);

                var nameLabel = new Label {
                    Text = name,
                    FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Red,
                    MaxLines = 1
                };
                if (withMargin)
                    nameLabel.Margin = new Thickness(0, 0, 10, 0);
                // The name label follows VerNombreSuplementos rather than the row's path, so the
                // fixed red name shows only when that flag is true and the row itself is visible.
                nameLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("VerNombreSuplementos"));
                row.Children.Add(nameLabel);

                return row;
            }
        }
    }
}
