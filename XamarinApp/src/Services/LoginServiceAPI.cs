/*
 * Wraps the login endpoints in a Refit proxy of ILoginServiceAPI built with Refit's default
 * settings. The two authenticate methods turn any failure into null, so callers must null-check,
 * while the other calls let exceptions from the proxy reach the caller. Unlike the log and report
 * services, no method here adds the Bearer prefix, so tokens go to the proxy exactly as given.
 */
using System.Threading.Tasks;
using XamarinApp.Models;
using XamarinApp.Models.Requests;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System;
using Refit;
using System.Net.Http.Headers;
using XamarinApp.Services.Interfaces;


namespace XamarinApp.Services
{
    public class LoginServiceAPI : ILoginServiceAPI
    {

        HttpClientHandler httpClientHandler;

        ILoginServiceAPI apiClient;

        public LoginServiceAPI()
        {

            httpClientHandler = new HttpClientHandler();
            
         
            // Only certificates with no SSL policy errors are accepted.
            httpClientHandler.ServerCertificateCustomValidationCallback +=
               (message, certificate, chain, sslPolicyErrors) =>
               {
                   return sslPolicyErrors == SslPolicyErrors.None;
               };
            
          
            // Base address and timeout are copied from ConnectivityService at construction time.
            HttpClient client = new HttpClient(httpClientHandler)
            {
                BaseAddress = new Uri(ConnectivityService.Adress),
                Timeout = TimeSpan.FromSeconds(ConnectivityService.TimeOut)
            };
            

            apiClient = RestService.For<ILoginServiceAPI>(client);
        }

        public async Task<LoginResponse> authenticate(LoginRequest loginRequest)
        {
            try
            {


                var response = await apiClient.authenticate(loginRequest);
                return response;
               
               



            }

            catch (Exception ex)
            {
                // A network error, a timeout and an error status all end here, and the cause is
                // not kept.
                return null;
            }
        }


        public async Task<LoginResponse> authenticateProveedor(LoginRequest loginRequest)
        {
            try
            {


                var response = await apiClient.authenticateProveedor(loginRequest);
                return response;
            }

            catch (Exception ex)
            {
                // Follows the same null-on-failure rule as authenticate, for
                // authenticateProveedor.
                return null;
            }
        }

        public async Task<string> probar()
        {
            var response = await apiClient.probar();
            return response;
        }

        /// <summary>
        /// Not wrapped in try/catch, so a failed renewal throws to the caller.
        /// </summary>
        public async Task<string> refreshAccessToken(RefreshTokenRequest refreshToken)
        {

            var response = await apiClient.refreshAccessToken(refreshToken);
            return response;
        }

        /// <summary>
        /// The token goes through unchanged, so whatever prefix the endpoint expects must already
        /// be on it.
        /// </summary>
        public async Task<int> getRefreshTime(string AccessToken)

        {
            var response = await apiClient.getRefreshTime(AccessToken);
            return response;

        }


        public async Task<bool> CheckVersion(string AccessToken, string usuario)
        {

            var response = await apiClient.CheckVersion(AccessToken,usuario);

            return response;
        }
    }
}
