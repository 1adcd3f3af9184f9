/*
 * Refit contract for a driver's route data: services by day, stops and desglose lists keyed by
 * idAlbaranCabecera, workday start and end times, garage checks, vehicles and breakdown reports.
 * Every call takes the caller's full Authorization value as its first argument. Scalar arguments
 * named in a route template fill that segment, and the rest travel as query-string values. Calls
 * typed as returning string hand back the raw response body.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;
using XamarinApp.Models;
using XamarinApp.Models.Requests;

namespace XamarinApp.Services
{
    /// <summary>
    /// Refit gives the per-call Authorization parameter precedence over this interface-level static
    /// header, so the value passed to each call is the one sent.
    /// </summary>
    [Headers("Authorization: Bearer")]
    public interface IRoadMapServiceAPI
    {
        //SERVICIOS
        [Get("/api/services/all")]
        Task<string> GetAllServices([Header("Authorization")] string accessToken);
                        
        /// <summary>
        /// IdServicio is not in the route, so it goes in the query string: IdServicio 42 gives
        /// /api/services/GetGarajeByIdServicio?IdServicio=42.
        /// </summary>
        [Get("/api/services/GetGarajeByIdServicio")]
        Task<List<Garaje>> getGarajeByIdServicio([Header("Authorization")] string bearerToken, long IdServicio);

        /// <summary>
        /// The route order here is day/month/year, the reverse of the year/month/day log routes in
        /// ILogServiceAPI.
        /// </summary>
        [Get("/api/services/byDate/{day}/{month}/{year}")]
        Task<string> GetServicesByDate([Header("Authorization")] string accesToken, int day, int month, int year);

        [Get("/api/services/tomorrow")]
        Task<string> GetTomrrowServices([Header("Authorization")] string accesToken);
                        
        //STOPPAGES
        [Get("/api/services/stoppages/{idAlbaranCabecera}")]
        Task<List<Stoppage>> GetAllStopagges([Header("Authorization")] string accessToken, long idAlbaranCabecera);

        [Get("/api/services/shuttles/{idAlbaranCabecera}")]
        Task<List<Desglose>> GetShuttles([Header("Authorization")] string accesToken, long idAlbaranCabecera);
                
        [Post("/api/services/stoppages/update/{idStoppage}/{newOrden}")]
        Task<string> UpdateOrdenStoppage([Header("Authorization")] string accesToken, long idStoppage, int newOrden);

        /// <summary>
        /// fecha is caller-formatted text placed in a route segment, so client and server must
        /// agree on its format.
        /// </summary>
        [Get("/api/services/hmd/{fecha}")]
        Task<Dictionary<string, string>> getHMD([Header("Authorization")] string accesToken, string fecha);

        [Get("/api/services/inicioJornada/{fecha}")]
        Task<DateTime> getInicioJornada([Header("Authorization")] string accesToken, string fecha);

        [Get("/api/services/finalJornada/{fecha}")]
        Task<DateTime> getFinalJornada([Header("Authorization")] string accesToken, string fecha);

        /// <summary>
        /// Unlike getHMD, fecha is sent as a query-string value here because this route has no
        /// placeholder for it.
        /// </summary>
        [Get("/api/services/hmd/historico")]
        Task<Dictionary<string, string>> getHistoricoHMD([Header("Authorization")] string accesToken, string fecha);

        [Get("/api/services/IsDespedido")]
        Task<bool> IsDespedido([Header("Authorization")] string accesToken, long IdAlbaran);

        /// <summary>
        /// idAlbaran is a scalar outside the route, so even on this POST it travels in the query
        /// string.
        /// </summary>
        [Post("/api/services/SetDespedido")]
        Task<string> setDespedido([Header("Authorization")] string bearerToken, long idAlbaran);

        /// <summary>
        /// Coordinates are doubles here but strings in EstaEnRangoGaraje, so any number formatting
        /// for that call is left to the caller.
        /// </summary>
        [Post("/api/services/ActualizarAvisoConductores")]
        Task<string> ActualizarAvisoConductores([Header("Authorization")] string bearerToken, List<Models.Service> services, string estado, double latitude, double longitude);

        [Get("/api/services/GetEstadoShuttle")]
        Task<string> GetEstadoShuttle([Header("Authorization")] string bearerToken, long IdServicio);

        [Get("/api/services/IniciaEnGaraje")]
        Task<bool> IniciaEnGaraje([Header("Authorization")] string bearerToken);

        [Get("/api/services/EstaEnRangoGaraje")]
        Task<bool> EstaEnRangoGaraje([Header("Authorization")] string bearerToken, string Latitud, string Longitud);

        [Get("/api/services/GetVehiculosJornada")]
        Task<List<Vehiculo>> GetVehiculosJornada([Header("Authorization")] string bearerToken);

        
        [Get("/api/services/GetTiposAverias")]
        Task<List<TipoAveria>> GetTiposAveria([Header("Authorization")] string bearerToken);

        [Post("/api/services/RegistrarNuevaAveria")]
        Task<string> PushNuevaAveria([Header("Authorization")] string bearerToken, NuevaAveriaRequest NuevaAveria);

        [Get("/api/services/GetAveriasByVehiculo")]
        Task<List<Averias>> GetAveriasByVehiculo([Header("Authorization")] string bearerToken, long IdVehiculo);

        [Get("/api/services/NotificaConfirmacionCliente")]
        Task<bool> NotificaConfirmacionCliente([Header("Authorization")] string bearerToken, long IdAlbaran);
    }
}
