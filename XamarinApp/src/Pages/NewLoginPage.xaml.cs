/*
 * Drives the driver login screen: it validates the typed user and password, checks app permissions
 * and location, then logs in either as a plain driver or, when the provider checkbox is ticked, as
 * a provider driver. Each login runs online against AppService or offline against credentials
 * saved by an earlier online login. A single LoadingPopup field is shared by Login,
 * ComprobarCredenciales and both login methods, which change its message and close it on their
 * exits. Successful online logins save user, password and provider flag in
 * Application.Current.Properties, start background refresh services and replace MainPage. Other
 * handlers switch the server address, wipe cache and local data, and fetch a PDF work sheet over
 * FTP.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Services;
using Xamarin.Essentials;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using XamarinApp.Utils;
using System.Net;
using Xamarin.CommunityToolkit.UI.Views;
using XamarinApp.Pages.PopUps;
using Xamarin.CommunityToolkit.Extensions;
using XamarinApp.Services.Helpers;
using XamarinApp.LocalDB;
using XamarinApp.Models.Requests;
using Matcha.BackgroundService;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace XamarinApp.Pages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewLoginPage : ContentPage {

        /// <summary>
        /// Shared by the whole login chain: Login shows it, and whichever method ends the attempt
        /// closes it, so early returns below call CloseThis or rely on a finally block.
        /// </summary>
        LoadingPopup popup = new LoadingPopup("Comprobando credenciales...");

        public NewLoginPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Restores state kept from earlier sessions before the user types: the chosen server name
        /// through CambiarDNS, the last user name and the provider checkbox. The password is not
        /// put back into its field.
        /// </summary>
        protected async override void OnAppearing() {
            if (Application.Current.Properties.ContainsKey("DNS") && Application.Current.Properties["DNS"] != null) {
                string dnsCollection = General.ConvertObject(Application.Current.Properties["DNS"].ToString(), ConnectivityService.DNS1);
                CambiarDNS(dnsCollection);
            }
            // Nothing is read when the key is absent, so a first run or a cleared cache leaves the
            // field empty.
            if (Application.Current.Properties.ContainsKey("user")) {
                Usuario.Text = Application.Current.Properties["user"].ToString();
            }
            // ConvertObject gets false as its fallback, so a stored value that does not convert
            // leaves the box unticked.
            if (Application.Current.Properties.ContainsKey("prov")) {
                chkProveedor.IsChecked = General.ConvertObject(Application.Current.Properties["prov"], false);
            }
            versionLabel.Text = "Version Aplicación: " + AppService.VERSION_APP;
        }

        /// <summary>
        /// Entry point of the login button. A user shorter than 4 characters or an empty password
        /// stops here; null text is first turned into "" so Length cannot throw.
        /// </summary>
        private async void Login(System.Object sender, System.EventArgs e) {
            try {
                string User = General.ConvertObject(Usuario.Text, "");
                string Pass = General.ConvertObject(Contraseña.Text, "");
                if (User.Length < 4) {
                    await DisplayAlert("Error", "Debe introducir un usuario válido", "Ok");
                    return;
                }
                if (Pass == "") {
                    await DisplayAlert("Error", "Debe introducir una contraseña", "Ok");
                    return;
                }
                // Permissions are requested only when missing, then checked again, because the
                // user may still refuse; a second refusal ends the attempt.
                bool permissionStatus = await PermissionManager.CheckPermissionsGranted();
                if (!permissionStatus) {
                    await PermissionManager.RequestPermissions();
                }

                permissionStatus = await PermissionManager.CheckPermissionsGranted();

                if (!permissionStatus) {
                    await DisplayAlert("Error", "No se puede iniciar sesión sin los permisos de la aplicación, revise los ajustes o reinstale la aplicación", "Ok");
                    return;
                }

                // ComprobarCredenciales is async void and is not awaited, so this handler returns
                // at once and the outcome is reported through that method's own alerts and the
                // shared popup.
                Navigation.ShowPopup(popup);
                ComprobarCredenciales(User, Pass);
            } catch(Exception ex) {
                await DisplayAlert("Error", "No se ha podido iniciar sesión, inténtelo más tarde", "Ok");
                AppService.EnviarError("Error al autenticarse", $"Exception:{ex}");
                popup.CloseThis();
            }
        }

        /// <summary>
        /// Uses its own local popup, hiding the field, so wiping the cache never touches the login
        /// popup; finally closes it on success and failure alike.
        /// </summary>
        private async void BorrarCacheTap(System.Object sender, System.EventArgs e) {
            LoadingPopup popup = new LoadingPopup("Borrando caché...");
            try {
                Navigation.ShowPopup(popup);
                await BorrarCache();
                await DisplayAlert("Hecho", "Caché borrada con éxito", "Ok");
            } catch(Exception ex) {
                AppService.EnviarError("Error al borrar caché", $"Exception:{ex}");
                await DisplayAlert("Error", "Error al borrar la caché, vuelva a intentarlo", "Ok");
            } finally {
                popup.CloseThis();
            }
        }

        /// <summary>
        /// Lets the user pick one of three server names; Cancel or dismissing the sheet (null)
        /// leaves the address as it is.
        /// </summary>
        private async void btnSeleccionDns_Clicked(object sender, EventArgs e) {
            string action = await DisplayActionSheet("ActionSheet: Send to?", "Cancel", null, "DNS1", "DNS2", "DNSBeta");
            if (action == null || action == "Cancel") {
                return;
            }
            var dns = action;
            CambiarDNS(dns);
            // Only the name is stored; it stays in memory until a SavePropertiesAsync call, such
            // as the one a successful login makes, writes it out, and OnAppearing maps it back
            // through CambiarDNS.
            Application.Current.Properties["DNS"] = dns;
        }

        /// <summary>
        /// Validates both fields in two steps, null first and then empty, before the FTP download.
        /// Any exception here is swallowed silently; DescargarHojasTrabajo is async void and
        /// reports its own errors.
        /// </summary>
        private async void btnDescargarHoja_Clicked(object sender, EventArgs e) {
            try {
                if (Usuario.Text == null || Contraseña.Text == null) {
                    await DisplayAlert("Error", "Tiene que introducir su usuario y contraseña", "Ok");
                    return;
                }
                var User = Usuario.Text;
                var Password = Contraseña.Text;

                if (User.Length == 0 || Password.Length == 0) {
                    await DisplayAlert("Error", "Tiene que introducir su usuario y contraseña", "Ok");
                    return;
                }

                DescargarHojasTrabajo(User, Password);
            } catch (Exception) {
            }

        }

        /// <summary>
        /// Maps a server name to the matching ConnectivityService address; any other string matches
        /// no case and leaves Adress unchanged.
        /// </summary>
        private void CambiarDNS(String dns) {
            switch(dns) {
                case "DNS1":
                    ConnectivityService.Adress = ConnectivityService.DNS1;
                    break;
                case "DNS2":
                    ConnectivityService.Adress = ConnectivityService.DNS2;
                    break;
                case "DNSBeta":
                    ConnectivityService.Adress = ConnectivityService.DNSBeta;
                    break;
            }
        }

        /// <summary>
        /// Wipes local state: the temp directory is deleted with all its contents and recreated
        /// empty so later code can still write there, then the local database is emptied and all
        /// stored properties are cleared. Clear only changes the in-memory dictionary; this method
        /// makes no save.
        /// </summary>
        public async Task BorrarCache() {
            String directory = System.IO.Path.GetTempPath();
            if (Directory.Exists(directory)) {
                Directory.Delete(directory, true);
            }

            if (!Directory.Exists(directory)) {
                Directory.CreateDirectory(directory);
            }
            LocalDatabase db;

            await LocalDatabase.DeleteAll();

            Application.Current.Properties.Clear();

            // Awaited only after DeleteAll, so the instance is obtained once the stored data is
            // gone.
            db = await LocalDatabase.Instance;
        }

        /// <summary>
        /// Second stage of login. A location is required: if getting it throws, the popup is closed
        /// and the attempt ends. The request is then filled with credentials and app version and
        /// routed by the provider checkbox.
        /// </summary>
        private async void ComprobarCredenciales(string User, string Passwd) {
            LoginRequest loginRequest = new LoginRequest();

            Location location;
            try {
                location = await GeolocationService.GetCurrentLocation();
                loginRequest.LAT = location.Latitude.ToString();
                loginRequest.LON = location.Longitude.ToString();
            } catch (Exception) {
                popup.CloseThis();
                await DisplayAlert("Error", "No se puede iniciar sesión sin la ubicación activada", "Cerrar");
                return;
            }


            loginRequest.Username = User;
            loginRequest.Password = Passwd;
            loginRequest.VersionAPP = AppService.VERSION_APP;

            bool proveedor = General.ConvertObject(chkProveedor.IsChecked, false);
            // Set before routing so both login paths and the saved "prov" property see the same
            // flag.
            AppService.EsProveedor = proveedor;

            // Provider users need at least 9 characters; the offline provider path reads the name
            // as codes at positions 0-3, 3-6 and 6 onward, which this length keeps in range.
            if (proveedor && User.Length < 9) {
                await DisplayAlert("Error", "El usuario o la contraseña son inválidos", "Ok");
                popup.CloseThis();
                return;
            }

            if (proveedor) {
                LoginConductorProveedor(loginRequest);
            } else {
                LoginConductor(loginRequest);
            }
            return;
        }

        /// <summary>
        /// Plain driver login. With a connection it authenticates, saves credentials, refreshes
        /// workday data, checks the app version, starts background services and opens MainPage;
        /// without one it accepts only the same user and password saved by an earlier online login.
        /// The finally block closes the popup on every path, including the update branch.
        /// </summary>
        private async void LoginConductor(LoginRequest loginRequest) {
            try {

                bool hasConnection = await ConnectivityService.IsConnectionAvailableAsync();


                if (hasConnection) {
                    // A false result and a conductor whose IDconductor is -1 are both reported as
                    // wrong credentials.
                    bool success = await AppService.authenticate(loginRequest);
                    if (!success) {
                        popup.CloseThis();
                        await DisplayAlert("Error", "Las credenciales son incorrectas", "Ok");
                        return;
                    }

                    if (AppService.GetConductor().IDconductor == -1) {
                        popup.CloseThis();
                        await DisplayAlert("Error", "Las credenciales son incorrectas", "Ok");
                        return;
                    }

                    popup.ChangeMessage("Guardando credenciales...");

                    // Saved before any data is fetched, so a later offline attempt can be compared
                    // against these values even if the remaining steps fail.
                    Application.Current.Properties["user"] = loginRequest.Username;
                    Application.Current.Properties["pass"] = loginRequest.Password;
                    Application.Current.Properties["prov"] = AppService.EsProveedor;
                    await Application.Current.SavePropertiesAsync();
                    popup.ChangeMessage("Consiguiendo información de la jornada...");

                    //Ponemos a null todo el tema de jornadas para que se descargue de nuevo si se está cambiando de usuario
                    //Y si es el mismo usuario entonces da igual, no se vuelve a descargar
                    await AppService.deleteJornadaConf();
                    await AppService.getJornadaConf();
                    await AppService.setJornadaConf();
                    
                    
                    // The returned flag is negated into the first argument of
                    // pushChangesAndReloadDb2, so that argument is true when no workday is
                    // running.
                    var isWorkDayOn = await AppService.startNewJornada();

                    await AppService.pushChangesAndReloadDb2(!isWorkDayOn, true);

                    // Set on both the online and offline paths before MainPage opens.
                    AppService.DATOS_DE = 1;

                    popup.ChangeMessage("Consiguiendo información personal...");
                    ConfiguracionGeneral configuracion = await AppService.getConfiguracionGeneral(); //si no se saca la configuracion antes que la jornada no tiene valores el servicio
                    // Turns the local version into a whole number by dropping dots, e.g. "1.2.3"
                    // becomes 123, with 0 as the fallback passed to ConvertObject. A server
                    // VERSION_APP of 124 then exceeds 123 and triggers the prompt, but only while
                    // a connection is still available.
                    int subConf = General.ConvertObject(AppService.VERSION_APP.Replace(".", ""), 0);
                    if (configuracion.VERSION_APP > subConf && await ConnectivityService.IsConnectionAvailableAsync()) {
                        //Mostramos el mensaje para actualizar la aplicacion
                        string Url = "";

                        // Picks the store page by platform; on any other platform Url stays empty.
                        if (Device.RuntimePlatform == Device.iOS) {
                            var country = System.Globalization.RegionInfo.CurrentRegion.Name.ToLower();
                            Url = "https://apps.apple.com/" + country + "/app/brabevik/id0000000000";
                        } else if (Device.RuntimePlatform == Device.Android) {
                            Url = "https://play.google.com/store/apps/details?id=com.example.brabevik";
                        }
                        popup.CloseThis();
                        var result = await Application.Current.MainPage.DisplayAlert("Actualizacion", "Hay una nueva actualizacion para la aplicacion, porfavor descargue la ultima version para un correcto funcionamiento", "Actualizar ahora", "Actualizar más tarde");
                        // Choosing to update opens the store and returns before services start or
                        // MainPage is set, leaving the login page in place; choosing later falls
                        // through and the login completes.
                        if (result) {
                            await Browser.OpenAsync(Url, BrowserLaunchMode.External);
                            return;
                        }
                    }

                    //Iniciamos el servicio que actualiza los tiempos de servicio
                    BackgroundAggregatorService.Add(() =>
                        new PeriodicRefreshResponseTime(10));


                    // Two periodic jobs are registered, one with a fixed 10 and one with the sync
                    // interval from the server configuration, and only then is the background
                    // service started, so both are in place when it runs.
                    BackgroundAggregatorService.Add(() =>
                        new PeriodicRefreshServices(configuracion.SEGUNDOS_SINCRONIZAR_SERVICIOS));

                    BackgroundAggregatorService.StartBackgroundService();


                    popup.ChangeMessage("Abriendo pantalla principal...");
                    // Cleared before the new MainPage is built so the main screen opens in
                    // editable mode.
                    AppService.READ_ONLY = false;
                    Application.Current.MainPage = new MainPage();
                    popup.CloseThis();
                    return;
                } else {
                    // Offline path: without a user and password saved by a past online login there
                    // is nothing to check against.
                    if (!Application.Current.Properties.ContainsKey("user") || !Application.Current.Properties.ContainsKey("pass")) {
                        popup.CloseThis();
                        await DisplayAlert("Error", "Debe hacer login con conexión", "Cerrar");
                        return;
                    }
                    popup.ChangeMessage("Consiguiendo información personal...");
                    AppService.DATOS_DE = 1;
                    var user = Application.Current.Properties["user"].ToString();
                    var pass = Application.Current.Properties["pass"].ToString();

                    // The saved user is split into company and driver code: "0051234" gives
                    // company 5 and code "1234". -1L is the fallback passed to ConvertObject when
                    // the prefix does not convert.
                    var IdEmpresa = General.ConvertObject(user.Substring(0, 3), -1L);
                    var CodConductor = user.Substring(3);

                    //Metemos la config de offline
                    if (!(await AppService.setCondcutor())) {
                        popup.CloseThis();
                        await DisplayAlert("Error", "Debe hacer login con conexión", "Cerrar");
                        return;
                    }


                    // The typed user and password must equal the saved ones exactly, or the
                    // offline login is refused.
                    if (!user.Equals(loginRequest.Username) || !pass.Equals(loginRequest.Password)) {
                        popup.CloseThis();
                        await DisplayAlert("Error", "Debe hacer login con conexión", "Cerrar");
                        return;
                    }
                    // setCondcutor loaded the offline conductor; its company and code must match
                    // the ones taken from the saved user name.
                    if (IdEmpresa != AppService.GetConductor().IdEmpresa || General.ConvertObject(CodConductor, -1L) != AppService.GetConductor().Codigo) {
                        popup.CloseThis();
                        await DisplayAlert("Error", "Debe hacer login con conexión", "Cerrar");
                        return;
                    }
                    LocalDatabase db = await LocalDatabase.Instance;
                    // At least one stored workday request is required; the last one in the list
                    // supplies the current workday state.
                    List<WorkDayRequest> workDayRequests = await db.GetWorkDayRequests();

                    // This alert goes through MainPage rather than this page, and closing the
                    // popup is left to the finally block.
                    if (workDayRequests.Count < 1 || workDayRequests == null) {
                        await Application.Current.MainPage.DisplayAlert("Acción no disponible", "Debe hacer login con conexión", "Cerrar");
                        return;
                    }

                    WorkDayRequest wdr = workDayRequests[workDayRequests.Count - 1];
                    AppService.CurrentWorkDay = wdr.Estado;

                    popup.ChangeMessage("Abriendo pantalla principal...");
                    // Offline only setJornadaConf runs; the deleteJornadaConf and getJornadaConf
                    // calls of the online path are skipped.
                    await AppService.setJornadaConf();
                    AppService.READ_ONLY = false;
                    Application.Current.MainPage = new MainPage();
                }
            } catch (Exception ex) {
                // Any exception from the login steps is shown to the user and reported with its
                // full text through EnviarError.
                popup.CloseThis();
                await DisplayAlert("Error", "No se ha podido iniciar sesión, inténtelo más tarde", "Ok");
                AppService.EnviarError("Error al autenticarse", $"Exception:{ex}");
            } finally {
                // Closes the popup again on every exit, including paths that already closed it and
                // the update branch that returns early.
                popup.CloseThis();
            }
        }


        /// <summary>
        /// Provider driver login, parallel to LoginConductor but authenticating with
        /// authenticateProveedor, reloading data through pushChangesAndReloadDbProveedor and
        /// skipping the workday steps.
        /// </summary>
        private async void LoginConductorProveedor(LoginRequest loginRequest) {
            try {
                bool hasConnection = await ConnectivityService.IsConnectionAvailableAsync();

                if (hasConnection) {
                    bool success = await AppService.authenticateProveedor(loginRequest);
                    if (!success) {
                        await DisplayAlert("Error", "Las credenciales son incorrectas", "Ok");
                        popup.CloseThis();
                        return;
                    }
                    // Here an IDconductor of -1 after a successful call is reported as the
                    // company's license limit being exceeded, not as bad credentials.
                    if (AppService.GetConductor().IDconductor == -1) {
                        await DisplayAlert("Licencia excedida", "Ha excedido el número de licencias permitidas por su empresa, póngase en contacto con el servicio técnico", "Ok");
                        popup.CloseThis();
                        return;
                    }


                    Application.Current.Properties["user"] = loginRequest.Username;
                    Application.Current.Properties["pass"] = loginRequest.Password;
                    Application.Current.Properties["prov"] = AppService.EsProveedor;
                    await Application.Current.SavePropertiesAsync();
                    // Both flags are passed as true; unlike the driver path, no workday state
                    // decides the first one.
                    await AppService.pushChangesAndReloadDbProveedor(true, true);

                    AppService.DATOS_DE = 1;
                    popup.ChangeMessage("Consiguiendo información personal...");
                    ConfiguracionGeneral configuracion = await AppService.getConfiguracionGeneral(); //si no se saca la configuracion antes que la jornada no tiene valores el servicio
                    // Same version check as the driver path: "1.2.3" becomes 123, and a higher
                    // server VERSION_APP prompts for an update while online.
                    int subConf = General.ConvertObject(AppService.VERSION_APP.Replace(".", ""), 0);
                    if (configuracion.VERSION_APP > subConf && await ConnectivityService.IsConnectionAvailableAsync()) {
                        //Mostramos el mensaje para actualizar la aplicacion
                        string Url = "";

                        if (Device.RuntimePlatform == Device.iOS) {
                            var country = System.Globalization.RegionInfo.CurrentRegion.Name.ToLower();
                            Url = "https://apps.apple.com/" + country + "/app/brabevik/id0000000000";
                        } else if (Device.RuntimePlatform == Device.Android) {
                            Url = "https://play.google.com/store/apps/details?id=com.example.brabevik";
                        }
                        popup.CloseThis();
                        var result = await Application.Current.MainPage.DisplayAlert("Actualizacion", "Hay una nueva actualizacion para la aplicacion, porfavor descargue la ultima version para un correcto funcionamiento", "Actualizar ahora", "Actualizar más tarde");
                        if (result) {
                            await Browser.OpenAsync(Url, BrowserLaunchMode.External);
                            return;
                        }
                    }

                    //Iniciamos el servicio que actualiza los tiempos de servicio
                    BackgroundAggregatorService.Add(() =>
                        new PeriodicRefreshResponseTime(10));


                    BackgroundAggregatorService.Add(() =>
                        new PeriodicRefreshServices(configuracion.SEGUNDOS_SINCRONIZAR_SERVICIOS));

                    BackgroundAggregatorService.StartBackgroundService();

                    popup.ChangeMessage("Abriendo pantalla principal...");
                    AppService.READ_ONLY = false;
                    Application.Current.MainPage = new MainPage();
                    popup.CloseThis();
                    return;
                } else {
                    // Offline provider login also needs the saved "prov" key, though its value is
                    // not read here.
                    if (!Application.Current.Properties.ContainsKey("user") || !Application.Current.Properties.ContainsKey("pass") || !Application.Current.Properties.ContainsKey("prov")) {
                        popup.CloseThis();
                        await DisplayAlert("Acción no disponible", "Debe hacer login con conexión", "Ok");
                        return;
                    }

                    var user = Application.Current.Properties["user"].ToString();
                    var pass = Application.Current.Properties["pass"].ToString();

                    if (!user.Equals(loginRequest.Username) || !pass.Equals(loginRequest.Password)) {
                        popup.CloseThis();
                        await DisplayAlert("Acción no disponible", "Debe hacer login con conexión", "Ok");
                        return;
                    }

                    // The saved user is split into three numeric codes: "001002345" gives company
                    // 1, provider 2 and driver 345. The user already equals the typed one, which
                    // passed the 9-character minimum in ComprobarCredenciales, so these substrings
                    // stay in range.
                    var CodEmpresa = General.ConvertObject(user.Substring(0, 3), -1L);
                    var CodProv = General.ConvertObject(user.Substring(3, 3), -1L);
                    var CodCond = General.ConvertObject(user.Substring(6), -1L);

                    //Metemos la config de offline
                    if (!(await AppService.setCondcutor())) {
                        popup.CloseThis();
                        await DisplayAlert("Acción no disponible", "Debe hacer login con conexión", "Ok");
                        return;
                    }

                    // All three codes must match the offline conductor loaded by setCondcutor.
                    if (CodEmpresa != AppService.GetConductor().IdEmpresa || CodProv != AppService.GetConductor().IdProveedor || CodCond != AppService.GetConductor().Codigo) {
                        popup.CloseThis();
                        await DisplayAlert("Acción no disponible", "Debe hacer login con conexión", "Ok");
                        return;
                    }

                    LocalDatabase db = await LocalDatabase.Instance;

                    popup.ChangeMessage("Abriendo pantalla principal...");
                    AppService.READ_ONLY = false;
                    Application.Current.MainPage = new MainPage();
                    popup.CloseThis();
                }
            } catch (Exception ex) {
                popup.CloseThis();
                await DisplayAlert("Error", "No se ha podido iniciar sesión, inténtelo más tarde", "Ok");
                AppService.EnviarError("Error al autenticarse", $"Exception:{ex}");
            } finally {
                // As in the driver path, the finally block closes the popup on every exit.
                popup.CloseThis();
            }
        }

        /// <summary>
        /// Downloads a PDF work sheet named after the typed credentials and shows it on the device.
        /// </summary>
        private async void DescargarHojasTrabajo(String User, String Password) {
            var EncryptedIP = "ZgB0AHAALgBjAGwAdQBzAHQAZQByADAAMgA3AC4AaABvAHMAdABpAG4AZwAuAG8AdgBoAC4AbgBlAHQA";
            var EncryptedUser = "bQB0AGYAbwBnAG8AegAtAHMAZQByAHYAaQBjAGkAbwBzAA==";
            var EncryptedPassword = "TQBpAG4AZAAyAEMAbABvAHUAZAAyADAAMgA0AFMAUgBWAA==";
            // The FTP host, user and password come from three stored values passed through
            // General.DesEncriptar before any request is made.
            var DesEncryptedIP = General.DesEncriptar(EncryptedIP);
            var DesEncryptedUser = General.DesEncriptar(EncryptedUser);
            var DesEncryptedPassword = General.DesEncriptar(EncryptedPassword);

            try {
                // The remote name joins user and password with a dash: user "ana" and password
                // "x1" request "ana-x1.pdf" at the server root.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + DesEncryptedIP + "/" + User + "-" + Password + ".pdf");

                request.Method = WebRequestMethods.Ftp.DownloadFile;

                request.Credentials = new NetworkCredential(DesEncryptedUser, DesEncryptedPassword);
                // The FTP session requests SSL and logs in with the decrypted values, not with the
                // app user.
                request.EnableSsl = true;

                string PF = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                // Every download goes to the same report.pdf in the documents folder, and
                // FileMode.Create overwrites the previous sheet.
                var fileName = PF + "/" + "report.pdf";

                // The using blocks close the response, its stream and the file before the PDF is
                // opened, so the whole file is on disk when it is shown.
                using (FtpWebResponse response = (FtpWebResponse)await request.GetResponseAsync())
                using (Stream responseStream = response.GetResponseStream())
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create)) {
                    await responseStream.CopyToAsync(fileStream);
                }

                // Android hands the file to the IFileService dependency; other platforms show it
                // in a PdfPage pushed onto the navigation stack.
                if (Device.RuntimePlatform == Device.Android) {
                    await DependencyService.Get<IFileService>().OpenFile("report.pdf", fileName);
                } else {
                    await Navigation.PushAsync(new PdfPage(fileName));
                }
            } catch (Exception ex) {
                // An FTP 550 status (file unavailable) means no sheet exists for this user and
                // password, so it is shown as a credentials hint and not reported; every other
                // failure is sent through EnviarError.
                if (ex is WebException we && we.Response is FtpWebResponse fr && fr.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable) {
                    await DisplayAlert("Atención", "No se ha encontrado hoja para este usuario y esta contraseña, revise sus credenciales", "Ok");
                } else {
                    AppService.EnviarError("Error al descargar hoja de trabajo", $"Exception:{ex}");
                    await DisplayAlert("Error", "No se ha podido descargar la hoja de trabajo, inténtelo más tarde", "Ok");
                }
            }
        }
    }
}
