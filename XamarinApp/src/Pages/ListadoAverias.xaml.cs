/*
 * Loads the day's vehicles into VehiculoPicker when the page appears, and on button click fetches
 * the chosen vehicle's breakdowns into AveriasList. The two handlers connect through the picker's
 * selection: it is set on appearing and read on click, after a connectivity check.
 */
using DevExpress.XamarinForms.Editors;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Services;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListadoAverias : ContentPage
    {
        public ListadoAverias()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This runs each time the page appears, so the picker is refilled and reset to the first
        /// vehicle on every return.
        /// </summary>
        protected async override void OnAppearing()
        {
            List<Vehiculo> vehiculos = await AppService.GetVehiculosJornada();

            if (vehiculos == null || vehiculos.Count == 0)
            {
                // With no vehicles the picker stays unfilled, so the click handler's
                // null-selection alert applies.
                return;
            }

            VehiculoPicker.ItemsSource = vehiculos;
            // Only the displayed text comes from this property; SelectedItem remains the Vehiculo
            // that the click handler casts back.
            VehiculoPicker.DisplayMember = "MatriculaNumero";
            VehiculoPicker.SelectedIndex = 0;
        }

        private async void BuscarAveriasVehiculoButton_Clicked(object sender, EventArgs e)
        {
            var connection = await ConnectivityService.IsConnectionAvailableAsync();

            if (!connection)
            {
                await DisplayAlert("Error", "Necesita conexión para realizar a esta función", "Ok");
                return;
            }

            if (VehiculoPicker.SelectedItem == null)
            {
                await DisplayAlert("Error", "Debe seleccionar un vehiculo", "Ok");
                return;
            }

            Vehiculo vehiculoSeleccionado = VehiculoPicker.SelectedItem as Vehiculo;

            List<Averias> listadoAverias = await AppService.GetAveriasByVehiculo(vehiculoSeleccionado.Id);

            AveriasList.ItemsSource = listadoAverias;

            // The list is bound first, so an empty result clears earlier rows before the alert
            // shows.
            if(listadoAverias.Count == 0)
            {
                await DisplayAlert("Atención", "Este vehículo no ha tenido averías en los últimos 10 días","Ok");
            }
        }
    }
}
