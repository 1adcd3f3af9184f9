/*
 * Menu page for breakdown reports. Each of its two buttons first checks for a connection, then
 * pushes either the new-report page or the list of earlier reports. Without a connection, both
 * show the same alert and open no page.
 */
using XamarinApp.Pages.Jornada;
using XamarinApp.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AveriasPage : ContentPage
    {
        public AveriasPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PushAsync needs this page to sit inside a NavigationPage. A new report page is built on
        /// each tap.
        /// </summary>
        private async void NuevoParteButton_Clicked(object sender, EventArgs e)
        {
            bool isConnectionOk = await ConnectivityService.IsConnectionAvailableAsync();
            if (!isConnectionOk)
            {
                await DisplayAlert("Error", "Necesita conexión para acceder a esta sección", "Ok");
				
            }
            else
            {
                var page = new XamarinApp.Pages.Jornada.NuevoParteAveriaPage();
                await Navigation.PushAsync(page);
            }
        }

        /// <summary>
        /// Same connection check as the new-report button. A new list page is created on each tap,
        /// so it is not reused between visits.
        /// </summary>
        private async void PartesAnterioresButton_Clicked(object sender, EventArgs e)
        {
            bool isConnectionOk = await ConnectivityService.IsConnectionAvailableAsync();
            if (!isConnectionOk)
            {
                await DisplayAlert("Error", "Necesita conexión para acceder a esta sección", "Ok");
            }
            else
            {
                var page = new ListadoAverias();
                await Navigation.PushAsync(page);
            }
        }
    }
	
}
