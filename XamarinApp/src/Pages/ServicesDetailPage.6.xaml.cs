/*
 * Builds one service card in code instead of XAML, as a DataTemplate whose factory assembles a
 * white horizontal row. The row holds a coloured strip on the left and, beside it, two stacked
 * rows of icons and labels bound to properties of the item. Data flows from each card's
 * BindingContext into the labels through bindings attached by WithBinding. WithBinding hands the
 * same view back, so a bound label can sit inside the nested collection initializers. Cards share
 * no views, since every run of the factory builds a new tree.
 */
using Xamarin.Forms;
using XamarinApp.Models;

namespace XamarinApp.Pages
{
    public partial class ServicesDetailPage : ContentPage
    {
        /// <summary>
        /// Static, so it reads no page state; each call returns a separate template with its own
        /// factory.
        /// </summary>
        private static DataTemplate CreateServiceTemplate()
        {
            // This lambda is the template's factory and runs each time the list needs a new card,
            // so every card gets fresh views. The views must stay inside it, because one view
            // cannot have two parents.
            DataTemplate dt = new DataTemplate(() =>
            {
                // The colour is a literal, not a binding, so every card draws the same strip. In
                // the horizontal root row it stretches to the row's height by default.
                BoxView ColorTipo = new BoxView()
                {
                    BackgroundColor = Color.FromHex("#d9d200"),
                    WidthRequest = 15
                };

                // Second row of the card, holding the three count pairs. Margins run left, top,
                // right, bottom, so the 10 on the right matches the right padding of the top row.
                StackLayout line1 = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(0),
                    Margin = new Thickness(3, 3, 10, 3),
                    Children =
                    {
                        new StackLayout
                        {
                            // StartAndExpand gives this group the spare width while its children
                            // stay packed at the left.
                            Orientation = StackOrientation.Horizontal,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            Children =
                            {
                                new Image
                                {
                                    // Each icon is paired with the label after it. Each label is
                                    // capped at one line and has a right margin of 15 to space the
                                    // pairs; the bound values show as they are, with no format
                                    // string.
                                    Source = "adultos.png",
                                    WidthRequest=15
                                },

                                WithBinding(new Label
                                {
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                                    TextColor = Color.Black,
                                    Margin = new Thickness(0,0,15,0),
                                    MaxLines = 1
                                }, Label.TextProperty, new Binding("AdultosMostrar")),

                                new Image
                                {
                                    Source = "ninos.png",
                                    WidthRequest=15
                                },

                                WithBinding(new Label
                                {
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                                    TextColor = Color.Black,
                                    Margin = new Thickness(0,0,15,0),
                                    MaxLines = 1
                                }, Label.TextProperty, new Binding("NinosMostrar")),

                                new Image
                                {
                                    Source = "bebe.png",
                                    WidthRequest=15
                                },

                                WithBinding(new Label
                                {
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                                    TextColor = Color.Black,
                                    Margin = new Thickness(0,0,15,0),
                                    MaxLines = 1
                                }, Label.TextProperty, new Binding("BebesMostrar")),
                            }
                        }
                    }
                };

                // Root of each card: the strip first, then a vertical column that fills the rest
                // of the row. Spacing 0 keeps the column's two rows flush against each other.
                StackLayout HeaderPublicacion = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    BackgroundColor = Color.White,
                    Margin = new Thickness(10, 3),
                    Children =
                    {
                        ColorTipo,
                        new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            WidthRequest = 500,
                            HorizontalOptions = LayoutOptions.Fill,
                            Spacing = 0,
                            Children =
                                {
                                    new StackLayout
                                    {
                                        // Top row: the pickup-point label takes only the width of
                                        // its text. The time-and-zone group after it uses
                                        // CenterAndExpand to take the leftover width and centre in
                                        // it. A long point name is cut with an ellipsis on one
                                        // line rather than wrapped.
                                        Orientation = StackOrientation.Horizontal,
                                        Padding = new Thickness(0,3,10,0),
                                        Children =
                                        {
                                            new Image {

                                                        Source = "location.png",
                                                        WidthRequest = 20,
                                                        HorizontalOptions = LayoutOptions.Start
                                            },

                                            WithBinding(new Label {
                                                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                                                HorizontalOptions = LayoutOptions.Start,
                                                TextColor = Color.Black,
                                                FontAttributes = FontAttributes.Bold,
                                                MaxLines = 1,
                                                LineBreakMode = LineBreakMode.TailTruncation
                                            }, Label.TextProperty, new Binding("PuntoRecogidaMostrar")),

                                            new StackLayout
                                            {
                                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image {
                                                        // HH\:mm gives a 24-hour time, so a value at five
                                                        // past two in the afternoon shows as 14:05. The
                                                        // backslash, doubled in the C# literal, makes the
                                                        // colon literal rather than the culture's time
                                                        // separator. MinimumWidthRequest 50 stops a long
                                                        // point name from squeezing the time. The grey zone
                                                        // label uses EndAndExpand to sit at the right end of
                                                        // the group, aligned to its bottom.
                                                        Source = "clock.png",
                                                        WidthRequest = 15,
                                                        HorizontalOptions = LayoutOptions.Start
                                                    },

                                                    WithBinding(new Label {
                                                        FontAttributes = FontAttributes.Bold,
                                                        FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                                                        TextColor = Color.Black,
                                                        MaxLines = 1,
                                                        VerticalOptions = LayoutOptions.Center,
                                                        HorizontalOptions = LayoutOptions.Start,
                                                        LineBreakMode = LineBreakMode.CharacterWrap,
                                                        MinimumWidthRequest = 50
                                                    }, Label.TextProperty, new Binding("FechaHoraRecogida", stringFormat: "{0:HH\\:mm}")),

                                                    WithBinding(new Label {
                                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                        VerticalOptions = LayoutOptions.End,
                                                        HorizontalOptions = LayoutOptions.EndAndExpand,
                                                        TextColor = Color.Gray,
                                                        MaxLines = 1
                                                    }, Label.TextProperty, new Binding("Zona"))
                                                }
                                            }
                                        }
                                    },

                                    line1
                                }
                            }
                        }
                    };
                // Whatever the factory returns becomes the card's root, which receives the item as
                // BindingContext; every nested binding inherits it.
                return HeaderPublicacion;
            });
            return dt;
        }

        /// <summary>
        /// SetBinding returns nothing, so this wrapper returns the same view with its concrete
        /// type. That lets a bound view be written in place inside a Children initializer.
        /// </summary>
        private static T WithBinding<T>(T view, BindableProperty property, BindingBase binding) where T : BindableObject
        {
            // The path is resolved later against the inherited BindingContext, so the binding can
            // be attached before the view has an item.
            view.SetBinding(property, binding);
            return view;
        }
    }
}
