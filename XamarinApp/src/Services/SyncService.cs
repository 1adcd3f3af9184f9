/*
 * Acts as a single facade over the client classes for login, road map, logs, reports, errors and
 * providers, all created together in the constructor. Most methods pass the access token and
 * arguments straight to one client and return its task. A few do extra work on the way. They
 * deserialize the road-map JSON strings into List<Service>, fill in today's date for log queries
 * and build the date text for the control sheet. They also wrap a refresh token in a request
 * object and turn failures into an empty list or zero. Methods ending in Proveedor route the same
 * kind of log or breakdown call to ProveedorService instead of LogServiceAPI.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Models.Logs.WorkDay;
using XamarinApp.Models.Requests;

namespace XamarinApp.Services
{
    /// <summary>
    /// Holds no state beyond the client instances, so separate SyncService objects each open their
    /// own HTTP clients.
    /// </summary>
    public class SyncService
    {                
        /// <summary>
        /// Public and assigned only in the constructor; replacing one from outside changes which
        /// client every later call in this instance uses.
        /// </summary>
        public LoginServiceAPI loginServiceAPI;
        public RoadMapServiceAPI roadMapServiceAPI;
        public LogServiceAPI logServiceAPI;
        public ReportService reportService;
        public ErroresService erroresService;
        public ProveedorService proveedorService;

        /// <summary>
        /// All six clients are built eagerly. RoadMapServiceAPI reads the connectivity address and
        /// timeout at this point, so those values are fixed for the lifetime of this object.
        /// </summary>
        public SyncService()
        {
            roadMapServiceAPI = new RoadMapServiceAPI();
            logServiceAPI = new LogServiceAPI();
            reportService = new ReportService();
            erroresService = new ErroresService();
            loginServiceAPI = new LoginServiceAPI();
            proveedorService = new ProveedorService();
        }

        public async Task<string> getPrueba()
        {
            string response = await loginServiceAPI.probar();
            return response;
        }

        /// <summary>
        /// The token is forwarded as given, and the username travels with it for the version check.
        /// </summary>
        public async Task<bool> CheckVersion(string accessToken, string usuario)
        {
            bool response = await loginServiceAPI.CheckVersion(accessToken,usuario);
            return response;
        }

        /// <summary>
        /// Returns the raw PDF bytes as produced by ReportService; the same applies to getAdjuntos
        /// and getHojaControl.
        /// </summary>
        public async Task<byte[]> getReport(string accessToken, string Parte)
        {
            var pdfFile = await reportService.getReportParte(accessToken, Parte);
            return pdfFile;
        }

        public async Task<byte[]> getAdjuntos(string accesToken, string Parte)
        {               
            var pdfFile = await reportService.getAdjuntosParte(accesToken, Parte);
            return pdfFile;
        }

        public async Task<byte[]> getHojaControl(string accesToken, DateTime diaJornada)
        {
            // Builds the date without zero padding, so day 5 of month 3 gives "5-3-" plus the
            // year. This differs from the padded "dd-MM-yyyy" form used by RoadMapServiceAPI for
            // workday dates.
            string time = diaJornada.Day.ToString() + "-" + diaJornada.Month.ToString() + "-" + diaJornada.Year.ToString();
            var pdfFile = await reportService.getHojaControl(accesToken, time);
            return pdfFile;
        }

        /// <summary>
        /// The bearer prefix for every roadMapServiceAPI call is added inside RoadMapServiceAPI, so
        /// the token here is the bare value.
        /// </summary>
        public async Task<List<Garaje>> GetGarajeByIdServicio(string accesToken, long IdServicio)
        {
            var json = await roadMapServiceAPI.getGarajeByIdServicio(accesToken, IdServicio);
            return json;
        }

        public async Task<bool> EstaEnRangoGaraje(string accesToken, string LAT, string LON)
        {
            bool isRange = await roadMapServiceAPI.EstaEnRangoGaraje(accesToken, LAT, LON);
            return isRange;
        }

        public async Task<List<JornadaFinConf>> getJornadaFinConf(string accesToken)
        {
            var json = await logServiceAPI.getJornadaFinConf(accesToken);
            return json;
        }

        public async Task<List<JornadaInicioConf>> getJornadaInicioConf(string accesToken)
        {
            var json = await logServiceAPI.getJornadaInicioConf(accesToken);
            return json;
        }

        public async Task<List<JornadaInicioDetalle>> getLastJornadaInicioDetalle(string accesToken, long idConcutor)
        {
            var json = await logServiceAPI.getLastJornadaInicioDetalle(accesToken,idConcutor);
            return json;
        }

        public async Task<List<JornadaFinDetalle>> getLastJornadaFinDetalle(string accesToken, long idConductor)
        {
            var json = await logServiceAPI.getLastJornadaFinDetalle(accesToken,idConductor);
            return json;
        }

        public async Task<string> saveJornadaFin(string accesToken, JornadaFinDetalle jornadaFinDetalle)
        {
            var json = await logServiceAPI.logJornadaFinDetalle(accesToken, jornadaFinDetalle);
            return json;
        }

        public async Task<string> saveJornadaInicio(string accesToken, JornadaInicioDetalle jornadaInicio)
        {
            var json = await logServiceAPI.logJornadaInicioDetalle(accesToken, jornadaInicio);
            return json;
        }

        /// <summary>
        /// Returns the log client's task directly, so any request failure surfaces to the awaiting
        /// caller; the same holds for the other pass-through methods.
        /// </summary>
        public Task<List<WorkDayRequest>> getBeforeDayRequest(string accesToken, long idConductor)
        {
            return logServiceAPI.getBeforeWorkDayLog(accesToken, idConductor);            
        }

        public Task<List<WorkDayRequest>> getLastWorkDayRequest(string accesToken, long idConductor)
        {
            return logServiceAPI.getLastWorkDayLog(accesToken, idConductor);
        }

        /// <summary>
        /// estado is passed through unchanged as a numeric filter on the workday log state.
        /// </summary>
        public Task<List<WorkDayRequest>> getWorkDayRequest(string accesToken, long idConductor, long estado)
        {
            return logServiceAPI.getWorkDayLogs(accesToken, idConductor, estado);
        }

        public async Task<List<WorkDayRequest>> getLastStartedWorkDayRequest(string accesToken, long idConductor)
        {
            try
            {
                return await logServiceAPI.getLastStartedWorkDayLog(accesToken, idConductor); 
            }
            catch (Exception)
            {
                return null;
            }
        }


        public Task<List<ConfiguracionGeneral>> getConfiguracionGeneral(string accesToken)
        {
            return logServiceAPI.getConfiguracionGeneral(accesToken);
        }

        public Task<List<SupportData>> getSupportData(string accesToken)
        {
            return logServiceAPI.getSupportData(accesToken);
        }


        public Task<LoginResponse> authenticate(LoginRequest loginRequest)
        {
            return loginServiceAPI.authenticate(loginRequest);
        }

        public Task<LoginResponse> authenticateProveedor(LoginRequest loginRequest)
        {
            return loginServiceAPI.authenticateProveedor(loginRequest);
        }

        public async Task<string> saveWorkDayLog(string accessToken, WorkDayRequest workDayRequest)
        {
            var json = await logServiceAPI.logWorkDay(accessToken, workDayRequest);
            return json;
        }

        /// <summary>
        /// The refresh token is wrapped in a RefreshTokenRequest body rather than sent as a header;
        /// the task yields the new access token text.
        /// </summary>
        public Task<string> refreshAccessToken(string refreshToken)
        {
            RefreshTokenRequest request = new RefreshTokenRequest();
            request.Token = refreshToken;
            return loginServiceAPI.refreshAccessToken(request);
        }

        /// <summary>
        /// Any failure in the request or in the JSON parsing propagates to the caller. A body of
        /// JSON null yields null rather than an empty list.
        /// </summary>
        public async Task<List<Service>> getServices(string accessToken)
        {
            string response = await roadMapServiceAPI.GetAllServices(accessToken);
            return JsonConvert.DeserializeObject<List<Service>>(response);            
        }

        /// <summary>
        /// The try covers both the awaited request and the deserialization, so a timeout, an HTTP
        /// error or malformed JSON all come back as an empty list. Callers cannot tell "no services
        /// tomorrow" from "request failed".
        /// </summary>
        public async Task<List<Service>> getTomorrowServices(string accesToken)
        {
            try
            {
                string response = await roadMapServiceAPI.GetTomrrowServices(accesToken);
                return JsonConvert.DeserializeObject<List<Service>>(response);
            }
            catch (Exception)
            {
                return new List<Service>();
            }
        }

        /// <summary>
        /// Arguments are forwarded in day, month, year order, matching
        /// RoadMapServiceAPI.GetServicesByDate. Unlike getTomorrowServices, errors are not caught.
        /// </summary>
        public async Task<List<Service>> getServicesByDate(string accesToken,int day, int month, int year)
        {
            string response = await roadMapServiceAPI.GetServicesByDate(accesToken, day, month, year);
            return JsonConvert.DeserializeObject<List<Service>>(response);
        }

        public Task<string> saveServiceLog(string accessToken, ServiceLog serviceLog)
        {
            return logServiceAPI.logService(accessToken, serviceLog);
        }

        /// <summary>
        /// Same ServiceLog payload as saveServiceLog, but posted through ProveedorService, for
        /// sessions logged in with authenticateProveedor.
        /// </summary>
        public Task<string> saveServiceLogProveedor(string accessToken, ServiceLog serviceLog)
        {
            return proveedorService.LogServiceProveedor(accessToken, serviceLog);
        }

        public Task<string> saveRegistroHMD(string accessToken, RegistroHMD registroHMD)
        {
            return logServiceAPI.registroHMD(accessToken, registroHMD);
        }

        public Task<string> assignServiceBooking(string accesToken, long serviceId)
        {
            return logServiceAPI.assignServiceBooking(accesToken, serviceId);
        }

        /// <summary>
        /// Uses the device's local clock, so near midnight the queried day follows the phone's time
        /// zone and date setting, not the server's.
        /// </summary>
        public Task<List<ServiceLog>> getServiceLogs(string accessToken, long idConductor)
        {
            DateTime now = DateTime.Now;
            return logServiceAPI.getServiceLogs(accessToken, idConductor, now.Year, now.Month, now.Day);
        }

        /// <summary>
        /// Takes day, month, year but LogServiceAPI expects year, month, day, so the arguments are
        /// reordered here. The overload above passes the same order from DateTime.Now.
        /// </summary>
        public Task<List<ServiceLog>> getServiceLogs(string accessToken, long idConductor, int day, int month, int year)
        {
            return logServiceAPI.getServiceLogs(accessToken, idConductor, year, month, day);
        }

        public Task<List<Desglose>> GetDesgloses(string accesToken, long idAlbaranCabecera)
        {
            return roadMapServiceAPI.GetShuttles(accesToken, idAlbaranCabecera);
        }

        public Task<List<RegistroDesglose>> GetRegistros(string accesToken, long idCabecera)
        {
            return logServiceAPI.getRegistros(accesToken, idCabecera);
        }
        
        public Task<string> RegistrarDesglose(string accesToken, RegistroDesglose registro)
        {
            return logServiceAPI.registraDesglose(accesToken, registro);
        }

        public Task<List<Stoppage>> getStoppages(string accessToken, long idService)
        {
            return roadMapServiceAPI.GetAllStopagges(accessToken, idService);
        }

        /// <summary>
        /// Same local-date rule as getServiceLogs(string, long): the year, month and day come from
        /// DateTime.Now.
        /// </summary>
        public Task<List<StoppageLog>> getStoppageLogs(string accessToken, long idConductor)
        {
            DateTime now = DateTime.Now;
            return logServiceAPI.getStoppageLogs(accessToken, idConductor, now.Year, now.Month, now.Day);
        }

        /// <summary>
        /// Reorders day, month, year to the year, month, day order of
        /// LogServiceAPI.getStoppageLogs.
        /// </summary>
        public Task<List<StoppageLog>> getStoppageLogs(string accessToken, long idConductor, int day, int month, int year)
        {
            return logServiceAPI.getStoppageLogs(accessToken, idConductor, year, month, day);
        }

        public Task<string> saveStoppageLog(string accessToken, StoppageLogRequest stoppageLog)
        {
            return logServiceAPI.logStoppage(accessToken, stoppageLog);
        }

        public Task<string> saveStoppageLogProveedor(string accessToken, StoppageLogRequest stoppageLog)
        {
            return proveedorService.LogStoppageProveedor(accessToken, stoppageLog);
        }

        /// <summary>
        /// Changes the stop order on the server through the road-map client; the reply string is
        /// returned unparsed.
        /// </summary>
        public Task<string> updateStoppageOrden(string accesToken,long stoppageId, int newOrden)
        {
            return roadMapServiceAPI.UpdateOrdenStoppage(accesToken, stoppageId, newOrden);
        }

        /// <summary>
        /// The breakdown members are internal, so they are reachable only from this assembly and go
        /// through roadMapServiceAPI.
        /// </summary>
        internal Task<List<Vehiculo>> GetVehiculosJornada(string accesToken)
        {
            return roadMapServiceAPI.GetVehiculosJornada(accesToken);
        }

        internal Task<List<TipoAveria>> GetTiposAveria(string accesToken)
        {
            return roadMapServiceAPI.GetTiposAveria(accesToken);
        }

        internal Task<string> PushNuevaAveria(string accesToken, NuevaAveriaRequest NuevaAveria)
        {
            return roadMapServiceAPI.PushNuevaAveria(accesToken, NuevaAveria);
        }

        internal Task<List<Averias>> GetAveriasByVehiculo(string accesToken, long IdVehiculo)
        {
            return roadMapServiceAPI.GetAveriasByVehiculo(accesToken, IdVehiculo);
        }

        internal Task<bool> NotificaConfirmacionCliente(string accesToken, long IdAlbaran)
        {
            return roadMapServiceAPI.NotificaConfirmacionCliente(accesToken, IdAlbaran);
        }

        public Task<string> setPlazaParking(string accesToken, PlazaParkingRequest plazaParking)
        {
            return logServiceAPI.setPlazaParking(accesToken, plazaParking);
        }

        public Task<List<PlazaParkingRequest>> getPlazaParking(string accesToken, string parte)
        {
            return logServiceAPI.getPlazaParking(accesToken, parte);
        }

        /// <summary>
        /// Stores a count entry through the log client; getConteos reads the entries back per
        /// IdAlbaranCabecera.
        /// </summary>
        public Task<string> setConteo(string accesToken, ConteoEntrada conteo)
        {
            return logServiceAPI.setConteoEntrada(accesToken, conteo);
        }

        public Task<List<ConteoEntrada>> getConteos(string accesToken, long IdAlbaranCabecera)
        {
            return logServiceAPI.getConteos(accesToken, IdAlbaranCabecera);
        }

        public Task<string> enviarError(string accesToken, ErrorRequest error)
        {
            return erroresService.subirError(accesToken, error);
        }

        public Task<Pregunta[]> GetPreguntasFinJornada(string accesToken)
        {
            return logServiceAPI.getPreguntasFinJornada(accesToken);
        }

        public Task<bool> enviarPreguntasFinJornada(string accessToken, Pregunta[] request)
        {
            return logServiceAPI.enviarPreguntasFinJornada(accessToken, request);
        }

        public Task<Pregunta[]> GetPreguntasInicioJornada(string accessToken)
        {
            return logServiceAPI.getPreguntasInicioJornada(accessToken);
        }

        public Task<bool> enviarPreguntasInicioJornada(string accessToken, Pregunta[] request)
        {
            return logServiceAPI.enviarPreguntasInicioJornada(accessToken, request);
        }

        public Task<bool> enviarBeldeLix(string accessToken, BeldeLixRequest request)
        {
            return logServiceAPI.enviarBeldeLix(accessToken, request);
        }

        /// <summary>
        /// Awaited inside the try, so any exception from the login client, including a timeout, is
        /// caught. In that case 0 is returned as the refresh interval, and callers must treat 0 as
        /// "no value".
        /// </summary>
        public  async Task<int> getRefreshTime(string accessToken)
        {
            try
            {
                return await loginServiceAPI.getRefreshTime(accessToken); 
            }
            catch(Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Asks the road-map client whether the job identified by IdAlbaran has been marked with
        /// setDespedido; SetDespedido below performs that marking.
        /// </summary>
        public Task<bool> getIsDespedido(string accessToken, long IdAlbaran)
        {
            return roadMapServiceAPI.IsDespedido(accessToken, IdAlbaran);
        }

        public async Task<string> SetDespedido(string accessToken, long idAlbaran)
        {
            var response = await roadMapServiceAPI.setDespedido(accessToken, idAlbaran);
            return response;
           
        }

        internal async Task<string> ActualizarAvisoConductores(string accessToken, List<Service> services, string estado, double latitude, double longitude)
        {
            var response = await roadMapServiceAPI.ActualizarAvisoConductores(accessToken, services, estado,latitude,longitude);
            return response;
        }

        internal async Task<string> GetEstadoShuttle(string accessToken, long id)
        {
            var response = await roadMapServiceAPI.GetEstadoShuttle(accessToken, id);
            return response;
        }

        internal async Task<bool> IniciaEnGaraje(string accessToken)
        {
            var response = await roadMapServiceAPI.IniciaEnGaraje(accessToken);
            return response;
        }

        
        /// <summary>
        /// Provider sessions load their services through ProveedorService, which already returns a
        /// typed list, so no JSON parsing is done here, unlike getServices.
        /// </summary>
        internal async Task<List<Service>> GetServicesProveedor(string accessToken)
        {
            var response = await proveedorService.GetServicesProveedor(accessToken);
            return response;
        }

        internal async Task<List<ServiceLog>> GetServiceLogsProveedor(string accessToken)
        {
            var response = await proveedorService.GetServiceLogsProveedor(accessToken);
            return response;
        }

        public Task<List<StoppageLog>> getStoppageLogsProveedor(string accessToken)
        {
            return proveedorService.GetStoppageLogsProveedor(accessToken);
        }


        /// <summary>
        /// Provider counterpart of GetRegistros; RegistrarDesgloseProveedor below is the matching
        /// write path.
        /// </summary>
        public Task<List<RegistroDesglose>> GetRegistrosProveedor(string accesToken, long idAlbaranCabecera)
        {
            return proveedorService.GetRegistrosProveedor(accesToken, idAlbaranCabecera);
        }

        public Task<string> RegistrarDesgloseProveedor(string accesToken, RegistroDesglose registro)
        {
            return proveedorService.RegistraDesgloseProveedor(accesToken, registro);
        }
    }
}
