/*
 * Builds one list row's visual tree in code and returns its root. A white horizontal row holds a
 * narrow green marker strip and a vertical content column. The column stacks a pickup line
 * (location icon, pickup point, then a nested block with clock, time and zone) above a passenger
 * line of three icon-and-count pairs. Each label gets its text from a property-path binding on the
 * row's binding context, so one tree shows whatever item it is bound to.
 */
using Xamarin.Forms;

namespace XamarinApp.Pages
{
    public partial class ServicesDetailPage
    {
        private sealed partial class StoppageRowTemplate
        {
            /// <summary>
            /// Builds a fresh set of controls and bindings on each call, so no view is shared
            /// between rows. The root is returned as object, so a caller must cast it to a view
            /// type to use it as one.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var root = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(10d, 3d),
                    BackgroundColor = Color.White
                };

                // The marker has no height request. The default Fill vertical option stretches it
                // to the row's height, which draws a 15-unit colour bar on the left edge.
                var marker = new BoxView
                {
                    BackgroundColor = Color.FromHex("#9BCD9B"),
                    WidthRequest = 15d
                };
                // Children are laid out in the order they are added, so the marker must be added
                // before the content column to stay on the left.
                root.Children.Add(marker);

                // Spacing 0 puts the pickup line and passenger line directly against each other.
                // Their own padding and margins supply the gap.
                var content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    WidthRequest = 500d,
                    Spacing = 0d
                };

                var pickupRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0d, 3d, 10d, 0d)
                };

                var locationIcon = new Image
                {
                    Source = "location.png",
                    WidthRequest = 20d,
                    HorizontalOptions = LayoutOptions.Start
                };
                pickupRow.Children.Add(locationIcon);

                // One line with tail truncation makes a long pickup point end in an ellipsis
                // rather than wrap onto extra lines.
                var pickupPointLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                pickupPointLabel.SetBinding(Label.TextProperty, "PuntoRecogidaMostrar");
                pickupRow.Children.Add(pickupPointLabel);

                // CenterAndExpand lets this block claim the width left over in the pickup line.
                // That lets the zone label, with EndAndExpand, sit at the block's right end.
                var timeRow = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal
                };

                var clockIcon = new Image
                {
                    Source = "clock.png",
                    WidthRequest = 15d,
                    HorizontalOptions = LayoutOptions.Start
                };
                timeRow.Children.Add(clockIcon);

                var pickupTimeLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.Black,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.CharacterWrap,
                    MinimumWidthRequest = 50d
                };
                // The C# literal "{0:HH\\:mm}" yields the format {0:HH\:mm}, whose escaped colon
                // is printed as is. A pickup at 14:05 on any date shows "14:05" in 24-hour form.
                pickupTimeLabel.SetBinding(Label.TextProperty, new Binding("FechaHoraRecogida", stringFormat: "{0:HH\\:mm}"));
                timeRow.Children.Add(pickupTimeLabel);

                // End vertical alignment drops the zone to the bottom of the time block, in
                // smaller grey text beside the bold time.
                var zoneLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TextColor = Color.Gray
                };
                zoneLabel.SetBinding(Label.TextProperty, "Zona");
                timeRow.Children.Add(zoneLabel);

                // The time block is nested inside the pickup line, after the pickup label, so
                // point, time and zone all share the first line.
                pickupRow.Children.Add(timeRow);
                content.Children.Add(pickupRow);

                var passengersRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0d),
                    Margin = new Thickness(3d, 3d, 10d, 3d)
                };

                // StartAndExpand keeps the three icon-and-count pairs left-aligned while the group
                // takes the spare width.
                var passengers = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };

                var adultsIcon = new Image
                {
                    Source = "adultos.png",
                    WidthRequest = 15d
                };
                passengers.Children.Add(adultsIcon);

                // The 15-unit right margin separates this count from the next icon. The children
                // and babies counts repeat the same style so all three match.
                var adultsLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(0d, 0d, 15d, 0d),
                    TextColor = Color.Black,
                    MaxLines = 1
                };
                adultsLabel.SetBinding(Label.TextProperty, "AdultosMostrar");
                passengers.Children.Add(adultsLabel);

                var childrenIcon = new Image
                {
                    Source = "ninos.png",
                    WidthRequest = 15d
                };
                passengers.Children.Add(childrenIcon);

                var childrenLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(0d, 0d, 15d, 0d),
                    TextColor = Color.Black,
                    MaxLines = 1
                };
                childrenLabel.SetBinding(Label.TextProperty, "NinosMostrar");
                passengers.Children.Add(childrenLabel);

                var babiesIcon = new Image
                {
                    Source = "bebe.png",
                    WidthRequest = 15d
                };
                passengers.Children.Add(babiesIcon);

                var babiesLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    FontAttributes = FontAttributes.Bold,
                    Margin = new Thickness(0d, 0d, 15d, 0d),
                    TextColor = Color.Black,
                    MaxLines = 1
                };
                // The babies pair is added last, so it ends the passenger line; its right margin
                // is kept for a uniform look.
                babiesLabel.SetBinding(Label.TextProperty, "BebesMostrar");
                passengers.Children.Add(babiesLabel);

                passengersRow.Children.Add(passengers);
                content.Children.Add(passengersRow);
                // The content column is added after the marker, so it sits to the marker's right
                // and fills the rest of the row.
                root.Children.Add(content);
                return root;
            }
        }
    }
}
