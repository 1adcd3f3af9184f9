/*
 * Shows the driver's services for the day and the buttons to start or end the working day and
 * breaks. OnAppearing loads the services through AppService, checks the connection and then
 * settles which buttons are visible in a fixed order, where later checks override earlier ones.
 * The flag cargando is true while that load runs, and most tap handlers return at once while it is
 * set. A timer created on first appearance periodically replaces the app's MainPage, which
 * rebuilds the pages and reloads the data. The handlers ask for confirmation and then run commands
 * on the shared ServiceViewModel, reporting failures through AppService.EnviarError.
 */
using DevExpress.XamarinForms.CollectionView;
using System;
using System.Collections.Generic;
using System.Timers;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.ViewModels;
using Device = Xamarin.Forms.Device;
using System.Linq;
using XamarinApp.Models.Logs.WorkDay;
using XamarinApp.Models;
using XamarinApp.Services;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesPage : ContentPage
    {
        /// <summary>
        /// Created only on the first OnAppearing with a positive refresh time; TimerElapsed sets it
        /// back to null once it triggers a reload, so a later appearance can create a new one.
        /// </summary>
        internal System.Timers.Timer timer;

        /// <summary>
        /// Opens the side menu instead of navigating back; returning true tells Xamarin.Forms the
        /// back press was handled, so the page is never popped by the hardware button.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            App.masterDetail.IsPresented = true;
            return true;
        }

        /// <summary>
        /// Set at the start of OnAppearing and cleared in its finally block, so it is false again
        /// even when loading throws.
        /// </summary>
        bool cargando = false; // Evita el uso de botones mientras dura la carga de pagina
        public ServiceViewModel ViewModel = new ServiceViewModel();
        /// <summary>
        /// The view model gets this page's Navigation so its commands can navigate. BindingContext
        /// is assigned twice, and the second assignment wins, so XAML bindings resolve against the
        /// page itself, where the ViewModel field is also reachable.
        /// </summary>
        public ServicesPage()
        {
            ViewModel.Navigation = Navigation;
            BindingContext = ViewModel;

            BindingContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every appearance and rebuilds the whole state of the page. Button visibility is
        /// set step by step: workday started, can finish, break state, day finished, a finished day
        /// recorded for today, and finally read-only mode, which hides all four buttons whatever
        /// the earlier steps chose.
        /// </summary>
        protected override async void OnAppearing()
        {
            cargando = true;
            XamarinApp.Pages.PopUps.LoadingPopup popup = new PopUps.LoadingPopup("Cargando servicios. . .");
            try
            {
                base.OnAppearing();
                Navigation.ShowPopup(popup);

                // The null check keeps repeated appearances from stacking timers. For example, a
                // REFRESH_TIME of 60 gives an interval of 60000 ms.
                if (AppService.REFRESH_TIME > 0 && this.timer == null)
                {
                    this.timer = new System.Timers.Timer();
                    timer.Interval = TimeSpan.FromSeconds(AppService.REFRESH_TIME).TotalMilliseconds;
                    timer.Elapsed += TimerElapsed;
                    timer.Start();
                }
                DeviceDisplay.KeepScreenOn = true;

                // Clears the refresh indicator, because a pull-to-refresh leads to a new MainPage
                // and this page appearing again.
                servicesListView.IsRefreshing = false;

                // Obtener servicios
                List<Models.Service> services = await AppService.GetAllServices();

                App.masterDetail.IsGestureEnabled = true;
                bool conected = await ConnectivityService.IsConnectionAvailableAsync();
                if (conected)
                {
                    conexionIcon.Source = "connected.png";
                }
                else
                {
                    conexionIcon.Source = "notConnected.png";
                }

                lastConnection.Text = "Última conexión con el servidor: " + AppService.LAST_CONNECTION;

                // With no services, none of the workday-button logic runs, Start is hidden, and
                // only an alert is shown.
                if (services.Count > 0)
                {

                    bool workDayStarted = await AppService.isWorkDayStarted(AppService.GetConductor().IDconductor);
                    if (workDayStarted)
                    {
                        StartWorkingDayButton.IsVisible = false;
                        EndWorkingDayButton.IsVisible = true;
                    }
                    else
                    {
                        StartWorkingDayButton.IsVisible = true;
                    }

                    // Shortens long presentation places for display, for example "Aeropuerto
                    // Terminal 1" becomes "Aeropuerto T...". The text is changed on the service
                    // objects themselves, which are the same ones given to the view model.
                    foreach (Models.Service s in services)
                    {
                        if (s.LugarPresentacionMostrar.Length > 12)
                            s.LugarPresentacionMostrar = s.LugarPresentacionMostrar.Substring(0, 12) + "...";
                    }

                    ViewModel.Services = services;
                    servicesListView.ItemsSource = services;
                    nServices.Text = $"{services.Count} servicios";
                    string parteActual = ViewModel.getParteActualService();
                    if(parteActual!=null)
                        actualService.Text = "actual: " + parteActual;

                    // Runs after the started check, so its result decides whether End stays
                    // visible, and a finishable day also hides the Start break button.
                    bool b = await AppService.canFinishWorkDay();
                    if (b)
                    {
                        EndWorkingDayButton.IsVisible = true;
                        StartDescansoButton.IsVisible = false;
                    }
                    else
                    {
                        EndWorkingDayButton.IsVisible = false;
                    }
                }
                else
                {
                    StartWorkingDayButton.IsVisible = false;
                    await DisplayAlert("No Hay servicios", "No hay servicios en el dia de hoy", "Aceptar");
                }

                // Any value other than -1 in CurrentWorkDay counts as an open workday here.
                bool workDay = false;

                if (AppService.CurrentWorkDay != -1)
                {
                    workDay = true;
                }

                // Only when no break can start does the CurrentWorkDay value matter; with an open
                // workday and the value 3, the End break button is shown.
                bool canStartDescanso = await AppService.CanStartDescanso();
                if (canStartDescanso)
                {
                    StartDescansoButton.IsVisible = true;
                }
                else
                {
                    if (workDay && AppService.CurrentWorkDay == 3)
                    {
                        if (AppService.CurrentWorkDay == 3)
                        {
                            EndDescansoButton.IsVisible = true;
                        }
                    }
                    else if (workDay && AppService.CurrentWorkDay == 4)
                    {
                        if (AppService.CurrentWorkDay == 4)
                        {
                            EndDescansoButton.IsVisible = false;
                        }
                    }
                    else
                    {
                        StartDescansoButton.IsVisible = false;
                    }
                }

                // A day that is both started and finished leaves neither workday button visible.
                bool workDayFinished = await AppService.isWorkDayFinished();
                if (workDayFinished && (await AppService.isWorkDayStarted(AppService.GetConductor().IDconductor)))
                {
                    EndWorkingDayButton.IsVisible = false;
                    StartWorkingDayButton.IsVisible = false;
                }

                // The hours, luggage and allowances button needs at least one service, and also
                // either DATOS_DE equal to 2, or DATOS_DE equal to 1 with the day finished.
                if ((AppService.DATOS_DE == 2 || (await AppService.isWorkDayFinished() && AppService.DATOS_DE == 1)) && services.Count > 0)
                    HorasMaletasDietas.IsVisible = true;

                JornadaFinDetalle jfd = await AppService.getJornadaFin(AppService.GetConductor().IDconductor);
                // Compares year, month and day separately, so any time on today's date matches and
                // hides both workday buttons.
                if (jfd != null && jfd.FechaEstructura.Year == DateTime.Now.Year
                    && jfd.FechaEstructura.Month == DateTime.Now.Month
                    && jfd.FechaEstructura.Day == DateTime.Now.Day)
                {
                    StartWorkingDayButton.IsVisible = false;
                    EndWorkingDayButton.IsVisible = false;
                }

                if (AppService.READ_ONLY)
                {
                    StartWorkingDayButton.IsVisible = false;
                    EndWorkingDayButton.IsVisible = false;
                    StartDescansoButton.IsVisible = false;
                    EndDescansoButton.IsVisible = false;
                }
            }
            catch (Exception e)
            {
                // Errors are only reported, and the page keeps whatever button state was reached
                // before the exception.
                AppService.EnviarError("Error al abrir pagina de servicios del conductor " + AppService.GetConductor().Usuario
                                        , $"Exception:{e}");
            }
            finally
            {
                cargando = false;
                // The loop body runs once, because popup is set to null inside it.
                while (popup != null)
                {
                    popup.CloseThis();
                    popup = null;
                }
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread, so all navigation work is moved to
        /// the main thread. The reload happens only when this page type is on top of the navigation
        /// stack; otherwise the timer is restarted and waits a full interval again.
        /// </summary>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Page curPage = Navigation.NavigationStack.LastOrDefault();
                if (curPage == null)
                {
                    timer.Stop();
                    timer.Start();
                    return;
                }
                if (curPage.GetType().Name == nameof(ServicesPage))
                {
                    timer.Stop();
                    timer = null;
                    // Replacing MainPage discards this page; the timer is stopped and released
                    // first so the old instance stops firing.
                    Xamarin.Forms.Application.Current.MainPage = new MainPage();
                }
                else
                {
                    timer.Stop();
                    timer.Start();
                }
            });
        }

        /// <summary>
        /// The connection check comes before the button is disabled, so that early return leaves
        /// the button enabled. Only a confirmed answer runs EndWordkingDayCommand.
        /// </summary>
        private async void OnEndWorkingDay(object sender, EventArgs e)
        {
            if (cargando)
                return;

            try
            {

                bool b = await ConnectivityService.IsConnectionAvailableAsync();
                if (!b)
                {
                    await DisplayAlert("Error", "No se puede cerrar jornada sin conexion", "Ok");
                    return;
                }

                EndWorkingDayButton.IsEnabled = false;
                var ans = await DisplayAlert("Estas seguro?", "Estas seguro que quieres finalizar la jornada?", "Si", "No");

                if (ans)
                {
                    ViewModel.EndWordkingDayCommand.Execute(sender);
                }
            }
            catch (Exception ex)
            {
                // An exception whose message contains "Unauthorized" is shown to the driver as a
                // lost session and is not reported.
                if (ex.Message.Contains("Unauthorized"))
                {
                    await DisplayAlert("Error", "Se ha perdido la sesión del usuario, vuelva a hacer login", "Ok");
                }
                else
                    AppService.EnviarError("Error al finalizar la jornada del condcutor " + AppService.GetConductor().Usuario,
                                            $"Exception:{ex}");
            }
            finally
            {
                EndWorkingDayButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// The permission is asked again at tap time instead of trusting the state from
        /// OnAppearing. When starting is refused, the button is hidden so it cannot be tapped
        /// again.
        /// </summary>
        private async void OnStartDescanso(object sender, EventArgs e)
        {
            StartDescansoButton.IsEnabled = false;
            
            try
            {
                bool canStartDescanso = await AppService.CanStartDescanso();
                if (canStartDescanso)
                {

                    var ans = await DisplayAlert("Estás seguro?", "Estás seguro de que quieres empezar tu descanso?", "Sí", "No");
                    if (ans)
                    {
                        // The buttons are switched right after Execute returns, without waiting
                        // for any result from the command.
                        ViewModel.StartRest.Execute(sender);
                        StartDescansoButton.IsVisible = false;
                        EndDescansoButton.IsVisible = true;
                    }
                }
                else
                {
                    await DisplayAlert("Error", "No puede iniciar descanso", "OK");
                    StartDescansoButton.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al iniciar el descanso del condcutor " + AppService.GetConductor().Usuario,
                                        $"Exception:{ex}");
            }
            finally
            {
                StartDescansoButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Disables the button while the confirmation dialog is open, so a second tap cannot open
        /// another one; the finally block enables it again.
        /// </summary>
        private async void OnEndDescanso(object sender, EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                EndDescansoButton.IsEnabled = false;
                var ans = await DisplayAlert("Estás seguro?", "Estás seguro de que quieres finalizar tu descanso?", "Sí", "No");
                if (ans)
                {
                    ViewModel.EndRest.Execute(sender);
                    EndDescansoButton.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al finalizar el descanso del condcutor " + AppService.GetConductor().Usuario,
                                        $"Exception:{ex}");
            }
            finally
            {
                EndDescansoButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Replacing MainPage with LoginPage discards the whole navigation, including this page and
        /// its timer reference.
        /// </summary>
        private async void logout(object sender, EventArgs e)
        {
            if (cargando)
                return;
            var ans = await DisplayAlert("Estas seguro?", "Estas seguro que quieres cerrar sesión?", "Si", "No");
            if (ans)
            {
                timer?.Stop();
                timer?.Dispose();
                timer = null;
                Application.Current.MainPage = new LoginPage();
            }
        }

        /// <summary>
        /// Uses the tapped sender as the button instead of the named field, so the cast requires a
        /// Button as sender. Start is hidden before the command runs, and shown again only if an
        /// exception reaches the catch.
        /// </summary>
        private async void OnStartWorkingDay(object sender, EventArgs e)
        {
            if (cargando)
                return;
            Button IniciarJornadaButton = (Button)sender;
            try
            {
                IniciarJornadaButton.IsEnabled = false;

                bool b0 = await ConnectivityService.IsConnectionAvailableAsync();
                if (!b0)
                {
                    // This alert goes through the application's MainPage instead of this page.
                    await Application.Current.MainPage.DisplayAlert("Error", "No se puede iniciar jornada sin conexión al servidor", "OK");
                    return;
                }

                var ans = await DisplayAlert("¿Estas seguro?", "¿Estas seguro que quieres Iniciar la jornada?", "Si", "No");

                if (ans)
                {
                    StartWorkingDayButton.IsVisible = false;
                    ViewModel.StartWorkingDayCommand.Execute(sender);
                }
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al iniciar la jornada del conductor " + AppService.GetConductor().Usuario,
                                        $"Exception:{ex}");
                IniciarJornadaButton.IsVisible = true;
            }
            finally
            {
                IniciarJornadaButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Reads the tapped service from the cell's binding context; a cell bound to anything other
        /// than a service does nothing.
        /// </summary>
        private void OnDetail(object sender, EventArgs e)
        {
            if (cargando)
                return;
            var tappedViewCell = sender as ViewCell;
            Models.Service serviceTapped = tappedViewCell.BindingContext as Models.Service;
            try
            {
                if (serviceTapped != null)
                {
                    long id = serviceTapped.Id;
                    ViewModel.OnDetail(id);
                }
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al abrir servicio " + serviceTapped.Parte,
                                        $"Exception:{ex}");
            }
        }

        /// <summary>
        /// Pull-to-refresh reloads by rebuilding MainPage, the same path the timer uses.
        /// </summary>
        private async void RefreshView_Refreshing(object sender, EventArgs e)
        {
            timer?.Stop();
            timer?.Dispose();
            timer = null;
            Xamarin.Forms.Application.Current.MainPage = new MainPage();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (cargando)
                return;
            App.masterDetail.IsPresented = true;
        }

        /// <summary>
        /// Handles taps from the DevExpress collection view, where the item comes directly from the
        /// event arguments.
        /// </summary>
        private async void servicesListView_Tap(object sender, CollectionViewGestureEventArgs e)
        {
            if (cargando)
                return;
            var serviceTapped = e.Item as Models.Service;

            if (serviceTapped == null) return;
            try
            {

                // When DATOS_DE is 3, the start configuration is loaded once and cached in
                // AppService. Opening details is then allowed only when its DetalleDiaSiguiente
                // flag is true.
                if (AppService.DATOS_DE == 3)
                {
                    if (AppService.jornadaInicioConf == null)
                        await AppService.getJornadaConf();

                    if (AppService.jornadaInicioConf.DetalleDiaSiguiente == false)
                        return;
                }

                if (serviceTapped != null)
                {
                    long id = serviceTapped.Id;
                    ViewModel.OnDetail(id);
                }
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al abrir servicio " + serviceTapped.Parte,
                                        $"Exception:{ex}");
            }
        }

        /// <summary>
        /// Needs a connection and reloads the services to take the date of the first one for
        /// GetHMD; the HMD page is then shown as the detail of the side menu.
        /// </summary>
        private async void OnHMD_Clicked(object sender, EventArgs e)
        {
            if (cargando)
                return;
            try
            {
                HorasMaletasDietas.IsEnabled = false;

                bool b0 = await ConnectivityService.IsConnectionAvailableAsync();
                if (!b0)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "Debe tener conexión a internet para mostrar la jornada anterior", "Ok");
                    return;
                }

                List<Service> servicesDe = await AppService.GetAllServices();

                // Throws an exception whose message is "404" so that the catch block shows the
                // same "No hay HMD disponible" message used for other 404 failures.
                if (servicesDe.Count == 0)
                {
                    throw new Exception("404");
                }

                await AppService.GetHMD(servicesDe[0].FechaEstructura);

                App.masterDetail.Detail = new NavigationPage(new Jornada.HMDPage());
            }
            catch (Exception ex)
            {
                // Any failure whose message contains "404" is treated as missing data: it gets the
                // fixed alert and is not reported, while every other failure shows its message and
                // is reported.
                if (ex.Message.Contains("404"))
                {
                    await DisplayAlert("ERROR", "No hay HMD disponible", "OK");
                    return;
                }

                await DisplayAlert("ERROR", ex.Message, "OK");
                AppService.EnviarError("Error al descargar HMD",
                                        $"Exception:{ex}");
            }
            finally
            {
                HorasMaletasDietas.IsEnabled = true;
            }
        }
    }
}
