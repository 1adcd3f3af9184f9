/*
 * Fills a route-sheet page for one service with service and driver details, and shows an icon for
 * whether a connection is available. The service passed to the constructor is kept in a field that
 * the display code and both download handlers read. The two download handlers share one flow: show
 * a loading popup, get a local PDF path from AppService, then open it with the platform file
 * service on Android or in PdfPage elsewhere. Errors are reported and shown to the user, and the
 * popup is closed in every case.
 */
using System;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using XamarinApp.Pages.PopUps;
using XamarinApp.Models;
using XamarinApp.Services;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Utils;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceInfo : ContentPage
    {
        Service service;

        public ServiceInfo(Service service)
        {
            InitializeComponent();
            Xamarin.Essentials.DeviceDisplay.KeepScreenOn = true;
            this.service = service;
        }

        /// <summary>
        /// Runs on every appearance, so the labels and the connection icon are refreshed each time
        /// the page comes back into view.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            nombreClienteLabel.Text = service.NomCliente + " / " + service.CIFCliente;
            nombreTuroperadorLabel.Text = service.NomTTOO;
            referenciaLabel.Text = service.ReferenciaCliente;
            parteLabel.Text = service.Parte;
            vehiculoLabel.Text = service.InfoVehiculo;
            fechaLabel.Text = service.FechaServicio.ToString("dd/MM/yyyy");
            servicioLabel.Text = service.DescServicio;
            // Driver and company data come from AppService rather than from the service, so they
            // reflect whoever is currently signed in.
            conductorLabel.Text = AppService.GetConductor().Nombre + " "+ AppService.GetConductor().Apellidos + " / " + AppService.GetConductor().DocumentoIdentidad;
            empresaLabel.Text = AppService.GetConductor().Empresa + " / " + AppService.GetConductor().CIFEMPRESA;
            vuelosLabel.Text = service.Vuelos;

            // The XAML starts with the connected icon, so it shows until this check finishes.
            bool connection = await ConnectivityService.IsConnectionAvailableAsync();
            if (connection)
                conexionIcon.Source = "connected.png";
            else
            {
                conexionIcon.Source = "notConnected.png";

            }

        }

 

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            LoadingPopup loading = new LoadingPopup("Descargando PDF...");
            Navigation.ShowPopup(loading);
            try
            {
                // The service Id becomes the request key; if it is null or fails to convert, "" is
                // used. Passes 1 here and 2 in Button_Clicked.
                string path = await AppService.LoadAndDisplayPDF(General.ConvertObject<string>(service.Id, ""), 1, loading);

                // Android hands the file to the native viewer through DependencyService, while
                // other platforms show it inside the app.
                if (Device.RuntimePlatform == Device.Android)
                    await DependencyService.Get<Services.Helpers.IFileService>().OpenFile("report.pdf", path);
                else
                    await Navigation.PushAsync(new PdfPage(path));

            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al cargar report", "Exception:" + ex);
                await DisplayAlert("Error", "Error al intentar conseguir el PDF", "Ok");
            }
            finally
            {
                // Runs after success, error or the early return, so the popup never stays open.
                loading.CloseThis();
            }
        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
            LoadingPopup loading = new LoadingPopup("Descargando adjuntos...");
            Navigation.ShowPopup(loading);
            try
            {
                // Uses the Parte value as the key instead of the Id.
                string path = await AppService.LoadAndDisplayPDF(General.ConvertObject<string>(service.Parte, ""), 2, loading);
                

                if (Device.RuntimePlatform == Device.Android)
                    await DependencyService.Get<Services.Helpers.IFileService>().OpenFile("report.pdf", path);
                else
                    await Navigation.PushAsync(new PdfPage(path));

            }
            catch (Exception ex)
            {
                // An exception whose message contains "404" means no attachments, so it shows a
                // plain notice and is not sent with EnviarError.
                if (ex.Message.Contains("404"))
                {
                    await DisplayAlert("No encontrado", "Este servicio no tiene hojas adjuntas", "Ok");
                    return;
                }
                AppService.EnviarError("Error al cargar adjuntos report", "Exception:" + ex);
                await DisplayAlert("Error", "Error al intentar conseguir el PDF", "Ok");
            }
            finally
            {
                loading.CloseThis();
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }
    }
}
