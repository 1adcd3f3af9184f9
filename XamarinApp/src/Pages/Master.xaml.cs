/*
 * Handles the taps on the driver's side menu. Most handlers follow the same sequence: optionally
 * check connectivity, call resetSelected, paint their own row light gray with a blue label and a
 * "_selected" icon, close the menu and replace App.masterDetail.Detail with a new NavigationPage.
 * The highlighted row is tracked only through row background colours, and it starts on the today
 * row because the layout paints that row light gray. The three shift rows share
 * AppService.DATOS_DE (set to 1, 2 or 3 by the today, yesterday and tomorrow handlers) and
 * READ_ONLY. A matching DATOS_DE reopens the shift page without fetching; otherwise changes are
 * pushed, data is reloaded and the background service is started or stopped. Logout saves when
 * possible, clears the background service and swaps the whole main page for the login page.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Pages.Jornada;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using Xamarin.CommunityToolkit.Extensions;
using Matcha.BackgroundService;

namespace XamarinApp.Pages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Master : ContentPage {
        /// <summary>
        /// Builds the menu and sets KeepScreenOn, which nothing in this class sets back to false.
        /// For a provider account, only the breakdown row and the logout row stay visible; all the
        /// other rows are hidden.
        /// </summary>
        public Master() {
            InitializeComponent();
            DeviceDisplay.KeepScreenOn = true;
            if (AppService.EsProveedor) {
                ayerLayout.IsVisible = false;
                jornadaLayout.IsVisible = false;
                manyanaLayout.IsVisible = false;
                informacionLayout.IsVisible = false;
                historicoLayout.IsVisible = false;
                consultaHMDLayout.IsVisible = false;
                soporteLayout.IsVisible = false;
            }
            
        }

        /// <summary>
        /// Opens the HMD history for a chosen date. It checks connectivity first, then asks for a
        /// date. It confirms that a history exists for that day before it touches the highlight or
        /// the detail page, so a cancelled picker or a missing history leaves the menu as it was.
        /// </summary>
        private async void btnHMD_Clicked(System.Object sender, System.EventArgs e) {
            try {
                
                bool ConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (!ConnectionAvailable) {
                    await Application.Current.MainPage.DisplayAlert("Error", "Debe tener conexión a internet para mostrar la jornada anterior","Ok");
                    return;
                }
                // Cancelling the picker yields null and the handler ends without any change.
                DateTime? date = await Xamarin.DateTimePopups.DateTimePopups.PickDateAsync();
                if (date == null) {
                    return;
                }
                // Drops the time of day, so a pick of 14 May at 15:30 becomes 14 May at 00:00.
                // This value is used only for the availability lookup; the page below receives the
                // picked date itself.
                var selectedDate = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day);

                Dictionary<string, string> HMDData = await AppService.getHistoricoHMD(selectedDate);
                // A null dictionary means no history for that day, and the user sees an alert with
                // the current selection kept.
                if (HMDData == null) {
                    await Application.Current.MainPage.DisplayAlert("Error", "No está disponible el histórico de HMD", "Ok");
                    return;
                }
                resetSelected();
                historicoLayout.BackgroundColor = Color.LightGray;
                historico_image.Source = "info_selected.png";
                historicoLabel.TextColor = Color.FromHex("#00A6FF");


                App.masterDetail.IsPresented = false;
                App.masterDetail.Detail = new NavigationPage(new HistoricoHMD(date.Value));
            } catch (Exception ex) {
                // Unexpected failures are reported through EnviarError and then shown to the user
                // as a retry message.
                AppService.EnviarError("Error al abrir el histórico de HMD", "Exception:" + ex);
                await DisplayAlert("Error", "Error al abrir el histórico de HMD. Vuelva a intentarlo","Ok");
            }

        }

        /// <summary>
        /// Works like the history handler but with no availability lookup. After connectivity and a
        /// picked date, it goes straight to HMDPage with the picked value.
        /// </summary>
        private async void consultaHMD_Clicked(System.Object sender, System.EventArgs e) {
            try {
                
                bool ConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (!ConnectionAvailable) {
                    await Application.Current.MainPage.DisplayAlert("Error", "Debe tener conexión a internet para mostrar la jornada anterior", "Ok");
                    return;
                }
                DateTime? date = await Xamarin.DateTimePopups.DateTimePopups.PickDateAsync();
                if (date == null) {
                    return;
                }
                resetSelected();
                consultaHMDLayout.BackgroundColor = Color.LightGray;
                consultaHMD_image.Source = "info_selected.png";
                consultaHMDLabel.TextColor = Color.FromHex("#00A6FF");


                App.masterDetail.IsPresented = false;
                App.masterDetail.Detail = new NavigationPage(new HMDPage(date.Value));
            } catch (Exception ex) {
                AppService.EnviarError("Error al abrir el histórico de HMD", "Exception:" + ex);
                await DisplayAlert("Error", "Error al abrir el histórico de HMD. Vuelva a intentarlo", "Ok");
            }

        }

        /// <summary>
        /// Needs no network. It only moves the highlight and shows the driver information page.
        /// </summary>
        void btnInformacion_Clicked(System.Object sender, System.EventArgs e) {
            resetSelected();
            informacionLayout.BackgroundColor = Color.LightGray;
            info_image.Source = "info_selected.png";
            informacionLabel.TextColor = Color.FromHex("#00A6FF");


            App.masterDetail.IsPresented = false;
            App.masterDetail.Detail = new NavigationPage(new InfoPage());
        }

        /// <summary>
        /// Opens today's shift. If DATOS_DE is already 1, the data on the device is current, so the
        /// page is reopened with no network call or loading popup. Otherwise it requires a
        /// connection, shows the loading popup, pushes local changes and reloads the database, and
        /// starts the background service. Only then does it mark the data as writable and set
        /// DATOS_DE to 1.
        /// </summary>
        async void btnJornada_Clicked(System.Object sender, System.EventArgs e) {

            LoadingPopup loading = new LoadingPopup("Cargando información del día de hoy");
            
            try {
                
                if (AppService.DATOS_DE == 1) {
                    resetSelected();
                    jornadaLayout.BackgroundColor = Color.LightGray;
                    bus_image.Source = "bus_selected.png";
                    jornadaLabel.TextColor = Color.FromHex("#00A6FF");
                    App.masterDetail.IsPresented = false;
                    App.masterDetail.Detail = new NavigationPage(new NewServicesPage());
                    return;

                }
                bool ConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (!ConnectionAvailable) {
                    await Application.Current.MainPage.DisplayAlert("Error", "Debe tener conexión a internet para mostrar la jornada actual", "Ok");
                    return;
                }
                resetSelected();
                
                jornadaLayout.BackgroundColor = Color.LightGray;
                bus_image.Source = "bus_selected.png";
                jornadaLabel.TextColor = Color.FromHex("#00A6FF");
                this.Navigation.ShowPopup(loading);
                // If this reload throws, control skips the lines below. READ_ONLY and DATOS_DE
                // keep their previous values and the background service is not started.
                await AppService.pushChangesAndReloadDb2(false,true);
                BackgroundAggregatorService.StartBackgroundService();
                loading.CloseThis();
                AppService.READ_ONLY = false;
                AppService.DATOS_DE = 1;
                App.masterDetail.IsPresented = false;
                App.masterDetail.Detail = new NavigationPage(new NewServicesPage());
                return;
            }catch(Exception ex) {
                // Unlike the other shift handlers, a failure here is only reported through
                // EnviarError; no alert is shown. The finally block still closes the loading
                // popup.
                AppService.EnviarError("Error al abrir la jornada actual del conductor "+AppService.GetConductor().Codigo, "Exception:" + ex);

            }finally {
                loading.CloseThis();
            }

            
        }
        /// <summary>
        /// Opens the previous day's shift in read-only mode. With DATOS_DE already 2, it just
        /// reopens the page. Otherwise it requires a connection and highlights the row. It pushes
        /// changes, loads the last day's data and stops the background service, because edits are
        /// not synced while viewing another day. Only then does it set READ_ONLY and DATOS_DE to 2.
        /// </summary>
        async void btnAyer_Clicked(System.Object sender, System.EventArgs e) {
            LoadingPopup loading = new LoadingPopup("Cargando información de la jornada anterior...");
            try {
                if (AppService.DATOS_DE == 2) {
                    resetSelected();
                    ayerLayout.BackgroundColor = Color.LightGray;
                    ayer_image.Source = "ayer_selected.png";
                    ayerLabel.TextColor = Color.FromHex("#00A6FF");
                    App.masterDetail.IsPresented = false;
                    App.masterDetail.Detail = new NavigationPage(new NewServicesPage());

                    return;
                   
                }
                bool ConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (!ConnectionAvailable) {
                    await Application.Current.MainPage.DisplayAlert("Error", "Debe tener conexión a internet para mostrar la jornada anterior", "Ok");
                    return;
                }
                resetSelected();
                
                ayerLayout.BackgroundColor = Color.LightGray;
                ayer_image.Source = "ayer_selected.png";
                ayerLabel.TextColor = Color.FromHex("#00A6FF");
                this.Navigation.ShowPopup(loading);
                await AppService.pushChangesAndGetLastDayData();
                BackgroundAggregatorService.StopBackgroundService();
                AppService.READ_ONLY = true;
                AppService.DATOS_DE = 2;
                loading.CloseThis();
                App.masterDetail.IsPresented = false;
                App.masterDetail.Detail = new NavigationPage(new NewServicesPage());
            }catch(Exception ex) {
                AppService.EnviarError("Error al abrir la jornada anterior del conductor " + AppService.GetConductor().Codigo, "Exception:" + ex);
                // Reports the failure with the driver code and asks the user to retry; the finally
                // block closes the popup.
                await DisplayAlert("Error", "Error al conseguir datos del día anterior. Vuelva a intentarlo","Ok");
            }finally {
                loading.CloseThis();
            }
            

        }

        /// <summary>
        /// Opens tomorrow's shift in read-only mode. The fetch runs before any highlight or flag
        /// change. So when the fetch fails, the previous selection, READ_ONLY, DATOS_DE and the
        /// background service state all stay as they were.
        /// </summary>
        async void btnManyana_Clicked(System.Object sender, System.EventArgs e) {
            LoadingPopup loading = new LoadingPopup("Cargando información de mañana...");
            try
            {
                if (AppService.DATOS_DE == 3) {
                    resetSelected();
                    manyanaLayout.BackgroundColor = Color.LightGray;
                    prox_image.Source = "manyana_selected.png";
                    proxLabel.TextColor = Color.FromHex("#00A6FF");

                    App.masterDetail.IsPresented = false;
                    App.masterDetail.Detail = new NavigationPage(new NewServicesPage());
                    return;

                }
                    bool ConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (!ConnectionAvailable)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "Debe tener conexión a internet para mostrar la jornada siguiente", "Ok");
                    return;
                }
                
                this.Navigation.ShowPopup(loading);
                // Errors from this call are routed by the catch below, where a message containing
                // "404" is treated as no services assigned yet.
                await AppService.pushChangesAndGetNextDayData();
                
                resetSelected();
                manyanaLayout.BackgroundColor = Color.LightGray;
                prox_image.Source = "manyana_selected.png";
                proxLabel.TextColor = Color.FromHex("#00A6FF");
                AppService.READ_ONLY = true;
                AppService.DATOS_DE = 3;
                BackgroundAggregatorService.StopBackgroundService();
                loading.CloseThis();
                App.masterDetail.IsPresented = false;
                App.masterDetail.Detail = new NavigationPage(new NewServicesPage());
            }catch(Exception ex) {
                // No services for tomorrow is not reported as an error, only explained to the
                // user. The return inside the catch still runs the finally block, so the popup is
                // closed.
                if (ex.Message.Contains("404")) {
                    await DisplayAlert("Servicios", "Aun no se le ha asignado ningún servicio para mañana, vuelva a intentarlo más tarde", "Ok");
                    return;
                }
                AppService.EnviarError("Error al abrir la jornada de mañana del conductor " + AppService.GetConductor().Codigo, "Exception:" + ex);
                loading.CloseThis();
                await DisplayAlert("Error", "Error al conseguir datos del día siguiente. Vuelva a intentarlo","Ok");
            }finally {
                loading.CloseThis();
            }
            
        }

        /// <summary>
        /// Needs no network. Any failure while building the support page is reported with the
        /// driver code and shown as a retry alert.
        /// </summary>
        async void btnSoporte_Clicked(System.Object sender, System.EventArgs e) {
            try {
                resetSelected();
                
                soporteLayout.BackgroundColor = Color.LightGray;
                soporte_image.Source = "soporte_selected.png";
                soporteLabel.TextColor = Color.FromHex("#00A6FF");


                App.masterDetail.IsPresented = false;
                App.masterDetail.Detail = new NavigationPage(new SoportePage());
            } catch (Exception ex) {
                AppService.EnviarError("Error al abrir la página de soporte del conductor " + AppService.GetConductor().Codigo, "Exception:" + ex);
                await DisplayAlert("Error","Error al abrir la página de soporte. Vuelva a intentarlo","Ok");
            }
        }

        /// <summary>
        /// Logs the driver out after confirmation. resetSelected runs before the question, so
        /// answering No leaves no row highlighted.
        /// </summary>
        async void btnCerrarSesion_Clicked(System.Object sender, System.EventArgs e) {
            LoadingPopup loading = new LoadingPopup("Guardando sus datos...");
            try {
                resetSelected();
                
                
                bool Resultado = await DisplayAlert("Estas seguro?", "Estas seguro que quieres cerrar sesión?", "Si", "No");
                if (Resultado == true) {
                    this.Navigation.ShowPopup(loading);
                    bool ConnectionAvailable =await ConnectivityService.IsConnectionAvailableAsync();
                    // Providers and offline devices skip the push, so their unsent changes are not
                    // saved here.
                    if (ConnectionAvailable && !AppService.EsProveedor)
                    {
                        await AppService.pushChangesAndReloadDb2(false,false);
                    }
                    // The background service is stopped and its Instance cleared before logout, so
                    // no scheduled work keeps running for the old session.
                    BackgroundAggregatorService.StopBackgroundService();
                    BackgroundAggregatorService.Instance.Clear();

                    loading.CloseThis();
                    await AppService.logout();
                    // Replaces the whole main page, not just the detail, so the menu and the
                    // master-detail shell are left behind.
                    Application.Current.MainPage = new NewLoginPage();

                }
                
            } catch (Exception ex) {
                loading.CloseThis();
                AppService.EnviarError("Error al cerrar la sesión del conductor " + AppService.GetConductor().Codigo, "Exception:" + ex);
                await DisplayAlert("Error", "Error al cerrar sesión. Vuelva a intentarlo","Ok");
            }
        }
        /// <summary>
        /// Restores the normal look of the highlighted row: white background, plain icon and black
        /// label. The else-if chain clears only the first light-gray row it meets, in the order
        /// today, information, yesterday, tomorrow, support, history, HMD query, breakdowns. This
        /// relies on every handler calling it before painting its own row, which keeps at most one
        /// row light gray.
        /// </summary>
        private void resetSelected() {
            if (jornadaLayout.BackgroundColor == Color.LightGray) {
                jornadaLayout.BackgroundColor = Color.White;
                bus_image.Source = "bus.png";
                jornadaLabel.TextColor = Color.Black;
            }else if (informacionLayout.BackgroundColor == Color.LightGray) {
                informacionLayout.BackgroundColor = Color.White;
                info_image.Source = "info.png";
                informacionLabel.TextColor = Color.Black;
            } else if (ayerLayout.BackgroundColor == Color.LightGray) {
                ayerLayout.BackgroundColor = Color.White;
                ayer_image.Source = "ayer.png";
                ayerLabel.TextColor = Color.Black;
            } else if (manyanaLayout.BackgroundColor == Color.LightGray) {
                manyanaLayout.BackgroundColor = Color.White;
                prox_image.Source = "manyana.png";
                proxLabel.TextColor = Color.Black;
            }else if (soporteLayout.BackgroundColor == Color.LightGray) {
                soporteLayout.BackgroundColor = Color.White;
                soporte_image.Source = "soporte.png";
                soporteLabel.TextColor = Color.Black;
            }else if (historicoLayout.BackgroundColor == Color.LightGray) {
                historicoLayout.BackgroundColor = Color.White;
                historico_image.Source = "info.png";
                historicoLabel.TextColor = Color.Black;
            }
            else if (consultaHMDLayout.BackgroundColor == Color.LightGray) {
                consultaHMDLayout.BackgroundColor = Color.White;
                consultaHMD_image.Source = "info.png";
                consultaHMDLabel.TextColor = Color.Black;
            }
            else if (averiasLayout.BackgroundColor == Color.LightGray) {
                // The breakdown row shares the bus icons with the today row, so its plain icon
                // here is bus.png.
                averiasLayout.BackgroundColor = Color.White;
                averias_image.Source = "bus.png";
                averiasLabel.TextColor = Color.Black;
            }
        }

        /// <summary>
        /// Opens the breakdown page, the only shift-independent row left visible to providers. It
        /// has no try/catch, and it needs a connection but leaves DATOS_DE, READ_ONLY and the
        /// background service untouched.
        /// </summary>
        private async void averiasLayout_Clicked(System.Object sender, System.EventArgs e) {
            bool ConnectionAvailable = await ConnectivityService.IsConnectionAvailableAsync();
            if (!ConnectionAvailable)
            {
                await DisplayAlert("Error", "Necesita conexión para acceder a esta sección", "Ok");
                return;
            }

            resetSelected();

            averiasLayout.BackgroundColor = Color.LightGray;
            averias_image.Source = "bus_selected.png";
            averiasLabel.TextColor = Color.FromHex("#00A6FF");

            App.masterDetail.IsPresented = false;
            App.masterDetail.Detail = new NavigationPage(new AveriasPage());
        }
    }
}
