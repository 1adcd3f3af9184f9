/*
 * Builds, in code, the row template for a list of transfer services. The template's factory
 * creates a fresh horizontal layout for each item: a coloured side bar, a header with pickup
 * point, pickup time and zone, and a row of adult, children and baby counts. Every label is bound
 * by a property path to the BindingContext that the list gives the row, so the template holds no
 * data itself. CreateCountLabel gives the three count labels one shared style. The page
 * constructor only loads the page's XAML.
 */
using XamarinApp.Models;
using XamarinApp.Models.DTOs;
using XamarinApp.Models.DTOs.Assigned;
using XamarinApp.Models.DTOs.Services;
using XamarinApp.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesDetailPage : ContentPage
    {
        public ServicesDetailPage()
        {
            // Loads the compiled XAML for the page and must run before any element declared there
            // can be used.
            InitializeComponent();
        }

        private static DataTemplate CreateServiceItemTemplate()
        {
            // The factory lambda runs once for each row the list realises, so every item gets its
            // own control tree; a view can have only one parent, so rows could not share one.
            return new DataTemplate(() =>
            {
                var root = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(10, 3),
                    BackgroundColor = Color.White
                };

                // A fixed-width bar down the left edge, with no binding, so it is the same on
                // every row.
                root.Children.Add(new BoxView
                {
                    BackgroundColor = new Color(1, 0, 0, 0.3137255012989044),
                    WidthRequest = 15
                });

                var content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    WidthRequest = 500,
                    Spacing = 0
                };

                var header = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0, 3, 10, 0)
                };

                header.Children.Add(new Image
                {
                    Source = "location.png",
                    WidthRequest = 20,
                    HorizontalOptions = LayoutOptions.Start
                });

                // One line with tail truncation keeps a long pickup name from pushing the time and
                // zone out of the header.
                var pickupLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                // Paths are strings resolved at runtime against the row's BindingContext; a
                // misspelt property leaves the label blank rather than throwing.
                pickupLabel.SetBinding(Label.TextProperty, "PuntoRecogidaMostrar");
                header.Children.Add(pickupLabel);

                // CenterAndExpand lets this group take the header width left over after the icon
                // and pickup label.
                var timeZone = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Orientation = StackOrientation.Horizontal
                };

                timeZone.Children.Add(new Image
                {
                    Source = "clock.png",
                    WidthRequest = 15,
                    HorizontalOptions = LayoutOptions.Start
                });

                var timeLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.CharacterWrap,
                    HorizontalOptions = LayoutOptions.Start,
                    MinimumWidthRequest = 50
                };
                // In the C# literal, \\ becomes one backslash, which escapes the colon in the
                // custom format; a pickup at 14:05:30 shows as "14:05" on a 24-hour clock.
                timeLabel.SetBinding(Label.TextProperty, "FechaHoraRecogida", stringFormat: "{0:HH\\:mm}");
                timeZone.Children.Add(timeLabel);

                var zoneLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TextColor = Color.Gray,
                    MaxLines = 1
                };
                zoneLabel.SetBinding(Label.TextProperty, "Zona");
                timeZone.Children.Add(zoneLabel);

                header.Children.Add(timeZone);
                content.Children.Add(header);

                var passengersRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0),
                    Margin = new Thickness(3, 3, 10, 3)
                };

                // StartAndExpand keeps the counts at the left while this layout fills the row.
                var passengers = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Padding = new Thickness(0)
                };

                // Icon and count pairs go in a fixed order of adults, children and babies, each
                // count bound to its own path.
                passengers.Children.Add(new Image { Source = "adultos.png", WidthRequest = 15 });
                passengers.Children.Add(CreateCountLabel("AdultosMostrar"));
                passengers.Children.Add(new Image { Source = "ninos.png", WidthRequest = 15 });
                passengers.Children.Add(CreateCountLabel("NinosMostrar"));
                passengers.Children.Add(new Image { Source = "bebe.png", WidthRequest = 15 });
                passengers.Children.Add(CreateCountLabel("BebesMostrar"));

                passengersRow.Children.Add(passengers);
                content.Children.Add(passengersRow);
                root.Children.Add(content);

                return root;
            });
        }

        /// <summary>
        /// Returns a new label on each call, so the three counts never share an instance; only the
        /// binding path differs between them.
        /// </summary>
        private static Label CreateCountLabel(string path)
        {
            var label = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black,
                MaxLines = 1
            };
            label.SetBinding(Label.TextProperty, path);
            return label;
        }
    }
}
