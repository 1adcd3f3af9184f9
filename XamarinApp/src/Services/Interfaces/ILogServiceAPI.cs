/*
 * Refit contract that records and reads back a driver's day: workday state, service and stop logs,
 * start and end checklists with their configuration, desglose registers, parking spots, counts,
 * support data and question sets. Writes are POSTs, and most of them return the raw body string.
 * The question submissions and enviarBeldeLix return bool instead. Reads return the models that
 * are posted, so WorkDayRequest, RegistroDesglose, PlazaParkingRequest, ConteoEntrada and Pregunta
 * serve both directions. Every call takes the full Authorization value first.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Models.Requests;

namespace XamarinApp.Services.Interfaces
{
    public interface ILogServiceAPI
    {
        //WORKDAY
        [Post("/api/logs/createOrUpdateWorkDay")]
        Task<string> logWorkDay([Header("Authorization")] string accessToken, WorkDayRequest workDayRequest);

        //SERVICES
        [Post("/api/logs/createService")]
        Task<string> logService([Header("Authorization")] string accessToken, ServiceLog serviceLog);

        //STOPPAGES
        [Post("/api/logs/createOrUpdateStoppage")]
        Task<string> logStoppage([Header("Authorization")] string accessToken, StoppageLogRequest stoppageLog);

        //Boton HISTA
        [Get("/api/logs/GetServicesLog/{IdConductor}/{year}/{month}/{day}")]
        Task<List<ServiceLog>> getServiceLogs([Header("Authorization")] string accessToken, long idConductor, long year, long month, long day);
        
        /// <summary>
        /// Like getServiceLogs above, this route takes year/month/day after the driver id, the
        /// reverse of the day/month/year order in GetServicesByDate. The stop logs read back as
        /// StoppageLog, while logStoppage posts a StoppageLogRequest.
        /// </summary>
        [Get("/api/logs/GetStoppagesLog/{IdConductor}/{year}/{month}/{day}")]
        Task<List<StoppageLog>> getStoppageLogs([Header("Authorization")] string accessToken, long idConductor, long year, long month, long day);

        //Inicio de jornada de trabajo
        [Get("/api/logs/GetBeforeWorkDayLog/{IdConductor}")]
        Task<List<WorkDayRequest>> getBeforeWorkDayLog([Header("Authorization")] string accesToken, long idConductor);

        /// <summary>
        /// This call returns a list even for a "last" lookup, so callers take the entry from it and
        /// must cope with an empty list.
        /// </summary>
        [Get("/api/logs/GetLastWorkDayLog/{IdConductor}")]
        Task<List<WorkDayRequest>> getLastWorkDayLog([Header("Authorization")] string accesToken, long idConductor);

        [Get("/api/logs/GetLastStartedWorkDayLog/{IdConductor}")]
        Task<List<WorkDayRequest>> getLastStartedWorkDayLog([Header("Authorization")] string accesToken, long idConductor);

        /// <summary>
        /// Estado is a long placed in the route after the driver id, so it filters the logs by a
        /// numeric state value.
        /// </summary>
        [Get("/api/logs/GetWorkDayLog/{IdConductor}/{Estado}")]
        Task<List<WorkDayRequest>> getWorkDayLogs([Header("Authorization")] string accesToken, long idConductor, long Estado);
        
        //Configuraciones
        [Get("/api/logs/configuracionGeneral")]
        Task<List<ConfiguracionGeneral>> getConfiguracionGeneral([Header("Authorization")] string accesToken);

        /// <summary>
        /// The latest end-of-day detail comes back as a list, and logJornadaFinDetalle posts the
        /// same JornadaFinDetalle type.
        /// </summary>
        [Get("/api/logs/GetLastJornadaFinDetalle/{idConductor}")]
        Task<List<XamarinApp.Models.Logs.WorkDay.JornadaFinDetalle>> getLastJornadaFinDetalle([Header("Authorization")] string accesToken, long idConductor);
        
        /// <summary>
        /// This is the start-of-day counterpart of the call above, and logJornadaInicioDetalle
        /// posts the same JornadaInicioDetalle type.
        /// </summary>
        [Get("/api/logs/GetLastJornadaInicidDetalle/{idConductor}")]
        Task<List<XamarinApp.Models.Logs.WorkDay.JornadaInicioDetalle>> getLastJornadaInicioDetalle([Header("Authorization")] string accesToken, long idConductor);

        [Get("/api/logs/getFinConf")]
        Task<List<Models.Logs.WorkDay.JornadaFinConf>> getJornadaFinConf([Header("Authorization")] string accesToken);

        [Get("/api/logs/getInicioConf")]
        Task<List<Models.Logs.WorkDay.JornadaInicioConf>> getJornadaInicioConf([Header("Authorization")] string accesToken);

        [Post("/api/logs/logInicioJornada")]
        Task<string> logJornadaInicioDetalle([Header("Authorization")] string accesToken, Models.Logs.WorkDay.JornadaInicioDetalle jornadaInicioDetalle);

        [Post("/api/logs/registroHMD")]
        Task<string> registroHMD([Header("Authorization")] string accesToken, RegistroHMD registroHMD);

        [Post("/api/logs/logFinJornada")]
        Task<string> logJornadaFinDetalle([Header("Authorization")] string accesToken, Models.Logs.WorkDay.JornadaFinDetalle jornadaFinDetalle);


        //DESGLOSES / REGISTROS
        [Get("/api/logs/getRegistrosDesglose/{IdCabecera}")]
        Task<List<RegistroDesglose>> getRegistros([Header("Authorization")] string accesToken, long idCabecera);

        [Post("/api/logs/registrarDesglose")]
        Task<string> registraDesglose([Header("Authorization")] string accesToken, RegistroDesglose registro);

        /// <summary>
        /// serviceId fills the ServiceId route segment, and nothing besides the header is sent.
        /// </summary>
        [Post("/api/logs/assignServiceBooking/{ServiceId}")]
        Task<string> assignServiceBooking([Header("Authorization")] string accesToken, long serviceId);


        //PLAZAS DE PARKING
        [Post("/api/logs/setPlazaParking")]
        Task<string> setPlazaParking([Header("Authorization")] string accesToken, Models.Requests.PlazaParkingRequest plazaParking);

        /// <summary>
        /// parte is a string route segment, like the Parte keys in IReportService.
        /// </summary>
        [Get("/api/logs/getPlazaParking/{parte}")]
        Task<List<Models.Requests.PlazaParkingRequest>> getPlazaParking([Header("Authorization")] string accesToken, string parte);


        //BTN CONTEO
        [Post("/api/logs/setConteo")]
        Task<string> setConteoEntrada([Header("Authorization")] string accesToken, ConteoEntrada conteo);
        /// <summary>
        /// Counts are read back by the same idAlbaranCabecera key that GetAllStopagges and
        /// GetShuttles use.
        /// </summary>
        [Get("/api/logs/getConteo/{idAlbaranCabecera}")]
        Task<List<ConteoEntrada>> getConteos([Header("Authorization")] string accesToken, long idAlbaranCabecera);

        [Get("/api/logs/getSupportData")]
        Task<List<SupportData>> getSupportData([Header("Authorization")] string accesToken);

        /// <summary>
        /// The Pregunta[] fetched here is the same type that enviarPreguntasFinJornada posts, and
        /// that call returns bool rather than a body string.
        /// </summary>
        [Get("/api/logs/getPreguntasFinJornada")]
        Task<Pregunta[]> getPreguntasFinJornada([Header("Authorization")] string accesToken);

        [Post("/api/logs/enviarPreguntasFinJornada")]
        Task<bool> enviarPreguntasFinJornada([Header("Authorization")] string accesToken, Pregunta[] request);

        
        /// <summary>
        /// This is the start-of-day twin of the question pair above, with the same shape: an array
        /// sent in and a bool returned.
        /// </summary>
        [Get("/api/logs/getPreguntasInicioJornada")]
        Task<Pregunta[]> getPreguntasInicioJornada([Header("Authorization")] string bearerToken);

        [Post("/api/logs/enviarPreguntasInicioJornada")]
        Task<bool> enviarPreguntasInicioJornada([Header("Authorization")] string bearerToken, Pregunta[] request);

        /// <summary>
        /// This call returns bool like the question submissions, unlike registroHMD, which returns
        /// the raw body string.
        /// </summary>
        [Post("/api/logs/enviarBeldeLix")]
        Task<bool> enviarBeldeLix([Header("Authorization")] string bearerToken, BeldeLixRequest request);
    }
}
