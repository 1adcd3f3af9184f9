/*
 * Builds the page in code: an icon header, a tappable service collection, and footer status
 * labels.
 */
using System.Net.Http;
using DevExpress.XamarinForms.CollectionView;
using Newtonsoft.Json;
using Refit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewServicesPageProveedor : ContentPage
    {
        /// <summary>
        /// Tapping it runs RefreshView_Refreshing, which reloads the page.
        /// </summary>
        private Image refreshIcon;
        private Image conexionIcon;
        private DXCollectionView servicesListView;
        private Label lastConnection;
        private Label nServices;
        private Label actualService;

        /// <summary>
        /// Stacks the header, the service list and the footer vertically on one background colour,
        /// and keeps the refresh icon, the list and the status controls in fields.
        /// </summary>
        private void InitializeComponent()
        {
            var pageBackground = Color.FromRgb(235, 226, 225);

            Title = "Lista de Servicios";
            NavigationPage.SetHasNavigationBar(this, false);
            Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 40, 0, 20) : new Thickness(0);

            var root = new StackLayout
            {
                BackgroundColor = pageBackground
            };

            var header = new StackLayout
            {
                BackgroundColor = Color.DodgerBlue,
                Padding = new Thickness(20, 5),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            var menuIcon = new Image
            {
                Source = "menus.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var menuTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            menuTap.Tapped += ExpandirMenu_Tap;
            menuIcon.GestureRecognizers.Add(menuTap);
            header.Children.Add(menuIcon);

            var titleLabel = new Label
            {
                Text = "Lista de Servicios",
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                HorizontalOptions = LayoutOptions.Center
            };
            header.Children.Add(titleLabel);

            refreshIcon = new Image
            {
                Source = "arrowdown.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            var refreshTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            refreshTap.Tapped += RefreshView_Refreshing;
            refreshIcon.GestureRecognizers.Add(refreshTap);
            header.Children.Add(refreshIcon);

            conexionIcon = new Image
            {
                Source = "connected.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            header.Children.Add(conexionIcon);

            root.Children.Add(header);

            servicesListView = new DXCollectionView
            {
                SelectionMode = Xamarin.Forms.SelectionMode.None,
                IsPullToRefreshEnabled = false,
                BackgroundColor = pageBackground
            };
            servicesListView.Tap += servicesListView_Tap;
            servicesListView.ItemTemplate = new DataTemplate(new ServiceRowTemplate().LoadDataTemplate);
            root.Children.Add(servicesListView);

            var footer = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 0, 0, 20)
            };

            var connectionRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 0)
            };
            lastConnection = new Label
            {
                FontSize = 15,
                TextColor = Color.Black
            };
            connectionRow.Children.Add(lastConnection);
            footer.Children.Add(connectionRow);

            var servicesRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20, 0)
            };
            nServices = new Label
            {
                FontSize = 20,
                TextColor = Color.Black
            };
            servicesRow.Children.Add(nServices);
            actualService = new Label
            {
                FontSize = 20,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = Color.Black
            };
            servicesRow.Children.Add(actualService);
            footer.Children.Add(servicesRow);

            root.Children.Add(footer);

            Content = root;
        }
    }
}
