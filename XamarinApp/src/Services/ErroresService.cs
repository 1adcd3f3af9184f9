/*
 * Sends error reports to the backend through a Refit proxy of IErroresService, the same interface
 * this class implements, so the wrapper only adds the Bearer prefix to the token before
 * forwarding. The HTTP client is built once in the constructor from ConnectivityService.Adress and
 * TimeOut, so later changes to those static values do not reach an existing instance.
 */
using System.Threading.Tasks;
using XamarinApp.Models.Requests;
using XamarinApp.Services.Interfaces;
using Refit;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System;
using Xamarin.Essentials;

namespace XamarinApp.Services
{
    public class ErroresService : IErroresService
    {

        HttpClientHandler httpClientHandler;

        IErroresService apiClient;

        public ErroresService()
        {

            httpClientHandler = new HttpClientHandler();
           
            // Accepts the server certificate only when the platform found no SSL policy errors, so
            // a name mismatch or an untrusted chain fails the request.
            httpClientHandler.ServerCertificateCustomValidationCallback +=
               (message, certificate, chain, sslPolicyErrors) =>
               {
                   return sslPolicyErrors == SslPolicyErrors.None;
               };
            RefitSettings refitSettings = new RefitSettings();





            apiClient = RestService.For<IErroresService>(new HttpClient(httpClientHandler)
          {
              BaseAddress = new Uri(ConnectivityService.Adress),
              Timeout = TimeSpan.FromSeconds(ConnectivityService.TimeOut)
          }
          ,
         new RefitSettings
         {
             ContentSerializer = new NewtonsoftJsonContentSerializer()

         }
       ) ; ;
        }


        public Task<string> subirError([Header("Authorization")] string accessToken, ErrorRequest error)
        {
            // The caller passes the bare token: "abc" becomes "Bearer abc", so a token that
            // already carries the prefix would be sent with it twice.
            var headerdata = (("Bearer") + " " + @accessToken);
            return apiClient.subirError(headerdata, error);
        }
    }
}
