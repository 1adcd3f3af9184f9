/*
 * Builds the passenger-count page in code: a blue bar, a title, and a list whose rows use one of
 * four grid templates through a template selector.
 */
#pragma warning disable
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;

namespace XamarinApp.Pages.Jornada
{
    [XamlFilePath("Pages\\Jornada\\ConteoEntradasPage.xaml")]
    public partial class ConteoEntradasPage : ContentPage
    {
        /// <summary>
        /// These four are created and registered by name only on the hand-built path of
        /// InitializeComponent, not when either early return loads XAML.
        /// </summary>
        private Label navTitle;
        private Image conexionIcon;
        private Label titulo;
        private ListView hotelesListView;

        /// <summary>
        /// Both early returns of InitializeComponent call this to load the page's XAML at runtime
        /// for this type.
        /// </summary>
        private void __InitComponentRuntime() => this.LoadFromXaml(typeof(ConteoEntradasPage));

        /// <summary>
        /// Runtime XAML loading takes precedence; the page is built by hand only if neither the
        /// resource loader nor the file provider supplies content.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            if (ResourceLoader.IsEnabled)
            {
                var resourceLoader = new ResourceLoader.ResourceLoadingQuery
                {
                    AssemblyName = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(ConteoEntradasPage)).Assembly.GetName(),
                    ResourcePath = "Pages/Jornada/ConteoEntradasPage.xaml",
                    Instance = this
                };
                if (ResourceLoader.CanProvideContentFor(resourceLoader))
                {
                    this.__InitComponentRuntime();
                    return;
                }
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null)
            {
                var xamlFile = global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType());
                if (xamlFile != null)
                {
                    this.__InitComponentRuntime();
                    return;
                }
            }

            navTitle = new Label();
            conexionIcon = new Image();
            titulo = new Label();
            hotelesListView = new ListView();

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("navTitle", navTitle);
            if (navTitle.StyleId == null)
                navTitle.StyleId = "navTitle";
            nameScope.RegisterName("conexionIcon", conexionIcon);
            if (conexionIcon.StyleId == null)
                conexionIcon.StyleId = "conexionIcon";
            nameScope.RegisterName("titulo", titulo);
            if (titulo.StyleId == null)
                titulo.StyleId = "titulo";
            nameScope.RegisterName("hotelesListView", hotelesListView);
            if (hotelesListView.StyleId == null)
                hotelesListView.StyleId = "hotelesListView";

            var unRegisteredDesglose = new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    RowSpacing = 1,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(1.0, GridUnitType.Star) },
                        new RowDefinition { Height = 2 }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(20.0, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(140.0, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(30.0, GridUnitType.Absolute) }
                    }
                };
                var idHeader = new Label { Text = "ID", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, BackgroundColor = Color.LightGray };
                grid.Children.Add(idHeader);
                var aporteHeader = new Label { Text = "Aporte", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, BackgroundColor = Color.LightGray };
                grid.Children.Add(aporteHeader);
                Grid.SetColumn(aporteHeader, 1);
                var unoHeader = new Label { Text = "1", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, BackgroundColor = Color.LightGray };
                grid.Children.Add(unoHeader);
                Grid.SetColumn(unoHeader, 2);
                var unoRHeader = new Label { Text = "1R", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, BackgroundColor = Color.LightGray };
                grid.Children.Add(unoRHeader);
                Grid.SetColumn(unoRHeader, 3);
                var sHeader = new Label { Text = "S", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, BackgroundColor = Color.LightGray };
                grid.Children.Add(sHeader);
                Grid.SetColumn(sHeader, 4);
                var srHeader = new Label { Text = "SR", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, BackgroundColor = Color.LightGray };
                grid.Children.Add(srHeader);
                Grid.SetColumn(srHeader, 5);
                var drHeader = new Label { Text = "DR", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, BackgroundColor = Color.LightGray };
                grid.Children.Add(drHeader);
                Grid.SetColumn(drHeader, 6);
                return new ViewCell { View = grid };
            });

            var registeredDesglose = new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    BackgroundColor = Color.FromRgb(233, 222, 222),
                    RowSpacing = 1,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(1.0, GridUnitType.Star) },
                        new RowDefinition { Height = 2 }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(20.0, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(140.0, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(30.0, GridUnitType.Absolute) }
                    }
                };
                var idLabel = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                idLabel.SetBinding(Label.TextProperty, new Binding("IDViaje"));
                grid.Children.Add(idLabel);
                var aporteLabel = new Label { FontAttributes = FontAttributes.Bold, TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                aporteLabel.SetBinding(Label.TextProperty, new Binding("Aporte"));
                grid.Children.Add(aporteLabel);
                Grid.SetColumn(aporteLabel, 1);
                var paxRidOriLabel = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                paxRidOriLabel.SetBinding(Label.TextProperty, new Binding("PaxRidOri"));
                grid.Children.Add(paxRidOriLabel);
                Grid.SetColumn(paxRidOriLabel, 2);
                var zeroLabel1 = new Label { Text = "0", TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                grid.Children.Add(zeroLabel1);
                Grid.SetColumn(zeroLabel1, 3);
                var zeroLabel2 = new Label { Text = "0", TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                grid.Children.Add(zeroLabel2);
                Grid.SetColumn(zeroLabel2, 4);
                var zeroLabel3 = new Label { Text = "0", TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                grid.Children.Add(zeroLabel3);
                Grid.SetColumn(zeroLabel3, 5);
                var paxRidDesLabel = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                paxRidDesLabel.SetBinding(Label.TextProperty, new Binding("PaxRidDes"));
                grid.Children.Add(paxRidDesLabel);
                Grid.SetColumn(paxRidDesLabel, 6);
                return new ViewCell { View = grid };
            });

            var unRegisteredDesgloseNoSup = new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    RowSpacing = 1,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(1.0, GridUnitType.Star) },
                        new RowDefinition { Height = 2 }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(20.0, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(140.0, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(30.0, GridUnitType.Absolute) }
                    }
                };
                var idHeader = new Label { Text = "ID", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, BackgroundColor = Color.LightGray };
                grid.Children.Add(idHeader);
                var aporteHeader = new Label { Text = "Aporte", FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, BackgroundColor = Color.LightGray };
                grid.Children.Add(aporteHeader);
                Grid.SetColumn(aporteHeader, 1);
                var paxSupLabel = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                paxSupLabel.SetBinding(Label.TextProperty, new Binding("PaxSup"));
                grid.Children.Add(paxSupLabel);
                Grid.SetColumn(paxSupLabel, 2);
                var zeroLabel1 = new Label { Text = "0", TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                grid.Children.Add(zeroLabel1);
                Grid.SetColumn(zeroLabel1, 3);
                var paxRidOriSupLabel = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                paxRidOriSupLabel.SetBinding(Label.TextProperty, new Binding("PaxRidOriSup"));
                grid.Children.Add(paxRidOriSupLabel);
                Grid.SetColumn(paxRidOriSupLabel, 4);
                var paxRidDesSupLabel = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                paxRidDesSupLabel.SetBinding(Label.TextProperty, new Binding("PaxRidDesSup"));
                grid.Children.Add(paxRidDesSupLabel);
                Grid.SetColumn(paxRidDesSupLabel, 5);
                var zeroLabel2 = new Label { Text = "0", TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                grid.Children.Add(zeroLabel2);
                Grid.SetColumn(zeroLabel2, 6);
                return new ViewCell { View = grid };
            });

            var registeredDesgloseNoSup = new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    BackgroundColor = Color.FromRgb(233, 222, 222),
                    RowSpacing = 1,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(1.0, GridUnitType.Star) },
                        new RowDefinition { Height = 2 }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(20.0, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(140.0, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(30.0, GridUnitType.Absolute) }
                    }
                };
                var idLabel = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                idLabel.SetBinding(Label.TextProperty, new Binding("IDViaje"));
                grid.Children.Add(idLabel);
                var aporteLabel = new Label { FontAttributes = FontAttributes.Bold, TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                aporteLabel.SetBinding(Label.TextProperty, new Binding("Aporte"));
                grid.Children.Add(aporteLabel);
                Grid.SetColumn(aporteLabel, 1);
                var paxSupLabel1 = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                paxSupLabel1.SetBinding(Label.TextProperty, new Binding("PaxSup"));
                grid.Children.Add(paxSupLabel1);
                Grid.SetColumn(paxSupLabel1, 2);
                var paxSupLabel2 = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                paxSupLabel2.SetBinding(Label.TextProperty, new Binding("PaxSup"));
                grid.Children.Add(paxSupLabel2);
                Grid.SetColumn(paxSupLabel2, 3);
                var paxSupLabel3 = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                paxSupLabel3.SetBinding(Label.TextProperty, new Binding("PaxSup"));
                grid.Children.Add(paxSupLabel3);
                Grid.SetColumn(paxSupLabel3, 4);
                var paxSupLabel4 = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                paxSupLabel4.SetBinding(Label.TextProperty, new Binding("PaxSup"));
                grid.Children.Add(paxSupLabel4);
                Grid.SetColumn(paxSupLabel4, 5);
                var paxSupLabel5 = new Label { TextColor = Color.FromRgb(180, 138, 250), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                paxSupLabel5.SetBinding(Label.TextProperty, new Binding("PaxSup"));
                grid.Children.Add(paxSupLabel5);
                Grid.SetColumn(paxSupLabel5, 6);
                return new ViewCell { View = grid };
            });

            var conteoTemplateSelector = new ConteoDataTemplateSelector
            {
                RegisteredConteoNoSup = registeredDesgloseNoSup,
                UnregisteredConteoNoSup = unRegisteredDesgloseNoSup,
                UnregisteredConteoWSup = unRegisteredDesglose,
                RegisteredConteoWSup = registeredDesglose
            };

            this.Resources = new ResourceDictionary
            {
                { "UnRegisteredDesglose", unRegisteredDesglose },
                { "RegisteredDesglose", registeredDesglose },
                { "UnRegisteredDesgloseNoSup", unRegisteredDesgloseNoSup },
                { "RegisteredDesgloseNoSup", registeredDesgloseNoSup },
                { "conteoTemplateSelector", conteoTemplateSelector }
            };

            this.SetValue(NavigationPage.HasNavigationBarProperty, false);
            var padding = new OnPlatform<Thickness>();
            padding.iOS = new Thickness(0, 45, 0, 20);
            this.SetValue(Page.PaddingProperty, (Thickness)padding);

            var backImage = new Image
            {
                Source = "back.png",
                WidthRequest = 30d,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var backTap = new TapGestureRecognizer();
            backTap.Tapped += this.TapGestureRecognizer_Tapped;
            backTap.NumberOfTapsRequired = 1;
            backImage.GestureRecognizers.Add(backTap);

            navTitle.Text = "Conteo pasaje";
            navTitle.TextColor = Color.White;
            navTitle.FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label));
            navTitle.HorizontalOptions = LayoutOptions.CenterAndExpand;

            conexionIcon.Source = "connected.png";
            conexionIcon.WidthRequest = 30d;
            conexionIcon.HorizontalOptions = LayoutOptions.EndAndExpand;

            var navBar = new StackLayout
            {
                BackgroundColor = Color.DodgerBlue,
                Padding = new Thickness(20, 5),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0d,
                Margin = new Thickness(-10, 0)
            };
            navBar.Children.Add(backImage);
            navBar.Children.Add(navTitle);
            navBar.Children.Add(conexionIcon);

            titulo.Text = "Pasajeros";
            titulo.VerticalOptions = LayoutOptions.CenterAndExpand;
            titulo.FontAttributes = FontAttributes.Bold;
            titulo.FontSize = 20d;
            titulo.HorizontalOptions = LayoutOptions.CenterAndExpand;
            titulo.TextColor = Color.Gray;

            hotelesListView.SeparatorVisibility = SeparatorVisibility.None;
            hotelesListView.SelectionMode = ListViewSelectionMode.None;
            hotelesListView.ItemTemplate = conteoTemplateSelector;
            hotelesListView.HasUnevenRows = true;
            hotelesListView.BackgroundColor = new Color(0.9215686321258545, 0.886274516582489, 0.886274516582489, 1);
            hotelesListView.Margin = new Thickness(20, 0);

            var root = new StackLayout();
            root.SetValue(VisualElement.BackgroundProperty, new BrushTypeConverter().ConvertFromInvariantString("#EBE2E2"));
            root.Children.Add(navBar);
            root.Children.Add(titulo);
            root.Children.Add(hotelesListView);

            this.SetValue(ContentPage.ContentProperty, root);
        }
    }
}
#pragma warning restore
