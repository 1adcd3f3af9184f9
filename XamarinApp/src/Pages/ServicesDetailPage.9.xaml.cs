/*
 * Builds in code the view for one service row. The result is a white horizontal row with a
 * translucent red bar on its left and a column beside it. The column has three bands: the pickup
 * point with its time and zone, the adult, child and baby counts, and the booked extras. Every
 * label and icon takes its content from a binding by property name, and no binding context is set
 * here, so the row shows data only once some context is given to it. The extras band is registered
 * by name in a name scope rooted at the row, so code holding the row can look it up. Each extra's
 * icon and count label bind IsVisible to the same flag, so they appear or hide as a pair.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace XamarinApp.Pages
{
    public partial class ServicesDetailPage : ContentPage
    {
        /// <summary>
        /// Holds only the view factory. A method that takes nothing and returns object fits the
        /// factory delegate a Xamarin.Forms DataTemplate accepts.
        /// </summary>
        private sealed class ServiceItemTemplate
        {
            /// <summary>
            /// Each call builds a complete new tree of controls and caches nothing, so every row
            /// that uses it owns its own layouts, labels and images. The return type is object, as
            /// a DataTemplate factory expects, so callers must cast to reach the StackLayout.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var rootStackLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(10d, 3d),
                    BackgroundColor = Color.White
                };

                // Created before the rest of the tree so it can be registered by name first. It is
                // filled with the extras and only attached as the column's last child near the end
                // of the method.
                var suplementosLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0d)
                };

                // The scope is set on the root, so a name lookup through the returned row finds
                // the extras layout. A new scope is made on every call, so the same name used in
                // many rows never collides.
                var nameScope = new NameScope();
                NameScope.SetNameScope(rootStackLayout, nameScope);
                ((INameScope)nameScope).RegisterName("SuplementosLayout", suplementosLayout);
                // Gives the layout the same identifier as its registered name, but only when no
                // StyleId is already set.
                if (suplementosLayout.StyleId == null)
                {
                    suplementosLayout.StyleId = "SuplementosLayout";
                }

                // Added first, so it is the leftmost child of the horizontal root and forms a
                // 15-wide bar. Its colour is pure red with alpha about 0.31, so the white
                // background shows through and it looks pink.
                var rightLineBoxView = new BoxView
                {
                    BackgroundColor = new Color(1d, 0d, 0d, 0.3137255012989044),
                    WidthRequest = 15d
                };
                rootStackLayout.Children.Add(rightLineBoxView);

                // Asks for 500 units of width but fills the horizontal space left beside the bar.
                // Zero spacing stacks the three bands with no gaps between them.
                var rightLineStackLayout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    WidthRequest = 500d,
                    Spacing = 0d
                };

                // First band: pickup point, then a nested layout with the time and zone. The
                // padding adds 3 above and 10 on the right.
                var mainLayoutStackLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0d, 3d, 10d, 0d)
                };

                var locationIconImage = new Image
                {
                    Source = ImageSource.FromFile("location.png"),
                    WidthRequest = 20d,
                    HorizontalOptions = LayoutOptions.Start
                };
                mainLayoutStackLayout.Children.Add(locationIconImage);

                var puntoRecogidaMostrarLabel = new Label();
                // Limited to one line and cut at the tail, so a long pickup name ends in an
                // ellipsis rather than wrapping and making the row taller.
                puntoRecogidaMostrarLabel.SetBinding(Label.TextProperty, "PuntoRecogidaMostrar");
                puntoRecogidaMostrarLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                puntoRecogidaMostrarLabel.HorizontalOptions = LayoutOptions.Start;
                puntoRecogidaMostrarLabel.TextColor = Color.Black;
                puntoRecogidaMostrarLabel.FontAttributes = FontAttributes.Bold;
                puntoRecogidaMostrarLabel.MaxLines = 1;
                puntoRecogidaMostrarLabel.LineBreakMode = LineBreakMode.TailTruncation;
                mainLayoutStackLayout.Children.Add(puntoRecogidaMostrarLabel);

                // CenterAndExpand claims the width left over in the first band after the icon and
                // pickup label, which gives the zone label room to move to the far right.
                var locationStackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal
                };

                var iconoClockImage = new Image
                {
                    Source = ImageSource.FromFile("clock.png"),
                    WidthRequest = 15d,
                    HorizontalOptions = LayoutOptions.Start
                };
                locationStackLayout.Children.Add(iconoClockImage);

                var horasRecogidaLabel = new Label();
                // "HH" is the 24-hour hour and "mm" the minutes. The backslash makes the colon
                // literal instead of the culture's time separator. For a DateTime value, a pickup
                // at 7:05 in the evening shows as 19:05.
                horasRecogidaLabel.SetBinding(Label.TextProperty, new Binding("FechaHoraRecogida", stringFormat: "{0:HH\\:mm}"));
                horasRecogidaLabel.FontAttributes = FontAttributes.Bold;
                horasRecogidaLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                horasRecogidaLabel.TextColor = Color.Black;
                horasRecogidaLabel.MaxLines = 1;
                horasRecogidaLabel.VerticalOptions = LayoutOptions.Center;
                horasRecogidaLabel.LineBreakMode = LineBreakMode.CharacterWrap;
                horasRecogidaLabel.HorizontalOptions = LayoutOptions.Start;
                // Holds at least 50 units for the time, so a squeezed row does not clip the five
                // characters of a value such as 19:05.
                horasRecogidaLabel.MinimumWidthRequest = 50d;
                locationStackLayout.Children.Add(horasRecogidaLabel);

                var zonaMostrarLabel = new Label();
                zonaMostrarLabel.SetBinding(Label.TextProperty, "Zona");
                zonaMostrarLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                zonaMostrarLabel.VerticalOptions = LayoutOptions.End;
                // EndAndExpand pushes the zone to the right end of the time-and-zone layout. End
                // vertical alignment lines the smaller grey text up with the bottom of the larger
                // time text.
                zonaMostrarLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
                zonaMostrarLabel.TextColor = Color.Gray;
                zonaMostrarLabel.MaxLines = 1;
                locationStackLayout.Children.Add(zonaMostrarLabel);

                mainLayoutStackLayout.Children.Add(locationStackLayout);
                rightLineStackLayout.Children.Add(mainLayoutStackLayout);

                // Second band: passenger counts. The right margin of 10 matches the first band's
                // right padding.
                var data3StackLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0d),
                    Margin = new Thickness(3d, 3d, 10d, 3d)
                };

                // StartAndExpand keeps the counts packed at the left while this layout takes the
                // band's free width.
                var labels3StackLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Padding = new Thickness(0d)
                };

                // The counts follow a fixed order of adults, children, babies, each as an icon
                // followed by a bold number. None of them binds IsVisible, so all three pairs are
                // always in the layout, unlike the extras below.
                var adultosIconImage = new Image
                {
                    Source = ImageSource.FromFile("adultos.png"),
                    WidthRequest = 15d
                };
                labels3StackLayout.Children.Add(adultosIconImage);

                var adultosMostrarLabel = new Label();
                adultosMostrarLabel.SetBinding(Label.TextProperty, "AdultosMostrar");
                adultosMostrarLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                adultosMostrarLabel.FontAttributes = FontAttributes.Bold;
                adultosMostrarLabel.TextColor = Color.Black;
                adultosMostrarLabel.MaxLines = 1;
                labels3StackLayout.Children.Add(adultosMostrarLabel);

                var ninosIconImage = new Image
                {
                    Source = ImageSource.FromFile("ninos.png"),
                    WidthRequest = 15d
                };
                labels3StackLayout.Children.Add(ninosIconImage);

                var ninosMostrarLabel = new Label();
                ninosMostrarLabel.SetBinding(Label.TextProperty, "NinosMostrar");
                ninosMostrarLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                ninosMostrarLabel.FontAttributes = FontAttributes.Bold;
                ninosMostrarLabel.TextColor = Color.Black;
                ninosMostrarLabel.MaxLines = 1;
                labels3StackLayout.Children.Add(ninosMostrarLabel);

                var bebesIconImage = new Image
                {
                    Source = ImageSource.FromFile("bebe.png"),
                    WidthRequest = 15d
                };
                labels3StackLayout.Children.Add(bebesIconImage);

                var bebesMostrarLabel = new Label();
                bebesMostrarLabel.SetBinding(Label.TextProperty, "BebesMostrar");
                bebesMostrarLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                bebesMostrarLabel.FontAttributes = FontAttributes.Bold;
                bebesMostrarLabel.TextColor = Color.Black;
                bebesMostrarLabel.MaxLines = 1;
                labels3StackLayout.Children.Add(bebesMostrarLabel);

                data3StackLayout.Children.Add(labels3StackLayout);
                rightLineStackLayout.Children.Add(data3StackLayout);

                // Third band: extras, in the order bicycles, golf, wheelchair, baby seat, child
                // seat, lift. Each icon and its label bind IsVisible to the same property, so a
                // false flag removes both and the following extras shift left.
                var iconoBiciImage = new Image
                {
                    Source = ImageSource.FromFile("bici.png"),
                    WidthRequest = 20d
                };
                iconoBiciImage.SetBinding(VisualElement.IsVisibleProperty, "VerBicis");
                suplementosLayout.Children.Add(iconoBiciImage);

                var verBicisLabel = new Label();
                verBicisLabel.SetBinding(Label.TextProperty, "BicisMostrar");
                verBicisLabel.FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
                verBicisLabel.FontAttributes = FontAttributes.Bold;
                verBicisLabel.TextColor = Color.Black;
                // The 10-unit right margin separates this count from the next extra's icon. Only
                // the bicycle, golf and wheelchair labels set such a margin.
                verBicisLabel.Margin = new Thickness(0d, 0d, 10d, 0d);
                verBicisLabel.SetBinding(VisualElement.IsVisibleProperty, "VerBicis");
                verBicisLabel.MaxLines = 1;
                suplementosLayout.Children.Add(verBicisLabel);

                var iconoGolfImage = new Image
                {
                    Source = ImageSource.FromFile("golf.png"),
                    WidthRequest = 20d
                };
                iconoGolfImage.SetBinding(VisualElement.IsVisibleProperty, "VerGolf");
                suplementosLayout.Children.Add(iconoGolfImage);

                var verGolfLabel = new Label();
                verGolfLabel.SetBinding(Label.TextProperty, "GolfMostrar");
                verGolfLabel.FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
                verGolfLabel.FontAttributes = FontAttributes.Bold;
                verGolfLabel.TextColor = Color.Black;
                verGolfLabel.Margin = new Thickness(0d, 0d, 10d, 0d);
                verGolfLabel.SetBinding(VisualElement.IsVisibleProperty, "VerGolf");
                verGolfLabel.MaxLines = 1;
                suplementosLayout.Children.Add(verGolfLabel);

                var iconoSillaRuedasImage = new Image
                {
                    Source = ImageSource.FromFile("silla_ruedas.png"),
                    WidthRequest = 20d
                };
                iconoSillaRuedasImage.SetBinding(VisualElement.IsVisibleProperty, "VerSillaRuedas");
                suplementosLayout.Children.Add(iconoSillaRuedasImage);

                var verSillaRuedasLabel = new Label();
                verSillaRuedasLabel.SetBinding(Label.TextProperty, "RuedasMostrar");
                verSillaRuedasLabel.FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
                verSillaRuedasLabel.FontAttributes = FontAttributes.Bold;
                verSillaRuedasLabel.TextColor = Color.Black;
                verSillaRuedasLabel.Margin = new Thickness(0d, 0d, 10d, 0d);
                verSillaRuedasLabel.SetBinding(VisualElement.IsVisibleProperty, "VerSillaRuedas");
                verSillaRuedasLabel.MaxLines = 1;
                suplementosLayout.Children.Add(verSillaRuedasLabel);

                var iconoSillitasImage = new Image
                {
                    Source = ImageSource.FromFile("silla_bebe.png"),
                    WidthRequest = 20d
                };
                iconoSillitasImage.SetBinding(VisualElement.IsVisibleProperty, "VerSillaBebes");
                suplementosLayout.Children.Add(iconoSillitasImage);

                // No right margin is set here, so this count is followed directly by the next
                // extra's icon.
                var verSillaBebesLabel = new Label();
                verSillaBebesLabel.SetBinding(Label.TextProperty, "SillitasMostrar");
                verSillaBebesLabel.FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
                verSillaBebesLabel.FontAttributes = FontAttributes.Bold;
                verSillaBebesLabel.TextColor = Color.Black;
                verSillaBebesLabel.SetBinding(VisualElement.IsVisibleProperty, "VerSillaBebes");
                verSillaBebesLabel.MaxLines = 1;
                suplementosLayout.Children.Add(verSillaBebesLabel);

                var iconoSillaNinosImage = new Image
                {
                    Source = ImageSource.FromFile("silla_ninos.png"),
                    WidthRequest = 20d
                };
                iconoSillaNinosImage.SetBinding(VisualElement.IsVisibleProperty, "VerSillaNinos");
                suplementosLayout.Children.Add(iconoSillaNinosImage);

                var verSillaNinosLabel = new Label();
                verSillaNinosLabel.SetBinding(Label.TextProperty, "SillaNinoMostrar");
                verSillaNinosLabel.FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
                verSillaNinosLabel.FontAttributes = FontAttributes.Bold;
                verSillaNinosLabel.TextColor = Color.Black;
                verSillaNinosLabel.SetBinding(VisualElement.IsVisibleProperty, "VerSillaNinos");
                verSillaNinosLabel.MaxLines = 1;
                suplementosLayout.Children.Add(verSillaNinosLabel);

                var iconoElevadorImage = new Image
                {
                    Source = ImageSource.FromFile("elevador.png"),
                    WidthRequest = 20d
                };
                iconoElevadorImage.SetBinding(VisualElement.IsVisibleProperty, "VerElevador");
                suplementosLayout.Children.Add(iconoElevadorImage);

                var verElevadorLabel = new Label();
                verElevadorLabel.SetBinding(Label.TextProperty, "ElevadorMostrar");
                verElevadorLabel.FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label));
                verElevadorLabel.FontAttributes = FontAttributes.Bold;
                verElevadorLabel.TextColor = Color.Black;
                verElevadorLabel.SetBinding(VisualElement.IsVisibleProperty, "VerElevador");
                verElevadorLabel.MaxLines = 1;
                suplementosLayout.Children.Add(verElevadorLabel);

                // Attached last, so the extras form the third band under the counts. Adding the
                // column to the root after the bar keeps the bar on the left.
                rightLineStackLayout.Children.Add(suplementosLayout);
                rootStackLayout.Children.Add(rightLineStackLayout);
                // The returned root carries the name scope set earlier, so the "SuplementosLayout"
                // lookup works through this object.
                return rootStackLayout;
            }
        }
    }
}
