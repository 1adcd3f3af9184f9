using DevExpress.XamarinForms.CollectionView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XamarinApp.Models;

namespace XamarinApp.Pages {

    public partial class ServicesDetailPage : ContentPage {

        private void InitializeComponent() {
            var resources = new ResourceDictionary();

            var finishedStopaggeLoader = new FinishedStopaggeTemplate { root = this };
            var finishedStopagge = new DataTemplate(finishedStopaggeLoader.LoadDataTemplate);
            finishedStopaggeLoader.parentValues = new object[] { finishedStopagge, resources, this };
            resources.Add("FinishedStopagge", finishedStopagge);

            var startedStopaggeLoader = new StartedStopaggeTemplate { root = this };
            var startedStopagge = new DataTemplate(startedStopaggeLoader.LoadDataTemplate);
            startedStopaggeLoader.parentValues = new object[] { startedStopagge, resources, this };
            resources.Add("StartedStopagge", startedStopagge);

            var completedStopaggeLoader = new CompletedStopaggeTemplate { root = this };
            var completedStopagge = new DataTemplate(completedStopaggeLoader.LoadDataTemplate);
            completedStopaggeLoader.parentValues = new object[] { completedStopagge, resources, this };
            resources.Add("CompletedStopagge", completedStopagge);

            var finishedStopaggeSuplementosLoader = new FinishedStopaggeSuplementosTemplate { root = this };
            var finishedStopaggeSuplementos = new DataTemplate(finishedStopaggeSuplementosLoader.LoadDataTemplate);
            finishedStopaggeSuplementosLoader.parentValues = new object[] { finishedStopaggeSuplementos, resources, this };
            resources.Add("FinishedStopaggeSuplementos", finishedStopaggeSuplementos);

            var unfinishedStopaggeLoader = new UnfinishedStopaggeTemplate { root = this };
            var unfinishedStopagge = new DataTemplate(unfinishedStopaggeLoader.LoadDataTemplate);
            unfinishedStopaggeLoader.parentValues = new object[] { unfinishedStopagge, resources, this };
            resources.Add("UnfinishedStopagge", unfinishedStopagge);

            var unfinishedStopaggeSuplementosLoader = new UnfinishedStopaggeSuplementosTemplate { root = this };
            var unfinishedStopaggeSuplementos = new DataTemplate(unfinishedStopaggeSuplementosLoader.LoadDataTemplate);
            unfinishedStopaggeSuplementosLoader.parentValues = new object[] { unfinishedStopaggeSuplementos, resources, this };
            resources.Add("UnfinishedStopaggeSuplementos", unfinishedStopaggeSuplementos);

            var stopaggeTemplateSelector = new StopaggeDataTemplateSelector {
                CompletedStopagge = completedStopagge,
                StartedStopagge = startedStopagge,
                FinishedStopagge = finishedStopagge,
                UnfinishedStopagge = unfinishedStopagge,
                FinishedStopaggeSuplementos = finishedStopaggeSuplementos,
                UnfinishedStopaggeSuplementos = unfinishedStopaggeSuplementos
            };
            resources.Add("stopaggeTemplateSelector", stopaggeTemplateSelector);

            Title = "Hoja de Ruta";
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
            Resources = resources;
            Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 40, 0, 20) : new Thickness();

            content = new StackLayout {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = new Color(0.9215686321258545, 0.886274516582489, 0.886274516582489, 1),
                Padding = new Thickness(10, 0)
            };

            var toolBar = new StackLayout {
                BackgroundColor = Color.DodgerBlue,
                Padding = new Thickness(20, 5),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0d,
                Margin = new Thickness(-10, 0)
            };

