/*
 * Reloads services from the local database whenever the page appears, alerts if there are none,
 * binds them to the list and shows their count; the header menu icon opens the side menu.
 */
using DevExpress.XamarinForms.CollectionView;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.LocalDB;
using XamarinApp.Models;
using XamarinApp.Services;

namespace XamarinApp.Pages.Jornada

{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TomorrowServicesPage : ContentPage
    {
        /// <summary>
        /// Replaced on each appearance with a fresh database read.
        /// </summary>
        List<Service> Services;

        public TomorrowServicesPage()
        {
            InitializeComponent();
        }

        protected async override void OnAppearing ()
        {
            base.OnAppearing();
            LocalDatabase db = await LocalDatabase.Instance;
            Services = await db.GetServicesAsync();

            // The alert is awaited, so the empty list and the "0 servicios" count show only after
            // it is dismissed.
            if (Services.Count == 0)
            {
                await DisplayAlert("No hay servicios", "Aun no se le ha añadido ningún servicio para mañana", "Ok");
            }

            servicesListView.ItemsSource = Services;

            nServices.Text = $"{Services.Count} servicios";
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Opens the master-detail side menu pane.
            App.masterDetail.IsPresented = true;
        }
    }
}
