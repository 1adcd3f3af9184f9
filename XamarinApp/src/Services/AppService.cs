/*
 * The app's shared state and the one place the pages go through for data: the session (token,
 * driver, provider flag), the work-day state and flags, the local SQLite store (LocalDatabase)
 * and the backend (SyncService). Writes go to the local store first and are pushed at once when a
 * connection is available; what could not be pushed stays pending (its sync time older than its
 * creation time) and pushChanges sends it when the connection returns.
 */
using Newtonsoft.Json;
using System;
using Refit;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using XamarinApp.LocalDB;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Models.Logs.WorkDay;
using XamarinApp.Models.Requests;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services.Helpers;

namespace XamarinApp.Services
{
    /// <summary>
    /// Every member is static, so this state is shared by all pages for the life of the process.
    /// </summary>
    public static class AppService
    {
        /// <summary>
        /// Sent with every stored error (EnviarError) so each report carries the app version.
        /// </summary>
        public static string VERSION_APP = "1.0.0";

        /// <summary>
        /// Passed to every backend call. It is null before a login and after logout, and
        /// refreshAccessToken replaces it.
        /// </summary>
        public static string AccessToken;
        /// <summary>
        /// Kept only in memory. After an offline login through setCondcutor it stays null, and
        /// refreshAccessToken then does nothing.
        /// </summary>
        static string RefreshToken;
        /// <summary>
        /// Set by StartSession or setCondcutor. GetConductor reads it and covers the null case.
        /// </summary>
        static Conductor conductor;
        /// <summary>
        /// Filled only by getConfiguracionGeneral and handed to CorreoService. It stays null until
        /// that has run.
        /// </summary>
        static ConfiguracionGeneral configuracion;

        /// <summary>
        /// Chooses the provider endpoints for service logs, stop logs, desglose registers and log
        /// download. Nothing in this class sets it, and logout leaves it as it is.
        /// </summary>
        public static bool EsProveedor;
        public static bool READ_ONLY;
        public static bool SegundoPlano;
        public static bool loading;
        /// <summary>
        /// False only while Reload holds its semaphore, from just after WaitAsync until its finally
        /// block.
        /// </summary>
        public static bool isBdLoaded = true;
        public static bool FinalizandoParada;
        public static bool FinalizandoServicio;
        /// <summary>
        /// Copied from the stored start-of-day settings by setJornadaConf.
        /// </summary>
        public static bool PedirPlazaParking;

        /// <summary>1 today, 2 yesterday, 3 tomorrow.</summary>
        public static int DATOS_DE = 1;
        /// <summary>Estado of the last work-day log: 1 started, 2 finished, 3 rest started, 4 rest ended; -1 none.</summary>
        public static long CurrentWorkDay = -1;
        /// <summary>
        /// Read from the server at each successful login.
        /// </summary>
        public static int REFRESH_TIME;
        public static double RESPONSE_TIME;
        /// <summary>
        /// Local time, as text, of the last successful login, token refresh or reload. Empty until
        /// one of these has happened.
        /// </summary>
        public static string LAST_CONNECTION = "";

        /// <summary>
        /// Null until setJornadaConf runs, which never leaves it null. Both logout and
        /// deleteJornadaConf set it back to null.
        /// </summary>
        public static JornadaInicioConf jornadaInicioConf;
        public static JornadaFinConf jornadaFinConf;

        // A new client set each time, so a changed ConnectivityService.Adress is used at once.
        static SyncService Sync => new SyncService();

        /// <summary>
        /// Each use awaits LocalDatabase.Instance again, so callers never keep their own store
        /// reference across calls.
        /// </summary>
        static Task<LocalDatabase> Db => OpenDb();

        static async Task<LocalDatabase> OpenDb() => await LocalDatabase.Instance;

        /// <summary>
        /// Checked again before each push, so the connection can drop between a local write and its
        /// upload; the write then stays pending.
        /// </summary>
        static Task<bool> Online() => ConnectivityService.IsConnectionAvailableAsync();

        #region Session

        /// <summary>
        /// Never returns null: before any login the driver id is -1, and server queries made with
        /// it use -1.
        /// </summary>
        public static Conductor GetConductor()
        {
            return conductor ?? new Conductor { IDconductor = -1 };
        }

        public static Task<bool> authenticate(LoginRequest loginRequest)
        {
            // Both logins share StartSession and differ only in the endpoint. Neither one sets
            // EsProveedor.
            return StartSession(Sync.authenticate(loginRequest));
        }

        public static Task<bool> authenticateProveedor(LoginRequest loginRequest)
        {
            return StartSession(Sync.authenticateProveedor(loginRequest));
        }

