/*
 * Lets the guide pick a departure for a working day and book it for groups of passengers. Init
 * must run first: it stores the day, works out the earliest time to offer services from and fills
 * ServicePicker with matching services from App.ServicesSet. The plus and minus handlers change
 * the counts on the ElegirNumeroPasajeros bound to the pressed button, within fixed limits, and
 * then re-assign PasajerosCollection to App.PaxGrupos. The supplements button loads a service's
 * supplements and may open a bottom sheet. The confirm button saves the reservation and then the
 * client, and pushes a HitResumePage built from the service, the groups with passengers and the
 * day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Common;
using XamarinApp.Enums;
using XamarinApp.Models;
using XamarinApp.Services.Excursions;
using XamarinApp.Services.Reservations;
using XamarinApp.Services.Sessions;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewParadaPage : ContentPage
    {
        public NewParadaPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Earliest date and time from which services are offered; set by Init.
        /// </summary>
        private DateTime ServiciosActuales;
        /// <summary>
        /// Services shown in ServicePicker, filtered and sorted by Init.
        /// </summary>
        private List<ServiceDto> ListaServicios;
        /// <summary>
        /// Day passed to Init; ConfirmarButton_Clicked writes the chosen service code into it and
        /// converts it for the summary page.
        /// </summary>
        private DiaFormacion Departure;

        public void Init(DiaFormacion departure)
        {
            Departure = departure;
            // If the first JornadaMonitor entry falls on the departure's day and its hora has
            // already passed, services start one hour from now; otherwise they start at
            // departure.fecha. For example, an entry at 08:00 with the time now 09:20 on that day
            // gives 10:20, so earlier departures are hidden. Close to midnight the added hour can
            // move the date to the next day, and the date filter below follows it.
            ServiciosActuales = App.JornadaMonitor.FirstOrDefault().fecha.Date == departure.fecha.Date ?
                                                            (App.JornadaMonitor.FirstOrDefault().hora <= DateTime.Now.TimeOfDay ? DateTime.Now.AddHours(1) :
                                                            departure.fecha) : departure.fecha;

            // Keeps services on that date that depart at or after its time of day. The latest
            // departure allowed is the end of the day minus 30 minutes, or the end of the day with
            // no margin for the GALSATRA version. With the margin, the last allowed departure is
            // just under 23:30.
            ListaServicios = App.ServicesSet.Where(s => s.date.Date == ServiciosActuales.Date)
                    .Where(s => s.departure >= ServiciosActuales.TimeOfDay &&
                                s.departure <= DateTime.MaxValue.TimeOfDay.Subtract(TimeSpan.FromMinutes(App.AppVersion == AppVersion.GALSATRA ? 0 : 30)))
                               .ToList();

            // Services that share a departure time are further ordered by idTramo and then
            // rotation.
            ListaServicios = ListaServicios.OrderBy(s => s.date).ThenBy(s => s.departure).ThenBy(s => s.idTramo).ThenBy(s => s.rotation).ToList();
            ServicePicker.ItemsSource = ListaServicios;
        }

        /// <summary>
        /// Builds a passenger-group cell: an orange marker beside a column holding the client name,
        /// the adult, child and baby rows, and the supplements and confirm buttons. Every part
        /// binds to the cell's context, and each counter button's handler reads that context back
        /// from the button itself.
        /// </summary>
        private ViewCell CrearCeldaPasajeros()
        {
            BoxView marca = new BoxView
            {
                BackgroundColor = Color.FromHex("#FF9A31"),
                HeightRequest = 15,
                WidthRequest = 15
            };

            Label nombreCliente = new Label
            {
                FontSize = 25,
                TextColor = Color.Gray
            };
            nombreCliente.SetBinding(Label.TextProperty, "NombreCliente");

            StackLayout filaAdultos = CrearFilaPasajeros("adultos.png", "menosAdultos", OnLessAdults, "nAdultsText", "PaxAdultos", "masAdultos", OnMoreAdults, new Thickness(0));
            StackLayout filaNinos = CrearFilaPasajeros("ninos.png", "menosNinos", OnLessKids, "nKidsText", "PaxNinos", "masNinos", OnMoreKids, new Thickness(0, 10, 0, 0));
            StackLayout filaBebes = CrearFilaPasajeros("bebe.png", "menosBebes", OnLessBabies, "nBabiesText", "PaxBebes", "masBebes", OnMoreBabies, new Thickness(0, 10, 0, 0));

            Button mostrarSuplementosButton = new Button
            {
                StyleId = "MostrarSuplementosButton",
                FontSize = 12,
                Text = "MOSTRAR SUPLEMENTOS",
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(10, 0),
                TextColor = Color.White,
                BackgroundColor = Color.Black,
                Margin = new Thickness(0, 10, 0, 0)
            };
            mostrarSuplementosButton.Clicked += MostrarSuplementosButton_Clicked;

            Button confirmarButton = new Button
            {
                StyleId = "ConfirmarButton",
                FontSize = 12,
                Text = "CONFIRMAR CLIENTE",
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(10, 0),
                TextColor = Color.White,
                BackgroundColor = Color.Black,
                Margin = new Thickness(0, 10, 0, 0)
            };
            confirmarButton.Clicked += ConfirmarButton_Clicked;
            confirmarButton.SetBinding(Button.CommandParameterProperty, ".");

            StackLayout contenido = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.White,
                Padding = new Thickness(0)
            };
            contenido.Children.Add(nombreCliente);
            contenido.Children.Add(filaAdultos);
            contenido.Children.Add(filaNinos);
            contenido.Children.Add(filaBebes);
            contenido.Children.Add(mostrarSuplementosButton);
            contenido.Children.Add(confirmarButton);

            StackLayout fila = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.White,
                Padding = new Thickness(0)
            };
            fila.Children.Add(marca);
            fila.Children.Add(contenido);

            Frame marco = new Frame
            {
                Margin = new Thickness(0, 10, 0, 0),
                Padding = new Thickness(0),
                Content = fila
            };

            return new ViewCell { View = marco };
        }

        /// <summary>
        /// Builds one counter row: icon, minus button, count label bound to propiedad, then plus
        /// button. The StyleId values name the controls. Both buttons also get the bound item as
        /// CommandParameter, but the handlers read BindingContext instead.
        /// </summary>
        private StackLayout CrearFilaPasajeros(string imagen, string nombreMenos, EventHandler alPulsarMenos, string nombreTexto, string propiedad, string nombreMas, EventHandler alPulsarMas, Thickness margen)
        {
            Image icono = new Image
            {
                Source = imagen,
                HeightRequest = 25,
                Margin = new Thickness(30, 0, 0, 0)
            };

            ImageButton menos = new ImageButton
            {
                StyleId = nombreMenos,
                Source = "menos.png",
                WidthRequest = 20,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(44, 0)
            };
            menos.Clicked += alPulsarMenos;
            menos.SetBinding(ImageButton.CommandParameterProperty, ".");

            Label cantidad = new Label
            {
                StyleId = nombreTexto,
                FontSize = 20,
                TextColor = Color.Gray
            };
            cantidad.SetBinding(Label.TextProperty, propiedad);

            ImageButton mas = new ImageButton
            {
                StyleId = nombreMas,
                Source = "mas.png",
                WidthRequest = 20,
                HeightRequest = 15,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(44, 0)
            };
            mas.Clicked += alPulsarMas;
            mas.SetBinding(ImageButton.CommandParameterProperty, ".");

            StackLayout fila = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = margen
            };
            fila.Children.Add(icono);
            fila.Children.Add(menos);
            fila.Children.Add(cantidad);
            fila.Children.Add(mas);
            return fila;
        }

        /// <summary>
        /// Goes back to the previous page without waiting for the pop to finish.
        /// </summary>
        private void CancelButtonTapped(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        /// <summary>
        /// Each counter handler changes the group bound to the pressed button and then re-assigns
        /// PasajerosCollection to App.PaxGrupos. Every count is capped at 50, so pressing plus at
        /// 50 leaves it at 50.
        /// </summary>
        private void OnMoreAdults(object sender, EventArgs e)
        {
            ElegirNumeroPasajeros pasajeros = (ElegirNumeroPasajeros)((ImageButton)sender).BindingContext;
            pasajeros.PaxAdultos = Math.Min(pasajeros.PaxAdultos + 1, 50);
            PasajerosCollection.ItemsSource = App.PaxGrupos;
        }

        /// <summary>
        /// Adults never go below 1: pressing minus at 0 or at 1 gives 1. Children and babies can go
        /// down to 0.
        /// </summary>
        private void OnLessAdults(object sender, EventArgs e)
        {
            ElegirNumeroPasajeros pasajeros = (ElegirNumeroPasajeros)((ImageButton)sender).BindingContext;
            pasajeros.PaxAdultos = Math.Max(pasajeros.PaxAdultos - 1, 1);
            PasajerosCollection.ItemsSource = App.PaxGrupos;
        }

        private void OnMoreKids(object sender, EventArgs e)
        {
            ElegirNumeroPasajeros pasajeros = (ElegirNumeroPasajeros)((ImageButton)sender).BindingContext;
            pasajeros.PaxNinos = Math.Min(pasajeros.PaxNinos + 1, 50);
            PasajerosCollection.ItemsSource = App.PaxGrupos;
        }

        private void OnLessKids(object sender, EventArgs e)
        {
            ElegirNumeroPasajeros pasajeros = (ElegirNumeroPasajeros)((ImageButton)sender).BindingContext;
            pasajeros.PaxNinos = Math.Max(pasajeros.PaxNinos - 1, 0);
            PasajerosCollection.ItemsSource = App.PaxGrupos;
        }

        private void OnMoreBabies(object sender, EventArgs e)
        {
            ElegirNumeroPasajeros pasajeros = (ElegirNumeroPasajeros)((ImageButton)sender).BindingContext;
            pasajeros.PaxBebes = Math.Min(pasajeros.PaxBebes + 1, 50);
            PasajerosCollection.ItemsSource = App.PaxGrupos;
        }

        private void OnLessBabies(object sender, EventArgs e)
        {
            ElegirNumeroPasajeros pasajeros = (ElegirNumeroPasajeros)((ImageButton)sender).BindingContext;
            pasajeros.PaxBebes = Math.Max(pasajeros.PaxBebes - 1, 0);
            PasajerosCollection.ItemsSource = App.PaxGrupos;
        }

        /// <summary>
        /// Reads the service selected in ServicePicker and does nothing when it is null.
        /// </summary>
        private async void MostrarSuplementosButton_Clicked(object sender, EventArgs e)
        {
            ServiceDto hit = ServicePicker.SelectedItem as ServiceDto;
            if (hit != null)
            {
                // The progress indicator is switched on and off on the main thread around the
                // load. Its task is discarded, so the load does not wait for it.
                Device.BeginInvokeOnMainThread(() => { _ = IndeterminateProgress.MakeAsync(true); });
                await App.GetSupplementsAsync(hit.idServicio);
                Device.BeginInvokeOnMainThread(() => { _ = IndeterminateProgress.MakeAsync(false); });
                // The bottom sheet opens only when there is at least one supplement and none of
                // them has the type ITINERARY. In every other case nothing more is shown.
                if (App.SupplementsSelected.Count > 0 && App.SupplementsSelected.All(s => s.type != SupplementType.ITINERARY))
                {
                    //Mostramos un BottomSheet de Suplementos
                    BottomSheetSelectionSupplementsPage page = new BottomSheetSelectionSupplementsPage();
                    // The sheet gets the day's date and the chosen service before it is shown.
                    page.SetValues(Departure.fecha, hit);
                    await page.BottomSheet.ShowAsync();
                }
            }
        }

        private async void ConfirmarButton_Clicked(object sender, EventArgs e)
        {
            ServiceDto hit = ServicePicker.SelectedItem as ServiceDto;
            if (hit != null)
            {
                Departure.servicio = hit.codigo;
                // Groups whose three counts are all zero are left out of the summary.
                List<ElegirNumeroPasajeros> ListaElegirPasajeros = App.PaxGrupos.Where(p => p.PaxAdultos > 0 || p.PaxNinos > 0 || p.PaxBebes > 0).ToList();
                // The reservation is saved first because its idReserva is needed to save the
                // client.
                ReservationService.saveReservation(hit, out int idGrupo, out int idReserva); //GUARDO EN BBDD LA RESERVA + GRUPO
                ClientService.saveCLiente(idReserva, App.MonitorID); //GUARDO EN BBDD EL CLIENTE
                HitResumePage page = new HitResumePage();
                // Explicit conversion of the day into the message the summary page takes.
                NewDepartureMessage message = (NewDepartureMessage)Departure;
                // Init is awaited so the summary page has its data before it is pushed.
                await page.Init(hit, ListaElegirPasajeros, message);
                await Navigation.PushAsync(page);        
            }
        }
    }
}
