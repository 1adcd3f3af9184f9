/*
 * Builds in code, not XAML, the view for one service row, with every label and icon bound by
 * property path to whatever BindingContext the row is given. CreateServiceItemView stacks three
 * rows inside a white card that has a translucent left stripe: a header with pickup point, time
 * and zone, then passenger counts, then extras. Three helpers each build one bound element. Each
 * extra is an icon and a label bound to the same visibility path, so the two appear or hide
 * together. No state is kept, and each call returns a new tree.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using XamarinApp.API;
using XamarinApp.DataBase;
using XamarinApp.Helper;
using XamarinApp.Models;

namespace XamarinApp.Pages
{
    public partial class ServicesDetailPage : ContentPage
    {
        /// <summary>
        /// Bindings resolve only after the caller sets a BindingContext on the returned view or an
        /// ancestor.
        /// </summary>
        private static View CreateServiceItemView()
        {
            var pickupLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalOptions = LayoutOptions.Start,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            // One line with tail truncation, so a long pickup name ends in an ellipsis.
            pickupLabel.SetBinding(Label.TextProperty, "PuntoRecogidaMostrar");

            var timeLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Color.Black,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.CharacterWrap,
                HorizontalOptions = LayoutOptions.Start,
                MinimumWidthRequest = 50d
            };
            // The escaped colon prints a literal colon instead of the culture's time separator,
            // and HH is 24-hour, so a pickup at 7:05 pm shows "19:05".
            timeLabel.SetBinding(Label.TextProperty, new Binding("FechaHoraRecogida", stringFormat: "{0:HH\\:mm}"));

            var zoneLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = Color.Gray,
                MaxLines = 1
            };
            // EndAndExpand pushes the zone to the far end of the inner time stack, and End aligns
            // it to the bottom edge.
            zoneLabel.SetBinding(Label.TextProperty, "Zona");

            // The right padding of 10 matches the right margin of the passengers row below, so
            // both rows end at the same edge.
            var headerRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0d, 3d, 10d, 0d),
                Children =
                {
                    new Image { Source = "location.png", WidthRequest = 20d, HorizontalOptions = LayoutOptions.Start },
                    pickupLabel,
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            new Image { Source = "clock.png", WidthRequest = 15d, HorizontalOptions = LayoutOptions.Start },
                            timeLabel,
                            zoneLabel
                        }
                    }
                }
            };

            var passengersRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0d),
                Margin = new Thickness(3d, 3d, 10d, 3d),
                Children =
                {
                    new StackLayout
                    {
                        // StartAndExpand keeps the counts at the left and lets this stack take the
                        // row's spare width.
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        Children =
                        {
                            new Image { Source = "adultos.png", WidthRequest = 15d },
                            CreatePassengerLabel("AdultosMostrar"),
                            new Image { Source = "ninos.png", WidthRequest = 15d },
                            CreatePassengerLabel("NinosMostrar"),
                            new Image { Source = "bebe.png", WidthRequest = 15d },
                            CreatePassengerLabel("BebesMostrar")
                        }
                    }
                }
            };

            // Right margins of 10 separate the first pairs. The last labels use zero margin.
            var extrasRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0d),
                Children =
                {
                    CreateExtraIcon("bici.png", "VerBicis"),
                    CreateExtraLabel("BicisMostrar", "VerBicis", new Thickness(0d, 0d, 10d, 0d), true),
                    CreateExtraIcon("golf.png", "VerGolf"),
                    CreateExtraLabel("GolfMostrar", "VerGolf", new Thickness(0d, 0d, 10d, 0d), true),
                    CreateExtraIcon("silla_ruedas.png", "VerSillaRuedas"),
                    CreateExtraLabel("RuedasMostrar", "VerSillaRuedas", new Thickness(0d, 0d, 10d, 0d), true),
                    CreateExtraIcon("silla_bebe.png", "VerSillaBebes"),
                    CreateExtraLabel("SillitasMostrar", "VerSillaBebes", new Thickness(0d), true),
                    CreateExtraIcon("silla_ninos.png", "VerSillaNinos"),
                    CreateExtraLabel("SillaNinoMostrar", "VerSillaNinos", new Thickness(0d), true),
                    CreateExtraIcon("elevador.png", "VerElevador"),
                    CreateExtraLabel("ElevadorMostrar", "VerElevador", new Thickness(0d), true)
                }
            };

            // The 15-wide BoxView is black at about 31% alpha, which draws a grey stripe. The
            // content column requests width 500 and uses spacing 0, so its three rows sit flush.
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10d, 3d),
                BackgroundColor = Color.White,
                Children =
                {
                    new BoxView { BackgroundColor = new Color(0d, 0d, 0d, 0.3137255012989044), WidthRequest = 15d },
                    new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.Fill,
                        WidthRequest = 500d,
                        Spacing = 0d,
                        Children = { headerRow, passengersRow, extrasRow }
                    }
                }
            };
        }

        /// <summary>
        /// Count labels have no visibility binding, unlike the extras, so all three counts always
        /// show. The right margin of 15 sets the gap before the next icon.
        /// </summary>
        private static Label CreatePassengerLabel(string textPath)
        {
            var label = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0d, 0d, 15d, 0d),
                TextColor = Color.Black,
                MaxLines = 1
            };
            label.SetBinding(Label.TextProperty, textPath);
            return label;
        }

        private static Image CreateExtraIcon(string source, string visiblePath)
        {
            // These icons are 20 wide, while the passenger icons are 15.
            var image = new Image { Source = source, WidthRequest = 20d };
            image.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            return image;
        }

        /// <summary>
        /// The caller passes the margin so it controls the gap before the next icon.
        /// </summary>
        private static Label CreateExtraLabel(string textPath, string visiblePath, Thickness margin, bool singleLine)
        {
            var label = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black,
                Margin = margin
            };
            // When singleLine is false, MaxLines keeps the Label default, so the text may wrap.
            if (singleLine)
            {
                label.MaxLines = 1;
            }
            label.SetBinding(Label.TextProperty, textPath);
            // The visibility path feeds IsVisible, so the property it names must give a bool. A
            // hidden child takes no space in the horizontal StackLayout, so the remaining extras
            // close up.
            label.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            return label;
        }
    }
}
