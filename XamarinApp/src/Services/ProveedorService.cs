/*
 * Covers the Proveedor endpoints: it lists services, service logs, stoppage logs and
 * RegistroDesglose records, and posts new ones, each through a Refit proxy of IProveedorService.
 * Every method builds a Bearer header value from the raw token and returns the proxy's task
 * unawaited, so errors appear when the caller awaits. The proxy uses Refit's default settings
 * rather than the serializers chosen in the log, error and report services. A token that already
 * starts with "Bearer" would be sent with the prefix twice.
 */
using XamarinApp.Models.Logs;
using XamarinApp.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using XamarinApp.Models;

namespace XamarinApp.Services
{
    public class ProveedorService : IProveedorService
    {
        HttpClientHandler httpClientHandler;

        IProveedorService apiClient;

        public ProveedorService()
        {

            httpClientHandler = new HttpClientHandler();
            

            // Rejects any certificate that the platform flags with an SSL policy error.
            httpClientHandler.ServerCertificateCustomValidationCallback +=
               (message, certificate, chain, sslPolicyErrors) =>
               {
                   return sslPolicyErrors == SslPolicyErrors.None;
               };


            // Address and timeout are read from ConnectivityService once, here, so an instance
            // keeps them even if Adress changes later.
            HttpClient client = new HttpClient(httpClientHandler)
            {
                BaseAddress = new Uri(ConnectivityService.Adress),
                Timeout = TimeSpan.FromSeconds(ConnectivityService.TimeOut)
            };
            apiClient = RestService.For<IProveedorService>(client);





           
        }


        /// <summary>
        /// Takes only the token, with no id or date sent alongside it.
        /// </summary>
        public Task<List<Service>> GetServicesProveedor(string accessToken)
        {
            var headerdata = (("Bearer") + " " + @accessToken);
            var response = apiClient.GetServicesProveedor(headerdata);
            return response;
        }


        public Task<List<ServiceLog>> GetServiceLogsProveedor(string accessToken)
        {

            var headerdata = (("Bearer") + " " + @accessToken);
            var response = apiClient.GetServiceLogsProveedor(headerdata);
            return response;
        }


        public Task<List<StoppageLog>> GetStoppageLogsProveedor(string accessToken)
        {
            var headerdata = (("Bearer") + " " + @accessToken);
            var response = apiClient.GetStoppageLogsProveedor(headerdata);
            return response;
        }

        /// <summary>
        /// IdAlbaranCabecera is the only selector passed, and the list comes back as the proxy
        /// returns it.
        /// </summary>
        public Task<List<RegistroDesglose>> GetRegistrosProveedor(string accessToken, long IdAlbaranCabecera)
        {
            var headerdata = (("Bearer") + " " + @accessToken);
            var response = apiClient.GetRegistrosProveedor(headerdata, IdAlbaranCabecera);
            return response;
        }

        public Task<string> LogServiceProveedor(string accessToken, ServiceLog ServiceLog)
        {
            var headerdata = (("Bearer") + " " + @accessToken);
            var response = apiClient.LogServiceProveedor(headerdata, ServiceLog);
            return response;
        }

        /// <summary>
        /// Reuses StoppageLogRequest, the same body type the log service posts for stoppages.
        /// </summary>
        public Task<string> LogStoppageProveedor(string accessToken, StoppageLogRequest stoppageLog)
        {
            var headerdata = (("Bearer") + " " + @accessToken);
            var response = apiClient.LogStoppageProveedor(headerdata, stoppageLog);
            return response;
        }

        /// <summary>
        /// Refit does not read the Header attribute here because it uses the interface, so the
        /// header value comes from the concatenation below.
        /// </summary>
        public Task<string> RegistraDesgloseProveedor([Header("Authorization")] string accesToken, RegistroDesglose registro)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
            return apiClient.RegistraDesgloseProveedor(headerdata, registro);
        }
    }
}
