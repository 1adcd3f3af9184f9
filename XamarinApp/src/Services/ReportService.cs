/*
 * Downloads report files as byte arrays from a Refit proxy of IReportService built with the
 * Newtonsoft serializer. Each method wraps the raw token as a Bearer value and passes the Parte or
 * fechaJornada string through unchanged, so its format is whatever the caller supplies. Nothing is
 * cached or written to storage, and callers get the bytes and decide what to do with them.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Threading.Tasks;
using Refit;
using XamarinApp.Services.Interfaces;

namespace XamarinApp.Services
{
    public class ReportService : IReportService
    {
        private HttpClientHandler httpClientHandler;

        private IReportService reportService;

        public  ReportService()
        {
             httpClientHandler = new HttpClientHandler();
            

            // A certificate with any SSL policy error makes the download fail.
            httpClientHandler.ServerCertificateCustomValidationCallback +=
                (message, certificate, chain, sslPolicyErrors) =>
                {
                    return sslPolicyErrors == SslPolicyErrors.None;
                };
           

            // Address and timeout come from ConnectivityService when this object is created, so
            // later changes need a new instance.
            reportService = RestService.For<IReportService>(new HttpClient(httpClientHandler)
            {
                BaseAddress = new Uri(ConnectivityService.Adress),
                Timeout = TimeSpan.FromSeconds(ConnectivityService.TimeOut)
            },
             new RefitSettings
             {
                 ContentSerializer = new NewtonsoftJsonContentSerializer()

             }
                );
        }

        /// <summary>
        /// Returns the proxy's task unawaited, so a timeout after ConnectivityService.TimeOut
        /// seconds surfaces at the caller's await.
        /// </summary>
        public Task<byte[]> getAdjuntosParte([Header("Authorization")] string accesToken, string Parte)
        {
            var headerData = "Bearer" + " " + accesToken;
            return reportService.getAdjuntosParte(headerData, Parte);
        }

        public Task<byte[]> getReportParte([Header("Authorization")] string accesToken, string Parte)
        {
            var headerData = "Bearer" + " " + accesToken;
            return reportService.getReportParte(headerData, Parte);
        }



        /// <summary>
        /// fechaJornada is sent as text, and no date parsing or formatting happens here.
        /// </summary>
        public Task<byte[]> getHojaControl([Header("Authorization")] string accesToken, string fechaJornada)
        {
            var headerData = "Bearer" + " " + accesToken;
            return reportService.getHojaControl(headerData, fechaJornada);
        }


        /// <summary>
        /// Uses the same Parte key as getReportParte but calls a different method on the proxy.
        /// </summary>
        public Task<byte[]> getReportImageParte([Header("Authorization")] string accesToken, string Parte)

        {
            var headerData = "Bearer" + " " + accesToken;
            return reportService.getReportImageParte(headerData, Parte);
        }

        public Task<byte[]> getHojaControlImage([Header("Authorization")] string accesToken, string fechaJornada)
        {
            var headerData = "Bearer" + " " + accesToken;
            return reportService.getHojaControlImage(headerData, fechaJornada);
        }
    }
}
