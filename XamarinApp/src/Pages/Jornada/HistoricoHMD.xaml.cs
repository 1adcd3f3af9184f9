/*
 * Shows a driver's totals for the month of the date passed to the constructor. OnAppearing fetches
 * those totals through AppService and copies each value into its label. It then changes which rows
 * are shown: the driver's company id turns on the kilometre, chair and special-luggage rows and
 * hides extra hours, and two end-of-day configuration flags decide whether the last-closing and
 * maintenance rows appear. Any exception along the way is reported through AppService, and the
 * user gets an alert asking them to retry.
 */
using System;

using Xamarin.Forms;
using XamarinApp.Models;

using Plugin.Connectivity;
using XamarinApp.ViewModels;

namespace XamarinApp.Pages.Jornada
{
    public partial class HistoricoHMD : ContentPage
    {
        private Services.RoadMapServiceAPI serviceApi = new Services.RoadMapServiceAPI();
        /// <summary>
        /// Date chosen by the caller and set only in the constructor. It drives both the month in
        /// the title and the totals query.
        /// </summary>
        DateTime fecha;

        public HistoricoHMD(DateTime fecha)
        {
            InitializeComponent();

            this.fecha = fecha;
        }
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Opens the app-wide master-detail menu when the header's menu image is tapped.
            App.masterDetail.IsPresented = true;
        }

        /// <summary>
        /// Runs each time the page appears, so the totals are fetched again whenever the page comes
        /// back into view.
        /// </summary>
        protected async override void OnAppearing()
        {
            try
            {
                // The "MMMM" format gives the full month name in the current culture.
                historicoTitulo.Text = "Historico " + fecha.ToString("MMMM");
                var historico = await Services.AppService.getHistoricoHMD(this.fecha);

                string totHoras = historico["TotalHoras"].ToString();
                string totHorasJor = historico["TotalHorasJornada"].ToString();
                string totHorasExtra = historico["TotalHorasExtra"].ToString();

                labelTotalHoras.Text = totHoras;
                labelTotalHorasJornada.Text = totHorasJor;
                labelTotalHorasExtra.Text = totHorasExtra;

                labelTotalBicicletas.Text = historico["TotalBicicletas"].ToString();
                labelTotalMaletas.Text = historico["TotalMaletas"].ToString();
                labelTotalDietas.Text = historico["TotalDietas"].ToString();

                labelKms.Text = historico["TotalKms"].ToString();
                labelSillasElevadores.Text = historico["TotalSillasElevadores"].ToString();
                labelSillasPMR.Text = historico["TotalSillaPMR"].ToString();
                labelEquipajeEspecial.Text = historico["TotalEquipajeEspecial"].ToString();


                // Set before the company check, so finalization hours show for every company.
                TxtMinutosFinalizacion.Text = historico["TotalFinalizacion"].ToString();
                var empresa = Services.AppService.GetConductor();
                // Only these two company ids get the extra rows. Other companies keep the XAML
                // defaults, where those rows are hidden.
                if (empresa.IdEmpresa == 62 || empresa.IdEmpresa == 22)
                {
                    lblKms.IsVisible = true;
                    labelKms.IsVisible = true;
                    lblSillasElevadores.IsVisible = true;
                    labelSillasElevadores.IsVisible = true;
                    lblSillasPMR.IsVisible = true;
                    labelSillasPMR.IsVisible = true;
                    lblEquipajeEspecial.IsVisible = true;
                    labelEquipajeEspecial.IsVisible = true;


                    lblTotalHorasExtra.IsVisible = false;
                    labelTotalHorasExtra.IsVisible = false;
                    // With the extra-hours row hidden, the jornada row is relabelled to stand for
                    // all worked hours.
                    lblTotalHorasJornada.Text = "Horas Trabajadas : ";
                }

                // When this flag is off, nothing here runs and both rows stay hidden as declared
                // in the XAML.
                if (Services.AppService.jornadaFinConf.HMDCierreDia)
                {
                    if (historico.TryGetValue("UltimoCierre", out _))
                    {
                        lblUltCierre.IsVisible = true;
                        labelUltimoCierre.IsVisible = true;
                        labelUltimoCierre.Text = historico["UltimoCierre"].ToString();
                    } else
                    {
                        lblUltCierre.IsVisible = false;
                        labelUltimoCierre.IsVisible = false;
                    }
                } 
                if ( Services.AppService.jornadaFinConf.MinutosMantenimiento)
                {
                    // The key is checked with TryGetValue before it is read, so a missing
                    // maintenance total hides the row instead of being displayed.
                    if ( historico.TryGetValue("TotalMantenimiento", out _))
                    {
                        lblMinutosMantenimiento.IsVisible = true;
                        labelMinutosMantenimiento.IsVisible = true;
                        labelMinutosMantenimiento.Text = historico["TotalMantenimiento"].ToString();
                    }
                    else
                    {
                        lblMinutosMantenimiento.IsVisible = false;
                        labelMinutosMantenimiento.IsVisible = false;
                    }
                }
            }
            catch (Exception e)
            {
                // The full exception text is sent before the alert is awaited, so the report goes
                // out whatever the user does with the alert.
                Services.AppService.EnviarError("Error al mostrar Historico HMD", "Exception:" + e);
                await DisplayAlert("Error", "Error al mostrar Histórico HMD. Vuelva a intentarlo", "Ok");
            }

        }
    }
}