        /// <summary>
        /// Gives false for a null response, an empty access token or a missing driver. Otherwise it
        /// stores the driver, fetches the refresh time, stamps LAST_CONNECTION and registers the
        /// periodic token refresh, in that order.
        /// </summary>
        static async Task<bool> StartSession(Task<LoginResponse> login)
        {
            LoginResponse response = await login;
            if (response == null || string.IsNullOrEmpty(response.AccessToken))
                return false;

            AccessToken = response.AccessToken;
            RefreshToken = response.RefreshToken;
            // A null JSONConductor becomes the JSON text null, so deserialisation gives a null
            // driver and the check below fails. Passing a null string to JsonConvert would throw
            // instead.
            conductor = JsonConvert.DeserializeObject<Conductor>(response.JSONConductor ?? "null");
            if (conductor == null)
                return false;

            LocalDatabase db = await Db;
            // Replaces the stored driver, so an offline login through setCondcutor later finds the
            // driver of the last online login.
            await db.RemoveConductor();
            await db.InsertarConductor(conductor);
            REFRESH_TIME = await Sync.getRefreshTime(AccessToken);
            LAST_CONNECTION = DateTime.Now.ToString();
            // Registers a background job built with 10 that refreshes the token on a timer.
            Matcha.BackgroundService.BackgroundAggregatorService.Add(() => new PeriodicRefreshTokenCall(10));
            return true;
        }

        /// <summary>Takes the driver stored at the last online login, for an offline login.</summary>
        public static async Task<bool> setCondcutor()
        {
            conductor = await (await Db).GetConductor();
            return conductor != null;
        }

        public static async Task refreshAccessToken()
        {
            // Does nothing without a refresh token, for example after an offline login.
            if (RefreshToken == null)
                return;
            string token = await Sync.refreshAccessToken(RefreshToken);
            if (!string.IsNullOrEmpty(token))
            {
                // Quote characters around the returned text are stripped, so "abc" wrapped in
                // quotes becomes abc. A null or empty reply keeps the old token.
                AccessToken = token.Trim('"');
                LAST_CONNECTION = DateTime.Now.ToString();
            }
        }

        /// <summary>
        /// Clears only in-memory session state. The local store, EsProveedor and configuracion stay
        /// as they are.
        /// </summary>
        public static async Task logout()
        {
            AccessToken = null;
            RefreshToken = null;
            conductor = null;
            jornadaInicioConf = null;
            jornadaFinConf = null;
            CurrentWorkDay = -1;
            DATOS_DE = 1;
            READ_ONLY = false;
            await Task.CompletedTask;
        }

        public static async Task<ConfiguracionGeneral> getConfiguracionGeneral()
        {
            var lista = await Sync.getConfiguracionGeneral(AccessToken);
            // Keeps the first item of the server's list. A null or empty list stores null, and the
            // mail helpers then get a null configuration.
            configuracion = lista?.FirstOrDefault();
            return configuracion;
        }

        #endregion

        #region Errors and mail

