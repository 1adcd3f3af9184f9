/*
 * Backs the login screen: it binds user and password and, on submit, authenticates either online
 * against the server or offline against credentials saved by an earlier online login. The online
 * path reads the location, authenticates, sends saved errors and stores the credentials. It then
 * syncs the work day configuration and local database, checks the app version, registers the
 * periodic background jobs and swaps in MainPage. The offline path opens MainPage only when the
 * typed credentials match the saved ones and the stored driver, and a local work day record
 * exists. A LoadingPopup passed as the command parameter shows progress and is closed in the
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Matcha.BackgroundService;
using XamarinApp.LocalDB;
using XamarinApp.Models;
using XamarinApp.Models.Requests;
using XamarinApp.Pages;
using XamarinApp.Pages.Jornada;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.Services.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace XamarinApp.ViewModels
{
    public class LoginViewModel : INotifyPropertyChanged
    {
        string usuario;
        string contraseña;
        bool isLoading;
        /// <summary>
        /// Called when the server rejects the credentials; the view must assign it before
        /// submitting, because it is invoked without a null check.
        /// </summary>
        public Action DisplayInvalidLoginPrompt;

        public LoginViewModel()

        {
            
            // The command forwards its parameter to OnSubmit, which treats it as the LoadingPopup
            // to update.
            SubmitCommand = new Command(OnSubmit);
            IsLoading = false;
        }

        public string Usuario
        {
            get { return usuario; }
            set
            {
                usuario = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Usuario"));
            }
        }

        public string Contraseña
        {
            get { return contraseña; }
            set
            {
                contraseña = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Contraseña"));
            }
        }

        public bool IsLoading
        {
            get { return isLoading; }
            set { isLoading = value; ; }
        }

        public ICommand SubmitCommand { get; protected set; }
        public async void OnSubmit(object sender)
        {

            // The popup is used on every path below, so the command parameter must be a
            // LoadingPopup; any other object leaves this null.
            LoadingPopup loadingInfo = sender as LoadingPopup;

            try
            {

                LoginRequest authInfo = new LoginRequest();

                // Location is mandatory. Any failure to read it is reported through EnviarError
                // and ends the login before any credentials are sent.
                try
                {
                    var location = await GeolocationService.GetCurrentLocation();
                    authInfo.LAT = location.Latitude.ToString();
                    authInfo.LON = location.Longitude.ToString();
                }
                catch (Exception e)
                {
                    AppService.EnviarError("Error al obtener ubicación " + usuario, $"Exception:{e}");

                    loadingInfo.CloseThis();
                    await Application.Current.MainPage.DisplayAlert("Error", "No se puede iniciar sesión sin la ubicación activada", "Cerrar");
                    return;
                }
                authInfo.Username = usuario;
                authInfo.Password = contraseña;
                authInfo.VersionAPP = Services.AppService.VERSION_APP;

                // Connectivity chooses the path: online authenticates against the server, while
                // offline falls back to the saved credentials in the else branch.
                bool Conectividad = await ConnectivityService.IsConnectionAvailableAsync();
                if (Conectividad)
                {
                    bool flag = await AppService.authenticate(authInfo);


                    if (flag)
                    {

                        // After a successful authentication, a driver id of -1 is shown as the
                        // company's licence limit being exceeded, and login stops here.
                        if (AppService.GetConductor().IDconductor == -1)
                        {
                            // The alert is marshalled to the main thread because this method can
                            // resume on a background thread after the awaits above.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                loadingInfo.CloseThis();
                                await Application.Current.MainPage.DisplayAlert("Licencia excedida", "Ha excedido el número de licencias permitidas por su empresa, ponganse en contacto con el serivico técnico", "Ok");
                            });
                            return;
                        }


                        loadingInfo.ChangeMessage("Enviando errores guardados...");

                        string[] to = { "soporte@proveedor.example" };
                        string[] dev = { "desarrollo@proveedor.example"};
                        await AppService.EnviarErroresGuardados(to, dev);

                        loadingInfo.ChangeMessage("Guardando credenciales...");


                        // Saved only after a successful online login, so a later offline login can
                        // compare the typed values against them.
                        Application.Current.Properties["user"] = Usuario;
                        Application.Current.Properties["pass"] = Contraseña;

                        await Application.Current.SavePropertiesAsync();

                        loadingInfo.ChangeMessage("Consiguiendo información de la jornada...");

                        SyncService syncService = new SyncService();
                        var workDayList = await syncService.getLastWorkDayRequest(AppService.AccessToken, AppService.GetConductor().IDconductor);


                        if(workDayList.Count > 0)
                        {

                            // Estado 2 marks the last server work day as finished. If
                            // startNewJornada then reports that no new one can start, login stops;
                            // otherwise it continues.
                            if (workDayList[0].Estado == 2)//Jornada finalizada
                            {
                                if(!await AppService.startNewJornada())
                                {
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        loadingInfo.CloseThis();
                                        await Application.Current.MainPage.DisplayAlert("Jornada finalizada", "Su jornada de hoy ya ha finalizado", "Ok");
                                    });
                                    return;
                                }
                            }


                        }

                        loadingInfo.ChangeMessage("Consiguiendo información de la jornada...");
                        // The configuration is deleted, fetched and reapplied in this order, so
                        // the local work day settings match the server before the database sync
                        // below.
                        await AppService.deleteJornadaConf();
                        await AppService.getJornadaConf();
                        await AppService.setJornadaConf();

                        bool reinicio = await AppService.startNewJornada();

                        // The result of startNewJornada is passed negated as the first argument,
                        // so a started work day and a continued one reload the database
                        // differently.
                        await AppService.pushChangesAndReloadDb2(!reinicio, true);

                        AppService.DATOS_DE = 1;


                        loadingInfo.ChangeMessage("Consiguiendo información personal...");
                        var task = AppService.getConfiguracionGeneral();


                        // The configuration supplies the server app version and the service
                        // refresh interval. The version check strips the dots from the local
                        // version, so "1.2.3" becomes 123, and a server value of 124 triggers the
                        // update prompt.
                        ConfiguracionGeneral configuracion = await task;

                        // comprobar la versión de la app

                        if (configuracion.VERSION_APP > Convert.ToInt32(Services.AppService.VERSION_APP.Replace(".", "")) && await ConnectivityService.IsConnectionAvailableAsync())
                        {
                            // obtener el enlace a la tienda
                            string url = "";

                            if (Device.RuntimePlatform == "iOS")
                            {
                                // The App Store link includes the current region name in lower
                                // case, so region ES yields "es".
                                var countryCode = RegionInfo.CurrentRegion.Name.ToLower(); // Obtener el codigo del pais
                                url = "https://apps.apple.com/" + countryCode + "/app/APP_STORE_NAME/idAPP_STORE_ID";
                            }
                            else if (Device.RuntimePlatform == "Android")
                            {
                                url = "https://play.google.com/store/apps/details?id=APP_PACKAGE_ID";//URL De Google Play Store
                            }



                            //Cerrar el popup
                            loadingInfo.CloseThis();

                            //Abrir popup
                            if (await Application.Current.MainPage.DisplayAlert("Actualizacion", "Hay una nueva actualizacion para la aplicacion, porfavor descargue la ultima version para un correcto funcionamiento", "Actualizar ahora", "Actualizar más tarde"))
                            {
                                // Choosing to update opens the store outside the app and abandons
                                // the login; choosing later falls through and continues startup.
                                await Browser.OpenAsync(url, BrowserLaunchMode.External);

                                //No dejamos arrancar la app hasta que no se actualice
                                return;
                            }


                        }

                        // Two periodic jobs are registered, one constructed with 10 and the other
                        // with SEGUNDOS_SINCRONIZAR_SERVICIOS from the configuration.
                        // StartBackgroundService is called after both Add calls so that both jobs
                        // run.
                        BackgroundAggregatorService.Add<PeriodicRefreshResponseTime>(() => new PeriodicRefreshResponseTime(10));

                        BackgroundAggregatorService.Add<PeriodicRefreshServices>(() => new PeriodicRefreshServices(configuracion.SEGUNDOS_SINCRONIZAR_SERVICIOS));
                        BackgroundAggregatorService.StartBackgroundService();


                        loadingInfo.ChangeMessage("Abriendo pantalla principal...");
                        // READ_ONLY is cleared before MainPage replaces the login page as the
                        // root.
                        AppService.READ_ONLY = false;

                        Application.Current.MainPage = new MainPage();
                    }
                    else
                    {
                        loadingInfo.CloseThis();
                        DisplayInvalidLoginPrompt();
                    }
                }
                else
                {
                    // Offline login is possible only when a previous online login stored both
                    // keys; otherwise control drops to the alert after this block.
                    if (Application.Current.Properties.ContainsKey("user") && Application.Current.Properties.ContainsKey("pass"))
                    {

                        loadingInfo.ChangeMessage("Consiguiendo información personal...");

                        AppService.DATOS_DE = 1;

                         String user = Application.Current.Properties["user"] as String;
                         String pass = Application.Current.Properties["pass"] as String;

                        // setCondcutor must load the stored driver, and both typed values must
                        // equal the saved ones exactly.
                        if (await AppService.setCondcutor() && user.Equals(Usuario) && pass.Equals(Contraseña))
                        {

                            // The first three characters of the user name are parsed as the
                            // company id and the rest is taken as the driver code, so "012345"
                            // gives company 12 and code "345". Both are compared with the stored
                            // driver.
                            if (Int64.Parse(user.Substring(0,3)) == AppService.GetConductor().IdEmpresa && Usuario.Substring(3).Equals(AppService.GetConductor().Codigo.ToString()))
                            {

                                var db = await LocalDatabase.Instance;
                                

                                List<WorkDayRequest> workDayList = await db.GetWorkDayRequests();

                                if (workDayList.Count < 1 || workDayList == null)
                                {
                                    await Application.Current.MainPage.DisplayAlert("Acción no disponible", "Debe hacer login con conexión", "Cerrar");
                                    return;
                                }

                                // The last stored work day record supplies the current work day
                                // state used by the main screen.
                                WorkDayRequest data = workDayList[workDayList.Count - 1];


                                AppService.CurrentWorkDay = data.Estado;

                                loadingInfo.ChangeMessage("Abriendo pantalla principal...");
                                await AppService.setJornadaConf();
                                AppService.READ_ONLY = false;

                                Application.Current.MainPage = new MainPage();
                                return;
                            }

                        }
                    } 
                        // Reached whenever the offline checks fail without returning, including a
                        // mismatch of credentials, driver or company.
                        loadingInfo.CloseThis();
                        await Application.Current.MainPage.DisplayAlert("Acción no disponible", "Debe hacer login con conexión", "Cerrar");


                }




            }
            catch (Exception ex)
            {
                // Any unexpected failure on either path is reported with the user name and shown
                // as a generic login error.
                AppService.EnviarError("Error al autenticarse " + usuario, $"Exception:{ex}");

                await Application.Current.MainPage.DisplayAlert("Error", "Error al hacer login, vuelva a intentarlo.", "Cerrar");

            }
            finally
            {
                // Runs on every exit, including the early returns, so the popup never stays open.
                loadingInfo.CloseThis();
            }
        }

        /// <summary>
        /// Initialised with an empty delegate so the Usuario and Contraseña setters can raise it
        /// without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate {};

        /// <summary>
        /// Deletes the temporary folder recursively and recreates it empty, awaits
        /// LocalDatabase.DeleteAll, then awaits LocalDatabase.Instance so a database connection is
        /// available afterwards.
        /// </summary>
        public async Task BorrarCache()
        {

            string folderCache = System.IO.Path.Combine(System.IO.Path.GetTempPath());

            if (System.IO.Directory.Exists(folderCache))
            {
                System.IO.Directory.Delete(folderCache, true);
            }

            if (!System.IO.Directory.Exists(folderCache))
            {
                System.IO.Directory.CreateDirectory(folderCache);
            }

            await LocalDB.LocalDatabase.DeleteAll();

            LocalDB.LocalDatabase connection = await LocalDB.LocalDatabase.Instance;

        }
    }
}
