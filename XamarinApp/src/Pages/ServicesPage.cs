/*
 * Builds the view tree for one row of the services list: a fixed-colour strip on the left and a
 * column of six horizontal rows. Those rows show vehicle, date and service codes; time, pickup
 * place and zone; client and tour-operator names; passenger counts and equipment icons; notes; and
 * the estimated garage start. No data is read here. Every changing value is a property path
 * attached through Bind and resolved against whatever BindingContext the row gets from its host.
 * LoadDataTemplate builds a new tree on each call and keeps no state between calls, and visibility
 * bindings collapse icons or whole rows for items that lack them.
 */
using Xamarin.Forms;

namespace XamarinApp.Pages
{
        public partial class ServicesPage : ContentPage
        {
                private sealed partial class ServiceRowTemplate
                {
                        /// <summary>
                        /// Attaches one binding and hands back the same view, so the call can sit
                        /// inline inside a collection initializer. T is inferred as the concrete
                        /// type (Label, Image, StackLayout), so the result still fits a Children
                        /// list that holds View; a BindableObject return type would not compile
                        /// there. Calls can be nested to put two bindings on one view, as the
                        /// equipment labels do: the inner call binds Text and the outer binds
                        /// IsVisible. No source object is given, so the path is looked up on the
                        /// view's BindingContext, which it inherits from its parents unless set
                        /// elsewhere.
                        /// </summary>
                        private static T Bind<T>(T view, BindableProperty property, string path) where T : BindableObject
                        {
                                // A path-only SetBinding uses the property's default binding mode,
                                // which is one-way for both Text and IsVisible, so nothing typed
                                // in the row flows back into the item. A misspelled path, or a
                                // property the item lacks, does not throw. Xamarin.Forms reports
                                // the binding failure in debug output and leaves the property at
                                // its default. That means an empty label, and IsVisible stays
                                // true, so a missing *Mostrar flag leaves its element shown.
                                view.SetBinding(property, path);
                                // Returning the argument itself, not a new view, is what lets
                                // Bind(Bind(label, ...), ...) put both bindings on the single
                                // label that ends up in the tree.
                                return view;
                        }

