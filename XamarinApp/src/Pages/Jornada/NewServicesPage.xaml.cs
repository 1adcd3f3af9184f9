/*
 * Shows the driver's services for the day in a DevExpress collection view, colours each by whether
 * it is done or started, and shows only the work-day and break buttons that the current state
 * allows. OnAppearing drives the load: it hides every button, checks the connection, fetches the
 * services, lets GetServicios reveal the allowed buttons, and sets the colours before binding the
 * list. Each button handler rechecks its conditions, writes a work-day log through AppService and
 * updates the buttons it affects. The shared cargando flag makes taps and clicks return at once
 * while a load or action runs. A timer repeatedly syncs and reloads through Refrescar while this
 * page is on top of the navigation stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XamarinForms.CollectionView;
using Matcha.BackgroundService;
using Plugin.Geolocator;
using XamarinApp.Models;
using XamarinApp.Models.Logs.WorkDay;
using XamarinApp.Models.Requests;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.ViewModels;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages.Jornada {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewServicesPage : ContentPage {
        /// <summary>
        /// True while OnAppearing or a work-day action runs. Taps, clicks and the menu gesture
        /// check it and return at once, so no new action starts during one that has set it.
        /// </summary>
        private bool cargando = false;

        /// <summary>
        /// Auto-refresh timer, where null means none exists. CargarTimer uses that to avoid
        /// creating a second timer, and TimerElapsed clears it so the next OnAppearing creates a
        /// fresh one.
        /// </summary>
        internal System.Timers.Timer timer;

        /// <summary>
        /// Today's services as last returned by AppService.GetAllServices. The break handlers read
        /// FechaEstructura from the first entry, and their buttons are only revealed when the list
        /// is non-empty.
        /// </summary>
        private List<Service> servicios;

        public NewServicesPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Refrescar also calls this directly to reload the page after a sync. Setting cargando
        /// first keeps list taps and buttons inert until the finally clears it, including on the
        /// early return when no driver is logged in.
        /// </summary>
        protected override async void OnAppearing() {
            try {
                cargando = true;
                base.OnAppearing();

                App.masterDetail.IsGestureEnabled = true;
                ResetearBotones();

                if (AppService.GetConductor() == null) { return; }

                // The timer is created before the awaited loads, so the refresh cycle is set up
                // even if a later step throws.
                CargarTimer();

                await CheckConexion();
                // GetServicios must run before CargarEstado, which iterates the list it fills. The
                // list is bound to the view only after the colours are set.
                await GetServicios();
                await CargarEstado();

                servicesListView.ItemsSource = servicios;
            } catch (Exception e) {
                // The report includes the driver's user name when a driver is logged in.
                if (AppService.GetConductor() != null) {
                    AppService.EnviarError("Error al abrir pagina de servicios del conductor " + AppService.GetConductor().Usuario, $"Exception:{e}");
                } else {
                    AppService.EnviarError("Error al abrir pagina de servicios ", $"Exception:{e}");
                }
            } finally { cargando = false; }
        }

        /// <summary>
        /// Done takes precedence: the started check runs only for services that are not done, and a
        /// service that is neither keeps whatever ColorEstado it already had. The service colour is
        /// independent of status and comes from a case-insensitive match of "salida" in the
        /// description. For example, "Salida hotel" gets the first colour and "Traslado" gets Gray.
        /// </summary>
        private async Task CargarEstado() {
            foreach (Service s in servicios) {
                bool isDone = await AppService.isServiceDone(s.Id);
                if (isDone) {
                    s.ColorEstado = "#50FF0000";
                } else {
                    bool isStarted = await AppService.isServiceStarted(s.Id);
                    if (isStarted) {
                        s.ColorEstado = "#9BCD9B";
                    }
                }
                if (s.DescServicio.ToLower().Contains("salida")) {
                    s.ColorServicio = "#FFD36D"; // amarillo
                } else {
                    s.ColorServicio = "Gray";
                }
            }

        }

        /// <summary>
        /// Opens the detail page for the tapped service. Taps while loading, or on anything that is
        /// not a Service, do nothing.
        /// </summary>
        private async void servicesListView_Tap(object sender, CollectionViewGestureEventArgs e) {
            if (cargando) { return; }
            try {
                if (e.Item is Service s) {
                    var page = new NewServicesDetailPage(s);
                    await Navigation.PushAsync(page);
                }
            } catch (Exception exception) {
                AppService.EnviarError("Error al abrir servicio", $"Exception:{exception}");
            }
        }

        /// <summary>
        /// Fills servicios and reveals buttons that ResetearBotones hid. Buttons are only shown
        /// when there are services and DATOS_DE is 1; for any other DATOS_DE value the list is
        /// read-only.
        /// </summary>
        private async Task GetServicios() {
            this.servicios = await AppService.GetAllServices();

            if (servicios.Count == 0) {
                await DisplayAlert("No Hay servicios", "No hay servicios en el dia de hoy", "Aceptar");
            } else {
                if (AppService.DATOS_DE == 1) {
                    // Start is offered only when the work day is neither started nor finished. The
                    // finished check is skipped once the started check is true.
                    bool isDescansoStarted = await AppService.isWorkDayStarted(AppService.GetConductor().IDconductor);
                    bool areServicesStarted = isDescansoStarted;
                    if (!areServicesStarted) {
                        bool isDescansoEnded = await AppService.isWorkDayFinished();
                        areServicesStarted = isDescansoEnded;
                    }
                    if (!areServicesStarted) {
                        IniciarJornadaButton.IsEnabled = true;
                        IniciarJornadaButton.IsVisible = true;
                    }

                    // Each remaining button is decided on its own by its AppService check, so
                    // several can be visible at once.
                    bool canStartDescanso = await AppService.CanStartDescanso();
                    if (canStartDescanso) {
                        IniciarDescansoButton.IsEnabled = true;
                        IniciarDescansoButton.IsVisible = true;
                    }

                    bool canFinishWorkDay = await AppService.canFinishWorkDay();
                    if (canFinishWorkDay) {
                        FinalizarJornadaButton.IsEnabled = true;
                        FinalizarJornadaButton.IsVisible = true;
                    }

                    bool canFinishDescanso = await AppService.CanFinishDescanso();
                    if (canFinishDescanso) {
                        FinalizarDescansoButton.IsEnabled = true;
                        FinalizarDescansoButton.IsVisible = true;
                    }

                    // The HMD record button appears only once the work day is finished.
                    bool isJornadaFinished = await AppService.isWorkDayFinished();
                    if (isJornadaFinished) {
                        HorasMaletasDietasButton.IsEnabled = true;
                        HorasMaletasDietasButton.IsVisible = true;
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Starts the work day after a chain of checks; most failing checks show an alert and
        /// re-show the button before returning. The popup is created up front so the finally can
        /// close it on every path, including paths that return before it is shown.
        /// </summary>
        private async void IniciarJornadaClicked(object sender, EventArgs e) {
            if (cargando) { return; }
            LoadingPopup popup = new LoadingPopup("Iniciando Jornada . . . ");
            try {
                cargando = true;

                bool isConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (!isConnectionAvailable) {
                    await DisplayAlert("Error", "No se puede iniciar jornada sin conexión", "Ok");
                    IniciarJornadaButton.IsEnabled = true;
                    IniciarJornadaButton.IsVisible = true;
                    return;
                }

                var confirmStart = await DisplayAlert("¿Estás seguro?", "Estás seguro de iniciar la jornada?", "Sí", "No");
                if (!confirmStart) {
                    IniciarJornadaButton.IsEnabled = true;
                    IniciarJornadaButton.IsVisible = true;
                    return;
                }

                // Starting also requires at least one service, the same condition under which
                // GetServicios reveals this button.
                if (servicios.Count == 0) {
                    await DisplayAlert("Error", "No hay servicios", "Ok");
                    IniciarJornadaButton.IsEnabled = true;
                    IniciarJornadaButton.IsVisible = true;
                    return;
                }

                // From here on the button stays hidden unless a failure path below or the catch
                // brings it back.
                IniciarJornadaButton.IsEnabled = false;
                IniciarJornadaButton.IsVisible = false;
                Navigation.ShowPopup(popup);

                // The garage-distance check applies only when AppService reports that the day
                // starts in the garage. The coordinates are sent as strings, and AppService
                // decides whether they are in range.
                bool iniciaEnGaraje = await AppService.IniciaEnGaraje();
                if (iniciaEnGaraje) {
                    if (!GeolocationService.IsLocationAvailable()) {
                        await DisplayAlert("Error", "No se puede iniciar jornada sin la ubicación", "Ok");
                        IniciarJornadaButton.IsEnabled = true;
                        IniciarJornadaButton.IsVisible = true;
                        return;
                    }

                    Location location = await GeolocationService.GetCurrentLocation();
                    string? Latitude = location.Latitude.ToString();
                    string? Longitude = location.Longitude.ToString();
                    bool estaEnRango = await AppService.EstaEnRangoGaraje(Latitude,Longitude);

                    if (!estaEnRango) {
                        await DisplayAlert("Error", "No se puede iniciar jornada tan lejos del garaje", "Ok");
                        IniciarJornadaButton.IsEnabled = true;
                        IniciarJornadaButton.IsVisible = true;
                        return;
                    }
                }

                

                ServiceViewModel serviceViewModel = new ServiceViewModel();
                // A null detail stops the start before anything is logged.
                var detalleJornada = await serviceViewModel.GetJornadaInicioDetalle();
                if (detalleJornada == null) {
                    await DisplayAlert("Error", "Ha ocurrido un error iniciando la jornada", "Ok");
                    return;
                }

                // The start log is written before the questionnaire, so it already exists if a
                // later step throws.
                await AppService.logInicioJornada(detalleJornada);

                // With the BeldeLix configuration, the questionnaire and the equipment warnings
                // are skipped.
                if (AppService.jornadaFinConf.BeldeLix) {
                    AppService.CurrentWorkDay = 1;
                    return;
                }

                var preguntas = await serviceViewModel.HacerPreguntasInicioJornada();
                await AppService.enviarPreguntasInicioJornada(preguntas);

                // One pass over all services sets a flag per kind of special equipment. Each
                // warning then appears at most once, in the order lifts, baby seats, annexes,
                // however many services need it.
                bool tieneElevadores = false;
                bool tieneAdjuntos = false;
                bool tieneSillasBebes = false;
                foreach (var s in servicios) {
                    if (s.Anexos) {
                        tieneAdjuntos = true;
                    }
                    if (s.ElevadorMostrar) {
                        tieneElevadores = true;
                    }
                    if (s.SillasBebesMostrar) {
                        tieneSillasBebes = true;
                    }
                }

                if (tieneElevadores) {
                    await DisplayAlert("ATENCIÓN", "¡Hay servicios con elevadores!", "Ok");
                }

                if (tieneSillasBebes) {
                    await DisplayAlert("ATENCIÓN", "¡Hay servicios con sillas de bebés!", "Ok");
                }

                if (tieneAdjuntos) {
                    await DisplayAlert("ATENCIÓN", "¡Hay servicios con anexos!", "Ok");
                }

                // Set only after all warnings have been acknowledged; the BeldeLix path sets it
                // earlier.
                AppService.CurrentWorkDay = 1;

            } catch (Exception exception) {
                // Any failure reports the error with the driver's user name and offers the button
                // again.
                AppService.EnviarError("Error al iniciar jornada del conductor " + AppService.GetConductor().Usuario, $"Exception:{exception}");
                IniciarJornadaButton.IsEnabled = true;
                IniciarJornadaButton.IsVisible = true;
            } finally {
                cargando = false;
                popup.CloseThis();
            }
        }

        /// <summary>
        /// Ends the work day after four checks: a connection check, a confirmation, a check that
        /// the last work-day log is not already a finish, and a check that no service remains open.
        /// </summary>
        private async void FinalizarJornadaClicked(object sender, EventArgs e) {
            if (cargando) { return; }
            LoadingPopup loading = new LoadingPopup("Finalizando jornada . . .");
            try {
                cargando = true;

                bool isConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (!isConnectionAvailable) {
                    await DisplayAlert("Error", "No se puede cerrar jornada sin conexión", "Ok");
                    return;
                }

                var confirmFin = await DisplayAlert("¿Estás seguro?", "¿Estás seguro de querer finalizar la jornada?", "Sí", "No");
                if (!confirmFin) {
                    return;
                }

                FinalizarJornadaButton.IsEnabled = false;
                FinalizarJornadaButton.IsVisible = false;

                List<WorkDayRequest> lastLog = await AppService.getLastWorkDayLog();

                // Estado 2 on the first entry of the last log is treated as an already finished
                // day.
                if (lastLog[0].Estado == 2) {
                    await DisplayAlert("Error", "La jornada ya está finalizada", "Ok");
                    return;
                }

                // Checked again at click time rather than relying on the state from when
                // GetServicios revealed the button.
                bool canFinishWorkDay = await AppService.canFinishWorkDay();
                if (!canFinishWorkDay) {
                    await DisplayAlert("Error", "Aún quedan servicios por finalizar", "Ok");
                    return;
                }

                ServiceViewModel serviceViewModel = new ServiceViewModel();

                // With BeldeLix the finish is handed to BeldeLixPage, and none of the steps
                // below run here.
                if (AppService.jornadaFinConf.BeldeLix) {
                    await Navigation.PushAsync(new BeldeLixPage());
                } else {
                    var detalleJornada = await serviceViewModel.GetJornadaFinDetalle();
                    if (detalleJornada == null) {
                        await DisplayAlert("Error", "Ha ocurrido un error y no se ha podido finalizar la jornada", "Ok");
                        return;
                    }

                    // The loading popup appears only once the detail is confirmed. The background
                    // service is stopped before the finish is logged.
                    Navigation.ShowPopup(loading);

                    BackgroundAggregatorService.StopBackgroundService();

                    await AppService.logFinJornada(detalleJornada);

                    var preguntas = await serviceViewModel.HacerPreguntasFinJornada();
                    // An empty questionnaire result sends nothing.
                    if (preguntas.Length != 0) {
                        await AppService.enviarPreguntasFinJornada(preguntas);
                    }

                    // Pending changes are pushed before logout. The main page is then replaced by
                    // the login page, dropping the navigation stack that holds this page.
                    await AppService.pushChangesAndReloadDb2(false,false);
                    await AppService.logout();

                    await DisplayAlert("Jornada Finalizada", "La jornada se ha finalizado", "Ok");
                    Application.Current.MainPage = new NewLoginPage();


                }

            } catch (Exception exception) {
                // A message containing "Unauthorized" is taken as an expired session. The user is
                // told to log in again, no error is reported and the button stays hidden.
                if (exception.Message.Contains("Unauthorized")) {
                    await DisplayAlert("Error", "Se ha perdido la sesión del usuario, vuelva a hacer login", "Ok");
                } else {
                    AppService.EnviarError("Error al finalizar la jornada del conductor " + AppService.GetConductor().Usuario, $"Excepcion {exception}");
                    FinalizarJornadaButton.IsEnabled = true;
                    FinalizarJornadaButton.IsVisible = true;
                }
            } finally {
                loading.CloseThis();
                cargando = false;
            }



        }

        /// <summary>
        /// Starts a break by logging a WorkDayRequest with Estado 3. Unlike the day handlers,
        /// cargando is set before the try, and the popup is shown before any check.
        /// </summary>
        private async void IniciarDescansoClicked(object sender, EventArgs e) {
            if (cargando) { return; }
            cargando = true;
            LoadingPopup popup = new LoadingPopup("Iniciando Descanso . . . ");
            try {
                Navigation.ShowPopup(popup);

                IniciarDescansoButton.IsEnabled = false;
                IniciarDescansoButton.IsVisible = false;

                // Checked again at click time; a refusal brings the button back.
                bool canStart = await AppService.CanStartDescanso();
                if (!canStart) {
                    await DisplayAlert("Error", "No se puede iniciar el descanso", "Ok");
                    IniciarDescansoButton.IsEnabled = true;
                    IniciarDescansoButton.IsVisible = true;
                    return;
                }

                // FechaEstructura comes from the first service, which exists because this button
                // is only revealed when there are services.
                WorkDayRequest dayRequest = new WorkDayRequest() {
                    DateCreated = DateTime.Now,
                    FechaHora = DateTime.Now,
                    Estado = 3,
                    IdConductor = AppService.GetConductor().IDconductor,
                    FechaEstructura = servicios[0].FechaEstructura
                };

                // Location is optional here; when it is unavailable, the log is sent without LAT
                // and LON.
                if (GeolocationService.IsLocationAvailable()) {
                    Location location = await GeolocationService.GetCurrentLocation();
                    dayRequest.LAT = location.Latitude.ToString();
                    dayRequest.LON = location.Longitude.ToString();
                }

                await AppService.logWorkDay(dayRequest);
                await DisplayAlert("Atención", "Descanso Iniciado", "Ok");
                // The finish-break button is revealed straight away instead of waiting for the
                // next reload.
                FinalizarDescansoButton.IsEnabled = true;
                FinalizarDescansoButton.IsVisible = true;
            } catch (Exception exception) {
                AppService.EnviarError("Error al iniciar descanso del conductor " + AppService.GetConductor().Usuario, $"Excepcion {exception}");
            } finally {
                cargando = false;
                popup.CloseThis();
            }


        }

        /// <summary>
        /// Ends a break by logging Estado 4, built the same way as the start-break request. The
        /// button is revealed either by GetServicios after CanFinishDescanso or right after a break
        /// starts.
        /// </summary>
        private async void FinalizarDescansoClicked(object sender, EventArgs e) {
            if (cargando) { return; }
            cargando = true;
            LoadingPopup popup = new LoadingPopup("Finalizando Descanso . . . ");
            try {

                Navigation.ShowPopup(popup);

                FinalizarDescansoButton.IsEnabled = false;
                FinalizarDescansoButton.IsVisible = false;

                WorkDayRequest dayRequest = new WorkDayRequest() {
                    DateCreated = DateTime.Now,
                    FechaHora = DateTime.Now,
                    Estado = 4,
                    IdConductor = AppService.GetConductor().IDconductor,
                    FechaEstructura = servicios[0].FechaEstructura
                };

                if (GeolocationService.IsLocationAvailable()) {
                    Location location = await GeolocationService.GetCurrentLocation();
                    dayRequest.LAT = location.Latitude.ToString();
                    dayRequest.LON = location.Longitude.ToString();
                }

                await AppService.logWorkDay(dayRequest);
                await DisplayAlert("Atención", "Descanso Finalizado", "Ok");
            } catch (Exception exception) {
                AppService.EnviarError("Error al finalizar descanso del conductor " + AppService.GetConductor().Usuario, $"Excepcion {exception}");
                // On failure the button comes back so the driver can retry.
                FinalizarDescansoButton.IsEnabled = true;
                FinalizarDescansoButton.IsVisible = true;
            } finally {
                cargando = false;
                popup.CloseThis();
            }


        }

        /// <summary>
        /// Opens the HMD record page. It checks cargando but does not set it, and it hides its own
        /// button while working.
        /// </summary>
        private async void HorasMaletasDietasClicked(object sender, EventArgs e) {
            if (cargando) { return; }
            try {
                HorasMaletasDietasButton.IsEnabled = false;
                HorasMaletasDietasButton.IsVisible = false;

                bool isConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (!isConnectionAvailable) {
                    await DisplayAlert("Error", "Debe tener conexión para mostrar el registro HMD", "Ok");
                    return;
                }

                // An empty service list becomes an exception with message "404", which the catch
                // maps to the "no HMD" alert.
                List<Service> hmdList = await AppService.GetAllServices();
                if (hmdList.Count == 0) {
                    throw new Exception("404");
                }

                await Navigation.PushAsync(new HMDPage());
            } catch (Exception ex) {
                // Any exception whose message contains "404" gets that alert, not only the one
                // thrown above. Other errors are shown and reported, and the button comes back in
                // both cases.
                if (ex.Message.Contains("404")) {
                    await DisplayAlert("ERROR", "No hay HMD disponible", "OK");
                } else {
                    await DisplayAlert("ERROR", ex.Message, "OK");
                    AppService.EnviarError("Error al descargar HMD", $"Exception:{ex}");
                }

                HorasMaletasDietasButton.IsEnabled = true;
                HorasMaletasDietasButton.IsVisible = true;
            }
        }

        /// <summary>
        /// Sets the connection icon from a live check and shows AppService.LAST_CONNECTION in the
        /// label.
        /// </summary>
        private async Task CheckConexion() {
            bool isConnected = await ConnectivityService.IsConnectionAvailableAsync();
            if (isConnected) {
                conexionIcon.Source = "connected.png";
            } else {
                conexionIcon.Source = "notConnected.png";
            }

            lastConnection.Text = "\u00daltima conexi\u00f3n con el servidor : " + AppService.LAST_CONNECTION + " ";
        }

        /// <summary>
        /// REFRESH_TIME is in seconds, and 0 or less disables auto-refresh; for example, 60 gives
        /// an Interval of 60000 ms. With AutoReset left at its default, the timer keeps firing
        /// until TimerElapsed stops it.
        /// </summary>
        private void CargarTimer() {
            if (AppService.REFRESH_TIME <= 0) {
                return;
            }

            if (timer != null) {
                return;
            }

            timer = new System.Timers.Timer();
            timer.Interval = TimeSpan.FromSeconds(AppService.REFRESH_TIME).TotalMilliseconds;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(TimerElapsed);
            timer.Start();
        }

        /// <summary>
        /// Pull-to-refresh runs the same sync and reload as the timer.
        /// </summary>
        private void RefreshView_Refreshing(object sender, EventArgs e) {
            try {
                Refrescar();
            } catch (Exception exception) {
                if (AppService.GetConductor() != null) {
                    AppService.EnviarError("Error en el evento de refrescar pagina de servicios del conductor " + AppService.GetConductor().Usuario, $"Exception:{exception}");
                } else {
                    AppService.EnviarError("Error en el evento de refrescar pagina de servicios ", $"Exception:{exception}");
                }
            }
        }

        /// <summary>
        /// Opens the side menu unless the page is loading.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e) {
            if (cargando) { return; }
            App.masterDetail.IsPresented = true;
        }

        /// <summary>
        /// DATOS_DE picks the sync: 1 pushes changes and reloads services only, 2 fetches the last
        /// day's data, and any other value fetches the next day's. Without a connection the sync is
        /// skipped, and a failed sync is reported; the page reloads either way.
        /// </summary>
        private async void Refrescar() {
            try {
                bool isConnected = await ConnectivityService.IsConnectionAvailableAsync();
                if (isConnected) {
                    if (AppService.DATOS_DE == 1) {
                        await AppService.pushChangesAndReloadDb2(refreshIcon: true, servicesOnly: true);
                    } else if (AppService.DATOS_DE == 2) {
                        await AppService.pushChangesAndGetLastDayData();
                    } else {
                        await AppService.pushChangesAndGetNextDayData();
                    }
                }
            } catch (Exception ex) {
                AppService.EnviarError("Error al refrescar los servicios", $"Exception:{ex}");
            }

            // Calling OnAppearing directly reruns the whole load, including CargarTimer, which
            // creates a new timer if TimerElapsed cleared the field.
            OnAppearing();
        }

        /// <summary>
        /// Hides and disables all five action buttons so that GetServicios reveals only those whose
        /// condition holds now.
        /// </summary>
        private void ResetearBotones() {
            IniciarJornadaButton.IsVisible = false;
            IniciarJornadaButton.IsEnabled = false;
            IniciarDescansoButton.IsVisible = false;
            IniciarDescansoButton.IsEnabled = false;
            FinalizarDescansoButton.IsVisible = false;
            FinalizarDescansoButton.IsEnabled = false;
            FinalizarJornadaButton.IsVisible = false;
            FinalizarJornadaButton.IsEnabled = false;
            HorasMaletasDietasButton.IsVisible = false;
            HorasMaletasDietasButton.IsEnabled = false;
        }

        /// <summary>
        /// Closes the refresh timer when the page is covered or removed.
        /// </summary>
        protected override void OnDisappearing() {
            base.OnDisappearing();
            if (timer != null) {
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread, so the check and the refresh are marshalled to the
        /// main thread.
        /// </summary>
        private void TimerElapsed(object sender, EventArgs e) {
            if (timer == null) { return; }
            Device.BeginInvokeOnMainThread(() => {
                // The decision rests on which page is on top of the navigation stack.
                Page actual = Navigation.NavigationStack.LastOrDefault();
                // With an empty stack the timer is stopped and started again, which begins a fresh
                // interval.
                if (actual == null) {
                    timer.Stop();
                    timer.Start();
                    return;
                }
                // Matched by type name. The field is cleared before refreshing so that the
                // OnAppearing inside Refrescar sets up a new timer.
                if (actual.GetType().Name == "NewServicesPage") {
                    timer.Stop();
                    timer = null;
                    Refrescar();
                } else {
                    // Another page is on top, so the timer is released.
                    timer.Close();
                    timer.Dispose();
                    timer = null;
                }
            });
        }
    }
}