            var backIcon = new Image {
                Source = ImageSource.FromFile("back.png"),
                WidthRequest = 30d,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var tapBack = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tapBack.Tapped += TapGestureRecognizer_Tapped;
            backIcon.GestureRecognizers.Add(tapBack);
            toolBar.Children.Add(backIcon);

            navTitle = new Label {
                Text = "",
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            toolBar.Children.Add(navTitle);

            conexionIcon = new Image {
                Source = ImageSource.FromFile("connected.png"),
                WidthRequest = 30d,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            toolBar.Children.Add(conexionIcon);

            reloadIcon = new Image {
                Source = ImageSource.FromFile("arrowdown.png"),
                WidthRequest = 30d,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            var tapReload = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tapReload.Tapped += refreshView_Refreshing;
            reloadIcon.GestureRecognizers.Add(tapReload);
            toolBar.Children.Add(reloadIcon);

            var infoIcon = new Image {
                Source = ImageSource.FromFile("info_white.png"),
                WidthRequest = 30d,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(5, 0, -10, 0)
            };
            var tapInfo = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tapInfo.Tapped += ToolbarItem_Clicked;
            infoIcon.GestureRecognizers.Add(tapInfo);
            toolBar.Children.Add(infoIcon);
            content.Children.Add(toolBar);

            stoppagesListView = new DXCollectionView();
            stoppagesListView.ItemTemplate = stopaggeTemplateSelector;
            stoppagesListView.SetValue(DXCollectionView.AllowDragDropItemsProperty, true);
            stoppagesListView.DropItem += stoppagesListView_DropItem;
            stoppagesListView.SetValue(DXCollectionView.SelectionModeProperty, SelectionMode.None);
            stoppagesListView.SetValue(DXCollectionView.IsPullToRefreshEnabledProperty, false);
            stoppagesListView.Tap += stoppagesListView_Tap;
            stoppagesListView.SetValue(DXCollectionView.IsScrollBarVisibleProperty, true);
            content.Children.Add(stoppagesListView);

            total = new Label {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 16d,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            content.Children.Add(total);

            var buttons = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 0, 10)
            };

            EndServiceButton = new Button {
                WidthRequest = 90d,
                Text = "Finalizar Servicio",
                IsVisible = false,
                TextColor = Color.Black,
                BackgroundColor = new Color(1, 0, 0, 0.3137255012989044)
            };
            EndServiceButton.Clicked += OnEndService;
            buttons.Children.Add(EndServiceButton);

            StartServiceButton = new Button {
                WidthRequest = 90d,
                Text = "Iniciar Servicio",
                IsVisible = true,
                TextColor = Color.Black,
                BackgroundColor = new Color(0.6078431606292725, 0.8039215803146362, 0.6078431606292725, 1)
            };
            StartServiceButton.Clicked += OnStartService;
            buttons.Children.Add(StartServiceButton);

            SetParkingButton = new Button {
                WidthRequest = 90d,
                Text = "Indicar Parking",
                IsVisible = false,
                TextColor = Color.Black,
                BackgroundColor = new Color(0.6980392336845398, 0.929411768913269, 0.929411768913269, 1)
            };
            SetParkingButton.Clicked += SetParkingButton_Clicked;
            buttons.Children.Add(SetParkingButton);

            CheckPageButton = new Button {
                WidthRequest = 90d,
                Text = "Cambiar Vista",
                IsVisible = false,
                TextColor = Color.Black,
                BackgroundColor = new Color(0.6980392336845398, 0.929411768913269, 0.929411768913269, 1)
            };
            CheckPageButton.Clicked += CheckPageButton_Clicked;
            buttons.Children.Add(CheckPageButton);

            Despedir = new Button {
                Text = "Despedir",
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(20, 5),
                IsVisible = false,
                BackgroundColor = Color.Gray,
                TextColor = Color.White,
                Padding = new Thickness(1),
                HeightRequest = 40d
            };
            Despedir.Clicked += OnDespedir_Clicked;
            buttons.Children.Add(Despedir);
            content.Children.Add(buttons);

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            void Register(string name, Element element) {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null) {
                    element.StyleId = name;
                }
            }
            Register("content", content);
            Register("navTitle", navTitle);
            Register("conexionIcon", conexionIcon);
            Register("reloadIcon", reloadIcon);
            Register("stoppagesListView", stoppagesListView);
            Register("total", total);
            Register("EndServiceButton", EndServiceButton);
            Register("StartServiceButton", StartServiceButton);
            Register("SetParkingButton", SetParkingButton);
            Register("CheckPageButton", CheckPageButton);
            Register("Despedir", Despedir);

            Content = content;
        }
    }
}
