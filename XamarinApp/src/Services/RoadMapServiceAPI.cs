/*
 * Wraps a Refit-generated HTTP client for the road-map endpoints: services, stops, depots,
 * breakdowns, workday start and end, and notices to drivers. The constructor builds one HttpClient
 * whose address and timeout come from ConnectivityService. It hands that client to Refit, which
 * produces an implementation of IRoadMapServiceAPI. Every public or internal method takes the raw
 * access token, adds the "Bearer " prefix and forwards the call to that generated client. Callers
 * such as SyncService therefore never build the Authorization value themselves.
 */
using System;
using Refit;

using System.Net.Http;
using XamarinApp.Models;
using System.Collections.Generic;
using XamarinApp.Services.Helpers;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using System.Threading.Tasks;
using Xamarin.Essentials;
using XamarinApp.Models.Requests;

namespace XamarinApp.Services
{
    /// <summary>
    /// Implements the same interface as the generated client it holds, so each member is a thin
    /// pass-through that only rewrites the token argument.
    /// </summary>
    public class RoadMapServiceAPI : IRoadMapServiceAPI
    {
        /// <summary>
        /// Owned by the HttpClient created in the constructor; each RoadMapServiceAPI instance gets
        /// its own handler and connection pool.
        /// </summary>
        private HttpClientHandler httpClientHandler;
        /// <summary>
        /// Created once per instance in the constructor; all wrapper methods below call through
        /// this field.
        /// </summary>
        private IRoadMapServiceAPI apiClient;


