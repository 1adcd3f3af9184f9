/*
 * Fills the driver and company labels once at construction, refreshes the header connection icon
 * each time the page appears, and makes both the menu image tap and the back button open the
 * shared App.masterDetail menu.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.ViewModels;
using Xamarin.Essentials;
using static XamarinApp.Services.ConnectivityService;
using XamarinApp.Services;
using XamarinApp.Pages;
using System.Timers;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPage : ContentPage
    {
        int taps = 0;
        public InfoPage()
        {
            InitializeComponent();
            DeviceDisplay.KeepScreenOn = true;
            var cond = AppService.GetConductor();
            nombreChoferLabel.Text = cond.Nombre + " " + cond.Apellidos;
            codigoChoferLabel.Text = cond.Usuario;
            // The XAML gives these labels no Text, so concatenation starts from null, which C#
            // treats as empty.
            nombreEmpresaLabel.Text = nombreEmpresaLabel.Text + cond.Empresa;
            cifEmpresaLabel.Text = cifEmpresaLabel.Text + cond.CIFEMPRESA;

            versionLabel.Text = "Version Aplicación: " + AppService.VERSION_APP;
            App.masterDetail.IsGestureEnabled = true;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Until this check finishes, the icon keeps its XAML default, connected.png.
            bool isConnected = await ConnectivityService.IsConnectionAvailableAsync();
            if (isConnected)
                conexionIcon.Source = "connected.png";
            else
                conexionIcon.Source = "notConnected.png";
        }
        protected override bool OnBackButtonPressed()
        {
            App.masterDetail.IsPresented = true;
            // Returning true consumes the press, so the page is not popped.
            return true;
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            
                App.masterDetail.IsPresented = true;

            
        }
    }
}
