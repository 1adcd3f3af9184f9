/*
 * Loads the driver's services for the day, colours each one by progress and kind, shows connection
 * state, and binds the result to the list. OnAppearing runs the load in a fixed order: start the
 * refresh timer, check the connection, fetch the services, then compute colours before setting
 * ItemsSource. A refresh, from the timer or a pull gesture, pushes pending changes when online and
 * then reruns OnAppearing. While a load runs, the cargando flag makes menu and item taps do
 * nothing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XamarinForms.CollectionView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Services;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewServicesPageProveedor : ContentPage
    {
        /// <summary>
        /// True only while OnAppearing is loading; the tap handlers check it and return early.
        /// </summary>
        private bool cargando;
        /// <summary>
        /// A new timer is created only while this field is null.
        /// </summary>
        internal System.Timers.Timer timer;

        private System.Collections.Generic.List<Models.Service> servicios;

        public NewServicesPageProveedor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With no driver, the method returns before any loading, and the finally block still
        /// clears cargando.
        /// </summary>
        protected override async void OnAppearing()
        {
            try
            {
                cargando = true;
                base.OnAppearing();
                App.masterDetail.IsGestureEnabled = true;

                if (AppService.GetConductor() == null) return;

                CargarTimer();

                await CheckConexion();

                await GetServicios();

                await CargarEstado();

                // The source is bound only after CargarEstado, so the list shows rows with their
                // colours already set.
                servicesListView.ItemsSource = servicios;
            }
            catch (Exception ex)
            {
                if (AppService.GetConductor() != null)
                    AppService.EnviarError(
                        "Error al abrir pagina de servicios del conductor " + AppService.GetConductor().Usuario,
                        $"Exception:{ex}");
                else
                    AppService.EnviarError("Error al abrir pagina de servicios ", $"Exception:{ex}");
            }
            finally
            {
                cargando = false;
            }
        }


        private async Task GetServicios()
        {
            servicios = await AppService.GetAllServices();

            // An empty result shows an alert, but the load still continues and binds the empty
            // list.
            if (servicios.Count == 0) await DisplayAlert("No Hay servicios", "No hay servicios en el dia de hoy", "Aceptar");
        }

        private async Task CargarEstado()
        {
            // For each service, the state colour is red for done, green for started but not done,
            // and unchanged otherwise. The kind colour is yellow when the description contains
            // "salida" in any letter case, for example "SALIDA Puerto", and grey otherwise.
            foreach (var s in servicios)
            {
                var estado = await AppService.isServiceDone(s.Id);
                if (estado)
                {
                    s.ColorEstado = "#50FF0000";
                }
                else
                {
                    // The started check is made only for services that are not done, so a done
                    // service stays red.
                    var estado2 = await AppService.isServiceStarted(s.Id);
                    if (estado2) s.ColorEstado = "#9BCD9B";
                }

                if (s.DescServicio.ToLower().Contains("salida")) s.ColorServicio = "#FFD36D";
                else s.ColorServicio = "Gray";
            }
        }

        private async Task CheckConexion()
        {
            var isConnected = await ConnectivityService.IsConnectionAvailableAsync();

            if (isConnected)
                conexionIcon.Source = "connected.png";
            else
                conexionIcon.Source = "notConnected.png";

            lastConnection.Text = "Última conexión con el servidor : " + AppService.LAST_CONNECTION + " ";
        }

        private void CargarTimer()
        {
            // Zero or a negative refresh time turns auto-refresh off.
            if (AppService.REFRESH_TIME <= 0)
                return;

            if (timer != null)
                return;

            timer = new System.Timers.Timer();
            // The refresh time is in seconds, so 30 gives an interval of 30000 ms.
            timer.Interval = TimeSpan.FromSeconds(AppService.REFRESH_TIME).TotalMilliseconds;
            timer.Elapsed += TimerElapsed;
            timer.Start();
        }

        private void TimerElapsed(object sender, EventArgs e)
        {
            // Elapsed fires on a pool thread, so navigation and refresh work is moved to the UI
            // thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                var vista = Navigation.NavigationStack.LastOrDefault();

                if (vista == null)
                {
                    // With an empty navigation stack, the timer is stopped and started again,
                    // which restarts the wait for one full interval.
                    timer.Stop();
                    timer.Start();
                    return;
                }

                if (vista.GetType().Name == "NewServicesPageProveedor")
                {
                    // The field is cleared so the OnAppearing call made by Refrescar can create a
                    // new timer.
                    timer.Stop();
                    timer = null;
                    Refrescar();
                    return;
                }

                // When another page is on top, this timer is shut down.
                timer.Close();
                timer.Dispose();
                timer = null;
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (timer != null)
            {
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        private void ExpandirMenu_Tap(object sender, EventArgs e)
        {
            if (cargando)
                return;

            App.masterDetail.IsPresented = true;
        }

        private void RefreshView_Refreshing(object sender, EventArgs e)
        {
            try
            {
                Refrescar();
            }
            catch (Exception ex)
            {
                if (AppService.GetConductor() != null)
                    AppService.EnviarError(
                        "Error en el evento de refrescar pagina de servicios del conductor " + AppService.GetConductor().Usuario,
                        $"Exception:{ex}");
                else
                    AppService.EnviarError("Error en el evento de refrescar pagina de servicios ", $"Exception:{ex}");
            }
        }

        private async void Refrescar()
        {
            try
            {
                var isConnected = await ConnectivityService.IsConnectionAvailableAsync();

                // Pending changes are pushed only when a connection is available; the page reloads
                // either way.
                if (isConnected) await AppService.pushChangesAndReloadDbProveedor(true, true);

                OnAppearing();
            }
            catch (Exception ex)
            {
                if (AppService.GetConductor() != null)
                    AppService.EnviarError(
                        "Error en el evento de refrescar pagina de servicios del conductor " + AppService.GetConductor().Usuario,
                        $"Exception:{ex}");
                else
                    AppService.EnviarError("Error en el evento de refrescar pagina de servicios ", $"Exception:{ex}");
                OnAppearing();
            }
        }

        private async void servicesListView_Tap(object sender, CollectionViewGestureEventArgs e)
        {
            if (cargando)
                return;

            try
            {
                // Taps on anything other than a service do nothing.
                if (!(e.Item is Models.Service service))
                    return;

                var detailsPage = new NewServicesDetailPageProveedor(service);
                await Navigation.PushAsync(detailsPage);
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al abrir servicio", $"Exception:{ex}");
            }
        }
    }
}