        public RoadMapServiceAPI()
        {
            httpClientHandler = new HttpClientHandler();
            // Accepts the server certificate only when the platform reports no SSL policy errors.
            // A name mismatch or an untrusted chain makes the request fail with an exception from
            // the HTTP call.
            httpClientHandler.ServerCertificateCustomValidationCallback = (message, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

            // ConnectivityService.Adress and TimeOut are read only here, so later changes to them
            // do not reach an already built instance. The Newtonsoft serializer makes request and
            // response bodies follow Json.NET attributes and conventions.
            apiClient = RestService.For<IRoadMapServiceAPI>(new HttpClient(httpClientHandler)
            {
                BaseAddress = new Uri(ConnectivityService.Adress),
                Timeout = TimeSpan.FromSeconds(ConnectivityService.TimeOut)
            }, new RefitSettings
            {
                ContentSerializer = new Refit.NewtonsoftJsonContentSerializer()
                
            });
        }

        public Task<List<Garaje>> getGarajeByIdServicio([Header("Authorization")] string accesToken, long IdServicio)
        {
            // Callers pass the bare token; the prefix is added here, so passing an already
            // prefixed token would send "Bearer Bearer ...".
            string bearerToken = "Bearer " + accesToken;
            return apiClient.getGarajeByIdServicio(bearerToken, IdServicio);
        }

        public Task<bool> EstaEnRangoGaraje([Header("Authorization")] string accesToken, string LAT, string LON)
        {
            string bearerToken = "Bearer " + accesToken;
            return apiClient.EstaEnRangoGaraje(bearerToken, LAT, LON);
        }

        public Task<Dictionary<string, string>> getHMD([Header("Authorization")] string accesToken, string fecha)
        {
            string bearerToken = "Bearer " + accesToken;
            return apiClient.getHMD(bearerToken, fecha);
        }

        /// <summary>
        /// Returns the response body as an undeserialized JSON string; SyncService.getServices
        /// turns it into a List&lt;Service&gt;.
        /// </summary>
        public async Task<string> GetAllServices([Header("Authorization")] string accessToken)
        {
            string bearerToken = "Bearer " + accessToken;
            var jsoResponse = await apiClient.GetAllServices(bearerToken);
            return jsoResponse;
        }

        public Task<List<Desglose>> GetShuttles([Header("Authorization")] string accesToken, long idAlbaranCabecera)
        {
            string bearerToken = "Bearer " + accesToken;
            var serviciosGaraje = apiClient.GetShuttles(bearerToken, idAlbaranCabecera);
            return serviciosGaraje;
        }

        public async Task<string> GetServicesByDate([Header("Authorization")] string accesToken, int day, int month, int year)
        {
            string bearerToken = "Bearer " + accesToken;
            var jsoResponse = await apiClient.GetServicesByDate(bearerToken, day,month,year);
            return jsoResponse;
        }

        /// <summary>
        /// Formats the date with two-digit day and month and a four-digit year, for example day 5
        /// of month 3 becomes "05-03-" followed by the year. It then calls the string overload of
        /// the generated client.
        /// </summary>
        internal async Task<DateTime> getInicioJornada([Header("Authorization")] string accesToken, DateTime dateTime)
        {
            string bearerToken = "Bearer " + accesToken;
            var diaJornada = await apiClient.getInicioJornada(bearerToken, dateTime.ToString("dd-MM-yyyy"));
            return diaJornada;
        }

        /// <summary>
        /// Same formatting as getInicioJornada(string, DateTime), but for the workday end endpoint.
        /// </summary>
        internal async Task<DateTime> getFinalJornada(string accessToken, DateTime dateTime)
        {
            string bearerToken = "Bearer " + accessToken;
            var diaJornada = await apiClient.getFinalJornada(bearerToken, dateTime.ToString("dd-MM-yyyy"));
            return diaJornada;
        }

        public Task<List<Stoppage>> GetAllStopagges([Header("Authorization")] string accessToken, long idService)
        {
            string bearerToken = "Bearer " + accessToken;
            var result = apiClient.GetAllStopagges(bearerToken, idService);
            return result;
        }

        public Task<string> UpdateOrdenStoppage([Header("Authorization")] string accesToken, long idStoppage, int newOrden)
        {
            string bearerToken = "Bearer " + accesToken;
            var result= apiClient.UpdateOrdenStoppage(bearerToken, idStoppage, newOrden);
            return result;
        }

        public Task<string> GetTomrrowServices([Header("Authorization")] string accesToken)
        {
            string bearerToken = "Bearer " + accesToken;
            var response = apiClient.GetTomrrowServices(bearerToken);
            return response;
        }

        /// <summary>
        /// Passes fecha through unchanged, so the caller must supply it already in the format the
        /// server expects.
        /// </summary>
        public Task<DateTime> getInicioJornada([Header("Authorization")] string accesToken, string fecha)
        {
            string bearerToken = "Bearer " + accesToken;
            var response = apiClient.getInicioJornada(bearerToken, fecha);
            return response;
        }

        public Task<DateTime> getFinalJornada([Header("Authorization")] string accesToken, string fecha)
        {
            string bearerToken = "Bearer " + accesToken;
            var response = apiClient.getFinalJornada(bearerToken, fecha);
            return response;
        }

        public Task<Dictionary<string, string>> getHistoricoHMD([Header("Authorization")] string accesToken, string fecha)
        {
            string bearerToken = "Bearer " + accesToken;
            var response = apiClient.getHistoricoHMD(bearerToken, fecha);
            return response;
        }

        public Task<bool> IsDespedido(string accessToken, long IdAlbaran)
        {
            string bearerToken = "Bearer " + accessToken;
            return apiClient.IsDespedido(bearerToken, IdAlbaran);
        }

        public async Task<string> setDespedido(string accessToken, long idAlbaran)
        {
            string bearerToken = "Bearer " + accessToken;
            var response = await apiClient.setDespedido(bearerToken, idAlbaran);
            return response;
        }


        /// <summary>
        /// Sends the whole list of services together with the state string and the device
        /// coordinates in a single request, and returns the server's reply text.
        /// </summary>
        public async Task<string> ActualizarAvisoConductores(string accessToken, List<Service> services, string estado, double latitude, double longitude)
        {
            string bearerToken = "Bearer " + accessToken;
            var response = await apiClient.ActualizarAvisoConductores(bearerToken, services, estado, latitude, longitude);
            return response;
        }

        public async Task<string> GetEstadoShuttle(string accessToken, long id)
        {
            string bearerToken = "Bearer " + accessToken;
            var response = await apiClient.GetEstadoShuttle(bearerToken, id);
            return response;
        }

        public async Task<bool> IniciaEnGaraje(string accessToken)
        {
            string bearerToken = "Bearer " + accessToken;
            var response = await apiClient.IniciaEnGaraje(bearerToken);
            return response;
        }

        public async Task<List<Vehiculo>> GetVehiculosJornada(string accessToken)
        {
            string bearerToken = "Bearer " + accessToken;
            var response = await apiClient.GetVehiculosJornada(bearerToken);
            return response;
        }

        public async Task<List<TipoAveria>> GetTiposAveria(string accessToken)
        {
            string bearerToken = "Bearer " + accessToken;
            var response = await apiClient.GetTiposAveria(bearerToken);
            return response;
        }

        public async Task<string> PushNuevaAveria(string accessToken, NuevaAveriaRequest NuevaAveria)
        {
            string bearerToken = "Bearer " + accessToken;
            var response = await apiClient.PushNuevaAveria(bearerToken, NuevaAveria);
            return response;
        }

        public async Task<List<Averias>> GetAveriasByVehiculo(string accessToken, long IdVehiculo)
        {
            string bearerToken = "Bearer " + accessToken;
            var response = await apiClient.GetAveriasByVehiculo(bearerToken, IdVehiculo);
            return response;
        }

        public async Task<bool> NotificaConfirmacionCliente(string accessToken, long IdAlbaran)
        {
            string bearerToken = "Bearer " + accessToken;
            var response = await apiClient.NotificaConfirmacionCliente(bearerToken, IdAlbaran);
            return response;
        }
    }
}
