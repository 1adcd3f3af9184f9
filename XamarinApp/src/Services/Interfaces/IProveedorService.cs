/*
 * Refit contract for subcontracted providers that mirrors the driver logging calls under
 * /api/proveedor. Service, stop and desglose logs are read and written with the same models as
 * ILogServiceAPI. Every read except the desglose registers takes only the Authorization value,
 * with no driver id or date in the route.
 */
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;
using XamarinApp.Models;
using XamarinApp.Models.Logs;

namespace XamarinApp.Services.Interfaces
{
    /// <summary>
    /// The interface is declared without an access modifier, so it is internal to its assembly.
    /// </summary>
    interface IProveedorService
    {
        [Get("/api/proveedor/GetServiceLogsProveedor")]
        Task<List<ServiceLog>> GetServiceLogsProveedor([Header("Authorization")] string accessToken);

        [Get("/api/proveedor/GetServicesProveedor")]
        Task<List<Service>> GetServicesProveedor([Header("Authorization")] string accessToken);

        [Get("/api/proveedor/GetStoppageLogsProveedor")]
        Task<List<StoppageLog>> GetStoppageLogsProveedor([Header("Authorization")] string accessToken);

        /// <summary>
        /// IdAlbaranCabecera is sent as a query-string value here, whereas
        /// ILogServiceAPI.getRegistros puts the same key in the route.
        /// </summary>
        [Get("/api/proveedor/GetRegistrosProveedor")]
        Task<List<RegistroDesglose>> GetRegistrosProveedor([Header("Authorization")] string accessToken, long IdAlbaranCabecera);

        [Post("/api/proveedor/LogServiceProveedor")]
        Task<string> LogServiceProveedor([Header("Authorization")] string accessToken, ServiceLog serviceLog);

        [Post("/api/proveedor/LogStoppageProveedor")]
        Task<string> LogStoppageProveedor([Header("Authorization")] string accessToken, StoppageLogRequest stoppageLog);

        [Post("/api/proveedor/RegistraDesgloseProveedor")]
        Task<string> RegistraDesgloseProveedor([Header("Authorization")] string accesToken, RegistroDesglose registro);
    }
}