        /// <summary>Stores the error and uploads it when possible; never throws.</summary>
        public static async Task EnviarError(string titulo, string cuerpo)
        {
            // Written before anything can fail, so the error appears in the debug output even if
            // storing or uploading throws.
            Debug.WriteLine(titulo + ": " + cuerpo);
            try
            {
                var error = new ErrorRequest { Titulo = titulo, Cuerpo = cuerpo, VersionApp = VERSION_APP, Plataforma = Device.RuntimePlatform };
                LocalDatabase db = await Db;
                // Stored first. It is uploaded now only with a token and a connection; otherwise
                // pushChanges sends it later through GetErroresNotSynced.
                await db.InsertaError(error);
                if (AccessToken != null && await Online())
                {
                    await Sync.enviarError(AccessToken, error);
                    await db.SetErrorAsSync(error);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("EnviarError: " + ex.Message);
            }
        }

        public static async Task EnviarErroresGuardados(string[] para, string[] copia)
        {
            // The mail is sent inside this synchronous call, and the returned task is already
            // complete.
            new CorreoService(configuracion).EnviarErroresGuardados(para, copia);
            await Task.CompletedTask;
        }

        public static void EnviarCorreo(string[] para, string[] copia, string asunto, string contenido)
        {
            new CorreoService(configuracion).EnviarCorreo(para, copia, asunto, contenido);
        }

        #endregion

        #region Work day

        /// <summary>
        /// Clears both settings in memory and in the store; a later setJornadaConf then falls back
        /// to empty settings.
        /// </summary>
        public static async Task deleteJornadaConf()
        {
            jornadaInicioConf = null;
            jornadaFinConf = null;
            LocalDatabase db = await Db;
            await db.RemoveJornadaInicioConf();
            await db.RemoveJornadaFinConf();
        }

        /// <summary>Downloads the company's work-day settings into the local store.</summary>
        public static async Task getJornadaConf()
        {
            // Offline, nothing is downloaded and the stored settings stay. A null list from the
            // server counts as empty.
            if (!await Online())
                return;
            LocalDatabase db = await Db;
            foreach (var conf in await Sync.getJornadaInicioConf(AccessToken) ?? new List<JornadaInicioConf>())
                await db.InsertaJornadaInicioConf(conf);
            foreach (var conf in await Sync.getJornadaFinConf(AccessToken) ?? new List<JornadaFinConf>())
                await db.InsertaJornadaFinConf(conf);
        }

        /// <summary>Takes the stored work-day settings into jornadaInicioConf and jornadaFinConf.</summary>
        public static async Task setJornadaConf()
        {
            LocalDatabase db = await Db;
            // An empty store gives a new JornadaInicioConf, so both fields are non-null after this
            // call.
            jornadaInicioConf = (await db.GetJornadaInicioConf()).FirstOrDefault() ?? new JornadaInicioConf();
            jornadaFinConf = (await db.GetJornadaFinConf()).FirstOrDefault() ?? new JornadaFinConf();
            PedirPlazaParking = jornadaInicioConf.PedirParking;
        }

        /// <summary>
        /// False when today's work day is already finished. A day finished on an earlier date is
        /// cleared from the local store so that a new one can start.
        /// </summary>
        public static async Task<bool> startNewJornada()
        {
            // When the server cannot be asked, a new day is allowed.
            if (!await Online())
                return true;
            var last = await Sync.getLastWorkDayRequest(AccessToken, GetConductor().IDconductor);
            // The server list is read newest first. With no log, or a last log that is not a
            // finished day (Estado 2), a day may start.
            if (last == null || last.Count == 0 || last[0].Estado != 2)
                return true;
            // A finished day with today's date blocks a new one. A day finished on an earlier date
            // falls through and the local day data is cleared.
            if (last[0].FechaHora.Date == DateTime.Today)
                return false;
            LocalDatabase db = await Db;
            await db.removeAllWorkDayLogs();
            await db.removeAllJornadaIncio();
            await db.removeAllJornadaFin();
            // -1 means no work-day log, so isWorkDayStarted and isWorkDayFinished both give false
            // until the new day is logged.
            CurrentWorkDay = -1;
            return true;
        }

        /// <summary>The work-day logs, newest first: the server's when online, else the stored ones.</summary>
        public static async Task<List<WorkDayRequest>> getLastWorkDayLog()
        {
            if (await Online())
            {
                var server = await Sync.getLastWorkDayRequest(AccessToken, GetConductor().IDconductor);
                // An empty server list also falls back to the stored logs.
                if (server != null && server.Count > 0)
                    return server;
            }
            var local = await (await Db).GetWorkDayRequestOrderByDate();
            // Reverses the stored order so the result matches the server's newest-first order.
            local.Reverse();
            return local;
        }

        public static async Task logWorkDay(WorkDayRequest workDay)
        {
            LocalDatabase db = await Db;
            // Stored before the push. If the push throws, the exception reaches the caller and the
            // record stays pending until pushChanges sends it.
            await db.InsertWorkDayLogAsync(workDay);
            if (await Online())
            {
                await Sync.saveWorkDayLog(AccessToken, workDay);
                await db.SetWorkDayAsSynced(workDay);
            }
        }

        public static async Task logInicioJornada(JornadaInicioDetalle detalle)
        {
            // A null detail is ignored, and nothing is stored for it.
            if (detalle == null)
                return;
            LocalDatabase db = await Db;
            // Order: store the detail, log work-day state 1 (which pushes itself when online),
            // then push the detail. Each push checks the connection again.
            await db.InsertaInicioJornada(detalle);
            // CurrentWorkDay is not changed here; LoadLogs sets it later from the server.
            await logWorkDay(new WorkDayRequest
            {
                IdConductor = detalle.IdConductor,
                FechaHora = detalle.FechaHora,
                DateCreated = DateTime.Now,
                Estado = 1,
                LAT = detalle.LAT,
                LON = detalle.LON,
                IsClean = detalle.VehiculoLimpio,
                IsFuelFull = detalle.VehiculoRepostado,
                FechaEstructura = detalle.FechaEstructura
            });
            if (await Online())
            {
                await Sync.saveJornadaInicio(AccessToken, detalle);
                await db.SetJornadaInicioAsAsync(detalle);
            }
        }

        public static async Task logFinJornada(JornadaFinDetalle detalle)
        {
            LocalDatabase db = await Db;
            // Same order as logInicioJornada, with work-day state 2 and no vehicle flags.
            await db.InsertaFinJornada(detalle);
            await logWorkDay(new WorkDayRequest
            {
                IdConductor = detalle.IdConductor,
                FechaHora = detalle.FechaHora,
                DateCreated = DateTime.Now,
                Estado = 2,
                LAT = detalle.LAT,
                LON = detalle.LON,
                FechaEstructura = detalle.FechaEstructura
            });
            if (await Online())
            {
                await Sync.saveJornadaFin(AccessToken, detalle);
                await db.SetJornadaFinAsAsync(detalle);
            }
        }

        public static async Task<JornadaFinDetalle> getJornadaFin(long idConductor)
        {
            var local = await (await Db).GetJornadaFin(idConductor);
            // The stored detail wins. The server is asked only when none is stored and a
            // connection exists; offline with nothing stored gives null.
            if (local != null || !await Online())
                return local;
            return (await Sync.getLastJornadaFinDetalle(AccessToken, idConductor))?.FirstOrDefault();
        }

        public static Task<bool> isWorkDayStarted(long idConductor)
        {
            // Rests on CurrentWorkDay alone. A day on a rest (3) or back from one (4) counts as
            // started; -1 and 2 do not.
            return Task.FromResult(CurrentWorkDay == 1 || CurrentWorkDay == 3 || CurrentWorkDay == 4);
        }

        public static Task<bool> isWorkDayFinished()
        {
            return Task.FromResult(CurrentWorkDay == 2);
        }

        public static Task<bool> CanStartDescanso()
        {
            // A rest starts only from state 1, not after an earlier rest ended (4). It also needs
            // the end-of-day settings to allow Descanso, or those settings not loaded yet.
            return Task.FromResult(CurrentWorkDay == 1 && (jornadaFinConf == null || jornadaFinConf.Descanso));
        }

        public static Task<bool> CanFinishDescanso()
        {
            return Task.FromResult(CurrentWorkDay == 3);
        }

        /// <summary>The day is open (not on a rest) and every service of it is done.</summary>
        public static async Task<bool> canFinishWorkDay()
        {
            // A day on a rest (3) cannot finish.
            if (CurrentWorkDay != 1 && CurrentWorkDay != 4)
                return false;
            // With no stored services All gives true, so an empty day can be finished.
            return (await GetAllServices()).All(s => s.IsServiceDone);
        }

        public static async Task<Pregunta[]> GetPreguntasInicioJornada()
        {
            // A null reply becomes an empty array, so callers can iterate without a check.
            return await Sync.GetPreguntasInicioJornada(AccessToken) ?? new Pregunta[0];
        }

        public static async Task<Pregunta[]> GetPreguntasFinJornada()
        {
            return await Sync.GetPreguntasFinJornada(AccessToken) ?? new Pregunta[0];
        }

        public static Task<bool> enviarPreguntasInicioJornada(Pregunta[] preguntas)
        {
            // Sent straight to the server, with no local copy, so offline the call's own failure
            // reaches the caller.
            return Sync.enviarPreguntasInicioJornada(AccessToken, preguntas);
        }

        public static Task<bool> enviarPreguntasFinJornada(Pregunta[] preguntas)
        {
            return Sync.enviarPreguntasFinJornada(AccessToken, preguntas);
        }

        public static Task<bool> IniciaEnGaraje()
        {
            return Sync.IniciaEnGaraje(AccessToken);
        }

        public static Task<bool> EstaEnRangoGaraje(string lat, string lon)
        {
            return Sync.EstaEnRangoGaraje(AccessToken, lat, lon);
        }

        public static Task<List<Vehiculo>> GetVehiculosJornada()
        {
            return Sync.GetVehiculosJornada(AccessToken);
        }

        #endregion

        #region HMD and BeldeLix

        public static async Task logRegistroHMD(RegistroHMD registro)
        {
            LocalDatabase db = await Db;
            // Stored first, then pushed and marked synced when online; otherwise pushChanges sends
            // it later.
            await db.InsertaRegistroHMD(registro);
            if (await Online())
            {
                await Sync.saveRegistroHMD(AccessToken, registro);
                await db.SetRegistroHMDAsSynced(registro);
            }
        }

        public static Task<bool> enviarBeldeLix(BeldeLixRequest request)
        {
            return Sync.enviarBeldeLix(AccessToken, request);
        }

        public static Task<Dictionary<string, string>> GetHMD(DateTime fechaEstructura)
        {
            // The date goes as two-digit day, two-digit month and four-digit year, joined by
            // hyphens.
            return Sync.roadMapServiceAPI.getHMD(AccessToken, fechaEstructura.ToString("dd-MM-yyyy"));
        }

        /// <summary>The HMD totals of the month of fecha, or null when there are none.</summary>
        public static async Task<Dictionary<string, string>> getHistoricoHMD(DateTime fecha)
        {
            try
            {
                return await Sync.roadMapServiceAPI.getHistoricoHMD(AccessToken, fecha.ToString("dd-MM-yyyy"));
            }
            catch (Exception)
            {
                // Any failure gives null, the same result as a month with no totals.
                return null;
            }
        }

        /// <summary>The suitcases of today's work day, from its HMD totals; 0 while it has none (404).</summary>
        public static async Task<long> GetMaletas()
        {
            var services = await GetAllServices();
            // The work day's date comes from the first stored service, or today when none are
            // stored.
            DateTime fecha = services.Count > 0 ? services[0].FechaEstructura : DateTime.Today;
            Dictionary<string, string> hmd;
            try { hmd = await GetHMD(fecha); }
            catch (ApiException ex) when (ex.StatusCode == System.Net.HttpStatusCode.NotFound) { return 0; }
            // A null dictionary or a missing TotalMaletas key gives 0. Otherwise the text goes
            // through ConvertObject with 0 as the default.
            return hmd != null && hmd.TryGetValue("TotalMaletas", out string maletas) ? Utils.General.ConvertObject(maletas, 0L) : 0;
        }

        #endregion

        #region Services and stoppages

        public static Task<List<Service>> GetAllServices()
        {
            // Opens the store, then queries it; Unwrap flattens the nested task so callers await
            // one task.
            return Db.ContinueWith(db => db.Result.GetServicesAsync()).Unwrap();
        }

        public static async Task<Service> GetService(long id)
        {
            // The first match, or null for an unknown id.
            return (await (await Db).GetService(id)).FirstOrDefault();
        }

        public static async Task<bool> isServiceStarted(long idServicio)
        {
            // An unknown service counts as neither started nor done.
            return (await GetService(idServicio))?.IsServiceStarted ?? false;
        }

        public static async Task<bool> isServiceDone(long idServicio)
        {
            return (await GetService(idServicio))?.IsServiceDone ?? false;
        }

        /// <summary>Logs a service event (1 started, 2 finished) and keeps the service's flags in step.</summary>
        public static async Task logService(Service service, long estado, string notas)
        {
            var log = new ServiceLog
            {
                IdCabecera = service.Id,
                IdConductor = GetConductor().IDconductor,
                FechaHora = DateTime.Now,
                DateCreated = DateTime.Now,
                Estado = estado,
                notas = notas ?? "",
                kms = service.kms
            };
            // Best effort: without a location, LAT and LON stay unset and the log is still saved.
            await SetLocation(l => { log.LAT = l.Latitude.ToString(); log.LON = l.Longitude.ToString(); });
            // Only states 1 and 2 change a flag. Any other state is logged with the flags as they
            // were.
            if (estado == 1) service.IsServiceStarted = true;
            if (estado == 2) service.IsServiceDone = true;

            LocalDatabase db = await Db;
            await db.InsertServiceLogAsync(log);
            // The service is stored with its new flags before the push, so the UI state holds
            // offline too.
            await db.UpdateServiceAsync(service);
            if (await Online())
            {
                if (EsProveedor)
                    await Sync.saveServiceLogProveedor(AccessToken, log);
                else
                    await Sync.saveServiceLog(AccessToken, log);
                await db.setServiceLogAsSynced(log);
            }
        }

        public static async Task<List<Stoppage>> GetAllStoppages(long idServicio)
        {
            return await (await Db).GetstopaggesAsync(idServicio);
        }

        public static async Task<int> updateStopagge(Stoppage stoppage)
        {
            return await (await Db).UpdateStoppageAsync(stoppage);
        }

        public static async Task<StoppageLog> getStoppageLog(long idParada)
        {
            return await (await Db).GetStoppageLog(idParada);
        }

        public static async Task<bool> isStoppageDone(long idParada)
        {
            // A stop counts as done once any log is stored for it, whatever IsStopaggeDone says.
            return await getStoppageLog(idParada) != null;
        }

        public static async Task logStoppage(StoppageLog log)
        {
            LocalDatabase db = await Db;
            await db.InsertStoppageLogAsync(log);
            await PushStoppageLog(db, log);
        }

        /// <summary>Changes the notes and counts of a finished stop's log and sends it again.</summary>
        public static async Task updateStoppageLog(Stoppage stoppage, string notas, long adultos, long ninos, long bebes, long bicis,
            long golf, long sillasRuedas, long sillasBebes, long sillasNinos, long elevadores)
        {
            LocalDatabase db = await Db;
            StoppageLog log = await db.GetStoppageLog(stoppage.Id);
            // Without a stored log for the stop, nothing is changed or sent.
            if (log == null)
                return;
            log.Notas = notas ?? "";
            log.Ad = adultos;
            log.Ni = ninos;
            log.Bb = bebes;
            log.Bici = bicis;
            log.Golf = golf;
            log.SillaRuedas = sillasRuedas;
            log.SillaBebes = sillasBebes;
            log.SillaNinos = sillasNinos;
            log.Elevador = elevadores;
            await updateStoppageLog(log);
        }

        public static async Task updateStoppageLog(StoppageLog log)
        {
            LocalDatabase db = await Db;
            // The new creation time is later than the last sync, so the log counts as pending
            // again until PushStoppageLog marks it synced.
            log.DateCreated = DateTime.Now;
            await db.UpdateStoppageLogAsync(log);
            await PushStoppageLog(db, log);
        }

        static async Task PushStoppageLog(LocalDatabase db, StoppageLog log)
        {
            // Offline the log stays pending. pushChanges later calls this again for each unsynced
            // stop log.
            if (!await Online())
                return;
            var request = new StoppageLogRequest(log);
            if (EsProveedor)
                await Sync.saveStoppageLogProveedor(AccessToken, request);
            else
                await Sync.saveStoppageLog(AccessToken, request);
            await db.setStoppageLogAsSynced(log);
        }

        public static Task<string> GetEstadoShuttle(long idServicio)
        {
            return Sync.GetEstadoShuttle(AccessToken, idServicio);
        }

        public static Task<bool> IsDespedido(long idServicio)
        {
            return Sync.getIsDespedido(AccessToken, idServicio);
        }

        public static Task<string> SetDespedido(long idServicio)
        {
            return Sync.SetDespedido(AccessToken, idServicio);
        }

        public static Task<bool> NotificaConfirmacionCliente(long idServicio)
        {
            return Sync.NotificaConfirmacionCliente(AccessToken, idServicio);
        }

        /// <summary>Downloads the service's delivery note (tipo 1) or attachments (tipo 2) to a file and gives its path.</summary>
        public static async Task<string> LoadAndDisplayPDF(string clave, int tipo, LoadingPopup loading)
        {
            loading?.ChangeMessage("Descargando documento...");
            // Tipo 1 fetches the report; any other value fetches the attachments. The fixed file
            // name means each download overwrites the last, and a null reply writes an empty file.
            byte[] pdf = tipo == 1 ? await Sync.getReport(AccessToken, clave) : await Sync.getAdjuntos(AccessToken, clave);
            string path = Path.Combine(Path.GetTempPath(), "report.pdf");
            File.WriteAllBytes(path, pdf ?? new byte[0]);
            return path;
        }

        /// <summary>Downloads the control sheet of the work day diaJornada to a file and gives its path.</summary>
        public static async Task<string> GetHojaControl(DateTime diaJornada)
        {
            byte[] pdf = await Sync.getHojaControl(AccessToken, diaJornada);
            string path = Path.Combine(Path.GetTempPath(), "hojaControl.pdf");
            // The fixed name means each call overwrites the previous control sheet.
            File.WriteAllBytes(path, pdf ?? new byte[0]);
            return path;
        }

        /// <summary>True while a stop is open over the service detail, as a modal page.</summary>
        public static bool IsAnyPopUpStoppageActive()
        {
            // With no application or main page the left side is null, and null > 0 is false.
            return Application.Current?.MainPage?.Navigation.ModalStack.Count > 0;
        }

        #endregion

        #region Desgloses, registers and counts

        public static async Task<List<Desglose>> GetDesgloses(long idServicio)
        {
            LocalDatabase db = await Db;
            var desgloses = await db.GetDesglosesByIdAlbaran(idServicio);
            // The server is asked only when nothing is stored and a connection exists. Its list is
            // stored, so the next call reads locally.
            if (desgloses.Count == 0 && await Online())
            {
                desgloses = await Sync.GetDesgloses(AccessToken, idServicio) ?? new List<Desglose>();
                await db.InsertarDesgloses(desgloses);
            }
            return desgloses;
        }

        public static Task<List<Desglose>> GetDesglosesPerServicio(long idServicio)
        {
            // Same result as GetDesgloses; it goes through the same local-then-server path.
            return GetDesgloses(idServicio);
        }

        public static async Task<List<Desglose>> GetDesglosesByParada(string codigoPunto, long idCabecera)
        {
            return await (await Db).GetDesglosesByCodigoPunto(codigoPunto, idCabecera);
        }

        public static async Task<List<RegistroDesglose>> GetRegistrosByParada(string codigoPunto, long idCabecera)
        {
            return await (await Db).GetRegistrosDesgloseByCodigoPunto(codigoPunto, idCabecera);
        }

        public static async Task<RegistroDesglose> GetRegistroByDesglose(long idDesglose)
        {
            return (await (await Db).GetRegistroByDesgloseId(idDesglose)).FirstOrDefault();
        }

        public static async Task registrarDesglose(RegistroDesglose registro)
        {
            // Stored only. pushChanges uploads it later through GetRegistrosNotSynced.
            await (await Db).InsertaRegistroDesglose(registro);
        }

        public static async Task actualizarDesglose(RegistroDesglose registro)
        {
            // Updated only locally, and pushed later with the other unsynced registers.
            await (await Db).ActualizaPaxesDesglose(registro);
        }

        /// <summary>
        /// No connection check here. Each register is marked synced right after its own upload, so
        /// a failure midway leaves the rest pending.
        /// </summary>
        public static async Task pushRegistroDesglose(List<RegistroDesglose> registros)
        {
            LocalDatabase db = await Db;
            foreach (var registro in registros)
            {
                await Sync.RegistrarDesglose(AccessToken, registro);
                await db.SetRegistroAsSynced(registro);
            }
        }

        public static async Task pushRegistroDesgloseProveedor(List<RegistroDesglose> registros)
        {
            LocalDatabase db = await Db;
            foreach (var registro in registros)
            {
                await Sync.RegistrarDesgloseProveedor(AccessToken, registro);
                await db.SetRegistroAsSynced(registro);
            }
        }

        public static async Task<ConteoEntrada> GetConteoEntrada(long idDesglose)
        {
            return await (await Db).GetConteo(idDesglose);
        }

        public static async Task<List<ConteoEntrada>> GetConteos(long idServicio)
        {
            return await (await Db).GetConteosAlbaran(idServicio);
        }

        public static async Task InsertaConteo(ConteoEntrada conteo)
        {
            LocalDatabase db = await Db;
            await db.InsertaConteo(conteo);
            // Insert and update share PushConteo, which marks the count synced by its desglose id.
            await PushConteo(db, conteo);
        }

        public static async Task UpdateConteo(ConteoEntrada conteo)
        {
            LocalDatabase db = await Db;
            await db.UpdateConteo(conteo);
            await PushConteo(db, conteo);
        }

        static async Task PushConteo(LocalDatabase db, ConteoEntrada conteo)
        {
            // Offline the count stays pending for pushChanges.
            if (!await Online())
                return;
            await Sync.setConteo(AccessToken, conteo);
            await db.SetConteoAsSync(conteo.IdDesglose);
        }

        #endregion

        #region Parking

        public static async Task InsertaPlazaParking(PlazaParkingRequest plaza)
        {
            LocalDatabase db = await Db;
            // Removing the stored place for the same Parte first keeps one place per Parte.
            await db.RemovePlazaParking(plaza.Parte);
            await db.InsertaPlazaParking(plaza);
            if (await Online())
            {
                await Sync.setPlazaParking(AccessToken, plaza);
                await db.SetPlazaParkingAsSync(plaza.Parte);
            }
        }

        public static async Task<PlazaParkingRequest> GetPlazaParking(string parte)
        {
            LocalDatabase db = await Db;
            var plaza = await db.GetPlazaParking(parte);
            // Stored first. Only when none is stored and a connection exists is the server asked,
            // and its first place is cached.
            if (plaza == null && await Online())
            {
                plaza = (await Sync.getPlazaParking(AccessToken, parte))?.FirstOrDefault();
                if (plaza != null)
                    await db.InsertaPlazaParking(plaza);
            }
            return plaza;
        }

        public static async Task RemovePlazaParking(string parte)
        {
            // Removes only the local copy; nothing is sent to the server.
            await (await Db).RemovePlazaParking(parte);
        }

        #endregion

        #region Breakdowns

        public static Task<List<TipoAveria>> GetTiposAveria()
        {
            // Straight server call with no local copy.
            return Sync.GetTiposAveria(AccessToken);
        }

        public static Task<string> PushNuevaAveria(NuevaAveriaRequest request)
        {
            return Sync.PushNuevaAveria(AccessToken, request);
        }

        public static Task<List<Averias>> GetAveriasByVehiculo(long idVehiculo)
        {
            return Sync.GetAveriasByVehiculo(AccessToken, idVehiculo);
        }

        #endregion

        #region Sync

        /// <summary>
        /// Sends what is pending and, with borrar, replaces today's services, stops and desgloses
        /// with the server's; with logs, takes the server's logs of today into the local store and
        /// the service, stop and work-day state.
        /// </summary>
        public static Task pushChangesAndReloadDb2(bool borrar = false, bool logs = true, bool refreshIcon = false, bool servicesOnly = false)
        {
            // servicesOnly turns off the log download whatever logs says.
            return Reload(borrar, logs && !servicesOnly, () => Sync.getServices(AccessToken));
        }

        public static Task pushChangesAndReloadDbProveedor(bool borrar = false, bool logs = false)
        {
            // Provider services; logs are off unless asked for.
            return Reload(borrar, logs, () => Sync.GetServicesProveedor(AccessToken));
        }

        public static Task pushChangesAndGetLastDayData()
        {
            DateTime ayer = DateTime.Today.AddDays(-1);
            // Yesterday's services replace the local ones and its logs are loaded. Because dia is
            // not today, CurrentWorkDay is left as it is.
            return Reload(true, true, () => Sync.getServicesByDate(AccessToken, ayer.Day, ayer.Month, ayer.Year), ayer);
        }

        public static Task pushChangesAndGetNextDayData()
        {
            // Tomorrow's services replace the local ones, and no logs are loaded.
            return Reload(true, false, () => Sync.getTomorrowServices(AccessToken));
        }

        /// <summary>Only one reload runs at a time; the next waits for it.</summary>
        static readonly System.Threading.SemaphoreSlim reloading = new System.Threading.SemaphoreSlim(1, 1);

        static async Task Reload(bool borrar, bool logs, Func<Task<List<Service>>> servicios, DateTime? dia = null)
        {
            // Offline it returns before taking the semaphore, so nothing is pushed or downloaded.
            if (!await Online())
                return;
            await reloading.WaitAsync();
            isBdLoaded = false;
            try
            {
                LocalDatabase db = await Db;
                // Pending local records go up before anything is replaced, so clearing tables
                // below cannot drop unsent work.
                await pushChanges(db);
                // borrar replaces the local services, stops and desgloses; so does a served list
                // that lacks a stored service (another driver or day). Otherwise only the services
                // not yet stored are added, and those stored keep their local state.
                var services = await servicios() ?? new List<Service>();
                var stored = (await db.GetServicesAsync()).Select(s => s.Id).ToList();
                // Stored ids 10 and 11 with served 11 and 12: 10 is missing, so everything is
                // cleared and 11 and 12 come in fresh. Stored 11 alone with served 11 and 12: only
                // 12 is added.
                if (borrar || stored.Any(id => !services.Any(s => s.Id == id)))
                {
                    await db.removeAllServicesAsync();
                    await db.removeAllStoppagesAsync();
                    await db.RemoveAllDesglosesAsync();
                }
                else
                    services = services.Where(s => !stored.Contains(s.Id)).ToList();
                await db.InsertAllServicesAsync(services);
                foreach (var service in services)
                {
                    // Stops and desglose lists are downloaded only for the services inserted now.
                    // Null lists count as empty.
                    await db.InsertAllStoppagesAsync(await Sync.getStoppages(AccessToken, service.Id) ?? new List<Stoppage>());
                    await db.InsertarDesgloses(await Sync.GetDesgloses(AccessToken, service.Id) ?? new List<Desglose>());
                }
                if (logs)
                    await LoadLogs(db, dia ?? DateTime.Today);
                LAST_CONNECTION = DateTime.Now.ToString();
            }
            finally
            {
                // Runs even when a step throws, so the flag and the semaphore are restored; the
                // exception still reaches the caller.
                isBdLoaded = true;
                reloading.Release();
            }
        }

        static async Task LoadLogs(LocalDatabase db, DateTime dia)
        {
            long id = GetConductor().IDconductor;
            List<ServiceLog> serviceLogs = EsProveedor ? await Sync.GetServiceLogsProveedor(AccessToken)
                : await Sync.getServiceLogs(AccessToken, id, dia.Day, dia.Month, dia.Year);
            List<StoppageLog> stoppageLogs = EsProveedor ? await Sync.getStoppageLogsProveedor(AccessToken)
                : await Sync.getStoppageLogs(AccessToken, id, dia.Day, dia.Month, dia.Year);

            foreach (var service in await db.GetServicesAsync())
            {
                // Server logs decide the flags: any state 1 or 2 log means started, a state 2 log
                // means done. A service with no logs is reset to neither.
                var estados = (serviceLogs ?? new List<ServiceLog>()).Where(l => l.IdCabecera == service.Id).Select(l => l.Estado).ToList();
                service.IsServiceStarted = estados.Contains(1) || estados.Contains(2);
                service.IsServiceDone = estados.Contains(2);
                await db.UpdateServiceAsync(service);
            }

            // Every stored stop log is dropped and replaced by the server's. pushChanges already
            // sent the local ones in Reload.
            await db.removeAllStoppageLogsAsync();
            foreach (var log in stoppageLogs ?? new List<StoppageLog>())
            {
                // Marking the sync time now makes the downloaded logs count as synced, so
                // pushChanges does not send them back.
                log.LastSync = DateTime.Now;
                await db.InsertStoppageLogAsync(log);
            }
            foreach (var stoppage in await db.GetAllStopagges())
            {
                // A stop is done exactly when the server has a log for it.
                stoppage.IsStopaggeDone = (stoppageLogs ?? new List<StoppageLog>()).Any(l => l.IdParada == stoppage.Id);
                await db.UpdateStoppageAsync(stoppage);
            }

            if (!EsProveedor && dia == DateTime.Today)
            {
                var last = await Sync.getLastWorkDayRequest(AccessToken, id);
                // The latest server log sets the state only if it is from today; an older or
                // missing log gives -1.
                CurrentWorkDay = last != null && last.Count > 0 && last[0].FechaHora.Date == dia ? last[0].Estado : -1;
            }
        }

        /// <summary>Sends every record that is stored but not yet on the server.</summary>
        static async Task pushChanges(LocalDatabase db)
        {
            // Sends in this order, marking each record synced right after its upload. A throw
            // stops the rest, leaves them pending and ends Reload before the download.
            foreach (var workDay in await db.GetWorkDaysLogNotSyncedAsync())
            {
                await Sync.saveWorkDayLog(AccessToken, workDay);
                await db.SetWorkDayAsSynced(workDay);
            }
            foreach (var inicio in await db.GetJornadaInicioNotSynced())
            {
                await Sync.saveJornadaInicio(AccessToken, inicio);
                await db.SetJornadaInicioAsAsync(inicio);
            }
            foreach (var fin in await db.GetJornadaFinNotSynced())
            {
                await Sync.saveJornadaFin(AccessToken, fin);
                await db.SetJornadaFinAsAsync(fin);
            }
            foreach (var log in await db.GetServicesLogNotSyncedAsync())
            {
                if (EsProveedor)
                    await Sync.saveServiceLogProveedor(AccessToken, log);
                else
                    await Sync.saveServiceLog(AccessToken, log);
                await db.setServiceLogAsSynced(log);
            }
            foreach (var log in await db.GetStopaggesLogNotSyncedAsync())
                await PushStoppageLog(db, log);
            foreach (var stoppage in await db.GetStoppagesNotSyncedAsync())
            {
                await Sync.updateStoppageOrden(AccessToken, stoppage.Id, (int)stoppage.Orden);
                // Here sync true marks a locally changed order; clearing it after the upload stops
                // it being sent again.
                stoppage.sync = false;
                await db.UpdateStoppageAsync(stoppage);
            }
            var registros = await db.GetRegistrosNotSynced();
            if (EsProveedor)
                await pushRegistroDesgloseProveedor(registros);
            else
                await pushRegistroDesglose(registros);
            foreach (var conteo in await db.GetConteoNotSynced())
                await PushConteo(db, conteo);
            foreach (var plaza in await db.GetPlazaParkingNotSynced())
            {
                await Sync.setPlazaParking(AccessToken, plaza);
                await db.SetPlazaParkingAsSync(plaza.Parte);
            }
            foreach (var registro in await db.GetRegistrosHMDNotSynced())
            {
                await Sync.saveRegistroHMD(AccessToken, registro);
                await db.SetRegistroHMDAsSynced(registro);
            }
            foreach (var error in await db.GetErroresNotSynced())
            {
                // Errors go last, so the records above go up first.
                await Sync.enviarError(AccessToken, error);
                await db.SetErrorAsSync(error);
            }
        }

        #endregion

        static async Task SetLocation(Action<Xamarin.Essentials.Location> set)
        {
            try
            {
                // set runs only with an available, non-null location. Any exception is swallowed,
                // so a service log is still saved without coordinates.
                if (GeolocationService.IsLocationAvailable())
                {
                    var location = await GeolocationService.GetCurrentLocation();
                    if (location != null)
                        set(location);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