                        /// <summary>
                        /// Builds and returns a complete row each time it is called. Having no
                        /// parameters and returning object matches Func&lt;object&gt;, the factory
                        /// shape a Xamarin.Forms DataTemplate accepts. A fresh tree per call
                        /// matters because a view can belong to only one parent, so one instance
                        /// cannot serve several rows at once. The method reads no instance fields,
                        /// so calls do not depend on each other or on their order.
                        /// </summary>
                        internal object LoadDataTemplate()
                        {
                                // The outer card is a horizontal stack. Thickness(10,8) gives 10
                                // units left and right and 8 above and below, which also separates
                                // one card from the next. Its two children are the strip and the
                                // content column. The column's Spacing of 0 means gaps between
                                // rows come only from each row's own margins. Labels in the first
                                // two rows are capped at one line; those further down set no
                                // MaxLines, so a long client name or note wraps and makes the card
                                // taller.
                                return new StackLayout
                                {
                                        Orientation = StackOrientation.Horizontal,
                                        Margin = new Thickness(10,8),
                                        BackgroundColor = Color.White,
                                        Children =
                                        {
                                                new BoxView
                                                {
                                                        // The colour components are 0–255 integers, and the
                                                        // strip is fixed at 15 units wide with no height
                                                        // set. A view's default VerticalOptions is Fill, so
                                                        // the strip stretches over the full height of the
                                                        // card however many rows are visible. It has no
                                                        // binding, so every row gets the same colour.
                                                        BackgroundColor = Color.FromRgb (155,205,155),
                                                        WidthRequest = 15
                                                },
                                                new StackLayout
                                                {
                                                        Orientation = StackOrientation.Vertical,
                                                        HorizontalOptions = LayoutOptions.Fill,
                                                        WidthRequest = 500,
                                                        Spacing = 0,
                                                        Children =
                                                        {
                                                                new StackLayout
                                                                {
                                                                        // Top row, inset 5 units on every side. The vehicle
                                                                        // label uses the Small size and the date the Medium
                                                                        // size, and both are held to one line, so long text
                                                                        // is cut rather than pushing the row taller. The
                                                                        // nested stack at the end uses EndAndExpand: it
                                                                        // takes the width left over and places "Parte" and
                                                                        // the service code against the right edge. The
                                                                        // service code is bold, default size, in a fixed
                                                                        // colour whose alpha of 255 makes it fully opaque.
                                                                        Orientation = StackOrientation.Horizontal,
                                                                        VerticalOptions = LayoutOptions.Fill,
                                                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                                                        Margin = new Thickness(5,5),
                                                                        Children =
                                                                        {
                                                                                new Image
                                                                                {
                                                                                        // A string assigned to Source is converted
                                                                                        // implicitly to an ImageSource, and a plain name
                                                                                        // like this one is loaded as a file image from the
                                                                                        // platform's resources. Every icon in the template
                                                                                        // is given WidthRequest 20 and no height, so the
                                                                                        // labels after them start at matching offsets from
                                                                                        // row to row.
                                                                                        Source = "bus.png",
                                                                                        WidthRequest = 20
                                                                                },
                                                                                Bind(new Label
                                                                                {
                                                                                        TextColor = Color.Gray,
                                                                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                                                        MaxLines = 1,
                                                                                        VerticalOptions = LayoutOptions.Center
                                                                                }, Label.TextProperty, "InfoVehiculo"),
                                                                                new Image
                                                                                {
                                                                                        Source = "calendar.png",
                                                                                        WidthRequest = 20
                                                                                },
                                                                                Bind(new Label
                                                                                {
                                                                                        TextColor = Color.Gray,
                                                                                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                                                                                        MaxLines = 1,
                                                                                        VerticalOptions = LayoutOptions.Center
                                                                                }, Label.TextProperty, "FechaMostrar"),
                                                                                new StackLayout
                                                                                {
                                                                                        Orientation = StackOrientation.Horizontal,
                                                                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                                                                        HorizontalOptions = LayoutOptions.EndAndExpand,
                                                                                        Children =
                                                                                        {
                                                                                                Bind(new Label
                                                                                                {
                                                                                                        VerticalOptions = LayoutOptions.Center,
                                                                                                        TextColor = Color.Black,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                                                                        MaxLines = 1
                                                                                                }, Label.TextProperty, "Parte"),
                                                                                                Bind(new Label
                                                                                                {
                                                                                                        FontAttributes = FontAttributes.Bold,
                                                                                                        TextColor = Color.FromRgba(255,211,109, 255),
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                                                                                                        MaxLines = 1
                                                                                                }, Label.TextProperty, "CodServicioMostrar")
                                                                                        }
                                                                                }
                                                                        }
                                                                },
                                                                new StackLayout
                                                                {
                                                                        Orientation = StackOrientation.Horizontal,
                                                                        Margin = new Thickness(0,3,0,0),
                                                                        HorizontalOptions = LayoutOptions.Fill,
                                                                        Spacing = 0,
                                                                        Children =
                                                                        {
                                                                                new StackLayout
                                                                                {
                                                                                        // The time group uses HorizontalOptions Start, so it
                                                                                        // takes only the width its icon and label need. The
                                                                                        // remaining width goes to the place group beside it,
                                                                                        // which expands. The enclosing row has Spacing 0, so
                                                                                        // the two groups sit directly against each other,
                                                                                        // and its top margin of 3 separates it from the
                                                                                        // first row.
                                                                                        Orientation = StackOrientation.Horizontal,
                                                                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                                                                        HorizontalOptions = LayoutOptions.Start,
                                                                                        Children =
                                                                                        {
                                                                                                new Image
                                                                                                {
                                                                                                        // The clock is pinned to the top of its group and
                                                                                                        // pushed down 10 units, and the time label beside it
                                                                                                        // is pushed down 7. The place group next to it uses
                                                                                                        // a Large font and its own 3-unit top margin.
                                                                                                        // Together these offsets set how the time lines up
                                                                                                        // against the taller place text, so changing a font
                                                                                                        // size in either group means retuning all three
                                                                                                        // numbers.
                                                                                                        Source = "clock.png",
                                                                                                        WidthRequest = 20,
                                                                                                        Margin = new Thickness(0,10,0,0),
                                                                                                        VerticalOptions = LayoutOptions.Start
                                                                                                },
                                                                                                Bind(new Label
                                                                                                {
                                                                                                        FontAttributes = FontAttributes.Bold,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                                                                                                        Margin = new Thickness(0,7,0,0),
                                                                                                        TextColor = Color.Gray,
                                                                                                        MaxLines = 1
                                                                                                }, Label.TextProperty, "HoraMostrar")
                                                                                        }
                                                                                },
                                                                                new StackLayout
                                                                                {
                                                                                        Orientation = StackOrientation.Horizontal,
                                                                                        Margin = new Thickness(0,3,0,0),
                                                                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                                                                        Children =
                                                                                        {
                                                                                                new Image
                                                                                                {
                                                                                                        // The place label is Large and bold, and
                                                                                                        // TextTransform.Uppercase changes only how the text
                                                                                                        // is shown, not the bound value. The zone label uses
                                                                                                        // EndAndExpand to take the remaining width and sit
                                                                                                        // at the right. Its end alignments plus
                                                                                                        // Thickness(0,0,10,2), 10 units on the right and 2
                                                                                                        // at the bottom, hold it near the bottom-right
                                                                                                        // corner of the row in italics. Both labels stay on
                                                                                                        // one line.
                                                                                                        Source = "location.png",
                                                                                                        WidthRequest = 20
                                                                                                },
                                                                                                Bind(new Label
                                                                                                {
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                                                                                                        FontAttributes = FontAttributes.Bold,
                                                                                                        TextTransform = TextTransform.Uppercase,
                                                                                                        TextColor = Color.Gray,
                                                                                                        MaxLines = 1
                                                                                                }, Label.TextProperty, "LugarPresentacionMostrar"),
                                                                                                Bind(new Label
                                                                                                {
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                                                                                                        VerticalOptions = LayoutOptions.End,
                                                                                                        HorizontalOptions = LayoutOptions.EndAndExpand,
                                                                                                        Margin = new Thickness(0,0,10,2),
                                                                                                        FontAttributes = FontAttributes.Italic,
                                                                                                        TextColor = Color.Gray,
                                                                                                        VerticalTextAlignment = TextAlignment.End,
                                                                                                        HorizontalTextAlignment = TextAlignment.End,
                                                                                                        MaxLines = 1
                                                                                                }, Label.TextProperty, "CodZonaFisica")
                                                                                        }
                                                                                }
                                                                        }
                                                                },
                                                                new StackLayout
                                                                {
                                                                        Orientation = StackOrientation.Horizontal,
                                                                        Children =
                                                                        {
                                                                                Bind(new Label
                                                                                {
                                                                                        Margin = new Thickness(0,0,10,0),
                                                                                        TextColor = Color.Gray,
                                                                                        FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label))
                                                                                }, Label.TextProperty, "NomClienteMostrar"),
                                                                                Bind(new Label
                                                                                {
                                                                                        Margin = new Thickness(0,0,10,0),
                                                                                        TextColor = Color.Gray,
                                                                                        FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label))
                                                                                }, Label.TextProperty, "NomTTOOMostrar")
                                                                        }
                                                                },
                                                                new StackLayout
                                                                {
                                                                        Orientation = StackOrientation.Horizontal,
                                                                        Children =
                                                                        {
                                                                                new StackLayout
                                                                                {
                                                                                        // Holds two groups, each inset 5 units at the sides
                                                                                        // and 10 above and below. This first group shows
                                                                                        // three fixed icon-and-count pairs with no
                                                                                        // visibility binding, so they appear for every item
                                                                                        // whatever the counts are. The second group lists
                                                                                        // equipment, where each icon and its count label
                                                                                        // bind IsVisible to the same *Mostrar path, so the
                                                                                        // pair appears or disappears together. A StackLayout
                                                                                        // gives no space to invisible children, so an item
                                                                                        // with no equipment leaves only that group's
                                                                                        // margins. The final image, bound to "Minusvalido",
                                                                                        // has no count label and is shown or hidden on its
                                                                                        // own.
                                                                                        Orientation = StackOrientation.Horizontal,
                                                                                        Margin = new Thickness(5,10),
                                                                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                                                                        Children =
                                                                                        {
                                                                                                new Image
                                                                                                {
                                                                                                        // Only the labels in this group change from item to
                                                                                                        // item; the icons are static. Each count uses the
                                                                                                        // Large size so the numbers stand out next to their
                                                                                                        // 20-unit icons. Inside the group the default
                                                                                                        // StackLayout spacing of 6 separates each icon from
                                                                                                        // its count and each pair from the next.
                                                                                                        Source = "adultos.png",
                                                                                                        WidthRequest = 20
                                                                                                },
                                                                                                Bind(new Label
                                                                                                {
                                                                                                        TextColor = Color.Gray,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                                                                                                }, Label.TextProperty, "Adultos"),
                                                                                                new Image
                                                                                                {
                                                                                                        Source = "ninos.png",
                                                                                                        WidthRequest = 20
                                                                                                },
                                                                                                Bind(new Label
                                                                                                {
                                                                                                        TextColor = Color.Gray,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                                                                                                }, Label.TextProperty, "Ninos"),
                                                                                                new Image
                                                                                                {
                                                                                                        Source = "bebe.png",
                                                                                                        WidthRequest = 20
                                                                                                },
                                                                                                Bind(new Label
                                                                                                {
                                                                                                        TextColor = Color.Gray,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                                                                                                }, Label.TextProperty, "Bebes")
                                                                                        }
                                                                                },
                                                                                new StackLayout
                                                                                {
                                                                                        Orientation = StackOrientation.Horizontal,
                                                                                        Margin = new Thickness(5,10),
                                                                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                                                                        Children =
                                                                                        {
                                                                                                Bind(new Image
                                                                                                {
                                                                                                        Source = "bici.png",
                                                                                                        WidthRequest = 20
                                                                                                }, VisualElement.IsVisibleProperty, "BicicletasMostrar"),
                                                                                                Bind(Bind(new Label
                                                                                                {
                                                                                                        TextColor = Color.Gray,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                                                                                                }, Label.TextProperty, "Bicicletas"), VisualElement.IsVisibleProperty, "BicicletasMostrar"),
                                                                                                Bind(new Image
                                                                                                {
                                                                                                        Source = "golf.png",
                                                                                                        WidthRequest = 20
                                                                                                }, VisualElement.IsVisibleProperty, "GolfMostrar"),
                                                                                                Bind(Bind(new Label
                                                                                                {
                                                                                                        TextColor = Color.Gray,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                                                                                                }, Label.TextProperty, "Golf"), VisualElement.IsVisibleProperty, "GolfMostrar"),
                                                                                                Bind(new Image
                                                                                                {
                                                                                                        Source = "silla_ruedas.png",
                                                                                                        WidthRequest = 20
                                                                                                }, VisualElement.IsVisibleProperty, "SillasRuedasMostrar"),
                                                                                                Bind(Bind(new Label
                                                                                                {
                                                                                                        TextColor = Color.Gray,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                                                                                                }, Label.TextProperty, "SillasRuedas"), VisualElement.IsVisibleProperty, "SillasRuedasMostrar"),
                                                                                                Bind(new Image
                                                                                                {
                                                                                                        Source = "silla_bebe.png",
                                                                                                        WidthRequest = 20
                                                                                                }, VisualElement.IsVisibleProperty, "SillasBebesMostrar"),
                                                                                                Bind(Bind(new Label
                                                                                                {
                                                                                                        TextColor = Color.Gray,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                                                                                                }, Label.TextProperty, "SillasBebes"), VisualElement.IsVisibleProperty, "SillasBebesMostrar"),
                                                                                                Bind(new Image
                                                                                                {
                                                                                                        Source = "silla_ninos.png",
                                                                                                        WidthRequest = 20
                                                                                                }, VisualElement.IsVisibleProperty, "SillaNinosMostrar"),
                                                                                                Bind(Bind(new Label
                                                                                                {
                                                                                                        TextColor = Color.Gray,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                                                                                                }, Label.TextProperty, "SillaNinos"), VisualElement.IsVisibleProperty, "SillaNinosMostrar"),
                                                                                                Bind(new Image
                                                                                                {
                                                                                                        Source = "elevador.png",
                                                                                                        WidthRequest = 20
                                                                                                }, VisualElement.IsVisibleProperty, "ElevadorMostrar"),
                                                                                                Bind(Bind(new Label
                                                                                                {
                                                                                                        TextColor = Color.Gray,
                                                                                                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                                                                                                }, Label.TextProperty, "Elevador"), VisualElement.IsVisibleProperty, "ElevadorMostrar"),
                                                                                                Bind(new Image
                                                                                                {
                                                                                                        Source = "minusvalido.png",
                                                                                                        WidthRequest = 20
                                                                                                }, VisualElement.IsVisibleProperty, "Minusvalido")
                                                                                        }
                                                                                }
                                                                        }
                                                                },
                                                                Bind(new StackLayout
                                                                {
                                                                        Orientation = StackOrientation.Horizontal,
                                                                        Margin = new Thickness(5,10),
                                                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                                                        Children =
                                                                        {
                                                                                new Image
                                                                                {
                                                                                        // The notes row binds IsVisible on the whole stack
                                                                                        // to ObservacionesMostrar, so the icon and the text
                                                                                        // are hidden together and the row takes no height
                                                                                        // when the flag is false. As noted at Bind, an item
                                                                                        // without that property leaves the row shown with an
                                                                                        // empty label. The notes label sets no MaxLines, so
                                                                                        // long notes wrap over several lines.
                                                                                        Source = "info.png",
                                                                                        WidthRequest = 20
                                                                                },
                                                                                Bind(new Label
                                                                                {
                                                                                        TextColor = Color.Gray,
                                                                                        FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label))
                                                                                }, Label.TextProperty, "Observaciones")
                                                                        }
                                                                }, VisualElement.IsVisibleProperty, "ObservacionesMostrar"),
                                                                Bind(new StackLayout
                                                                {
                                                                        Orientation = StackOrientation.Horizontal,
                                                                        Children =
                                                                        {
                                                                                new Image
                                                                                {
                                                                                        // The garage row comes last in the column, at the
                                                                                        // bottom of the card. It shows the icon, then the
                                                                                        // estimated start time and the Garaje value as two
                                                                                        // separate Small labels with the stack's default
                                                                                        // spacing between them. Unlike the rows above, it
                                                                                        // sets no margin, so it sits flush with the column's
                                                                                        // left edge. Its visibility is bound to
                                                                                        // VerHoraInicioEstimada, not to a flag for either
                                                                                        // label, so both values are shown or hidden
                                                                                        // together.
                                                                                        Source = "garaje.png",
                                                                                        WidthRequest = 20
                                                                                },
                                                                                Bind(new Label
                                                                                {
                                                                                        TextColor = Color.Gray,
                                                                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                                                                                }, Label.TextProperty, "HoraInicioEstimadaMostrar"),
                                                                                Bind(new Label
                                                                                {
                                                                                        TextColor = Color.Gray,
                                                                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                                                                                }, Label.TextProperty, "Garaje")
                                                                        }
                                                                }, VisualElement.IsVisibleProperty, "VerHoraInicioEstimada")
                                                        }
                                                }
                                        }
                                };
                        }
                }
        }
}
