/*
 * Shows a list of shuttle stops that the caller passes in, with a title giving the stop count and
 * a footer with summed adult, child and infant totals, and sets the connection icon each time the
 * page appears.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DesglosePage : ContentPage
    {
        Models.Service servicio;
        public DesglosePage(List<Models.Desglose> desgloses, Models.Service service)
        {
            InitializeComponent();
            Xamarin.Essentials.DeviceDisplay.KeepScreenOn = true;
            desgloseListView.ItemsSource = desgloses;
            servicio = service;
            // For example, three stops give the title "3 paradas shuttle.".
            titulo.Text = desgloses.Count.ToString() + " paradas shuttle.";

            int AD = 0;
            int NI = 0;
            int Bb = 0;

            // Sums the counts across all stops, so stops with 2 and 1 adults give AD 3; an empty
            // list leaves every total at 0.
            foreach (var item in desgloses)
            {
                AD += item.PaxAdultos;
                NI += item.PaxNinos;
                Bb += item.PaxBebes;
            }

            total.Text = "Total AD: " + AD.ToString() + " NI: " + NI.ToString() + " Bb: " + Bb.ToString();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Turns off the master-detail swipe gesture every time this page comes on screen.
            App.masterDetail.IsGestureEnabled = false;
            bool conexion = await Services.ConnectivityService.IsConnectionAvailableAsync();
            if (conexion)
            {
                conexionIcon.Source = "connected.png";

            }
            else
            {
                conexionIcon.Source = "notConnected.png";


            }
        }

        private async void ViewCell_Tapped(object sender, EventArgs e)
        {
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The back image closes this page without awaiting the pop.
            Navigation.PopAsync();
        }
    }
}
