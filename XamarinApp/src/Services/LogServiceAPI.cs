/*
 * A client for the workday, service, stoppage, parking, count, question and general-configuration
 * endpoints. Each public method turns the raw access token into a Bearer header value and forwards
 * to a Refit proxy of ILogServiceAPI, the same interface this class implements, so Refit reads the
 * interface's Header attributes, not the ones on these wrapper parameters. The proxy serializes
 * bodies with System.Text.Json, unlike the Newtonsoft serializer in the error and report services,
 * so model attributes meant for one library do not apply to the other. Base address and timeout
 * are fixed when the object is built.
 */
using XamarinApp.Models.Logs;
using XamarinApp.Models.Requests;
using XamarinApp.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using System.Net.Security;
using System.Threading.Tasks;
using Refit;
using XamarinApp.Models;
using XamarinApp.Models.Logs.WorkDay;

namespace XamarinApp.Services
{
    public class LogServiceAPI : ILogServiceAPI
    {
        HttpClientHandler httpClientHandler;

        ILogServiceAPI apiClient;

        public LogServiceAPI()
        {

            httpClientHandler = new HttpClientHandler();

            
            // Certificates pass only when the platform reports no SSL policy errors.
            httpClientHandler.ServerCertificateCustomValidationCallback +=
               (message, certificate, chain, sslPolicyErrors) =>
               {
                   return sslPolicyErrors == SslPolicyErrors.None;
               };


            apiClient = RestService.For<ILogServiceAPI>(new HttpClient(httpClientHandler)
            {
                BaseAddress = new Uri(ConnectivityService.Adress),
                Timeout = TimeSpan.FromSeconds(ConnectivityService.TimeOut)
            }, new RefitSettings
            {
                ContentSerializer = new SystemTextJsonContentSerializer()

            });
        }


        /// <summary>
        /// Returns the proxy's task without awaiting it, so timeouts and error statuses surface
        /// where the caller awaits. Most methods below follow the same pattern.
        /// </summary>
        public Task<List<JornadaFinConf>> getJornadaFinConf([Refit.Header("Authorization")] string accesToken)
        {
            // With accesToken "abc" the header becomes "Bearer abc". A null token yields "Bearer "
            // because string concatenation treats null as empty.
            var headerData = "Bearer" + " " + accesToken;
            var response = apiClient.getJornadaFinConf(headerData);
            return response;
        }


        public Task<List<JornadaInicioConf>> getJornadaInicioConf([Header("Authorization")] string accessToken)
        {
            var headerdata = (("Bearer") + " " + @accessToken);
             var response = apiClient.getJornadaInicioConf(headerdata);
            return response;
        }


        /// <summary>
        /// Posts jornadaFinDetalle with the Bearer header and hands back the server's reply as a
        /// raw string, unparsed.
        /// </summary>
        public Task<string> logJornadaFinDetalle([Header("Authorization")] string accesToken, JornadaFinDetalle jornadaFinDetalle)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
            
            var response = apiClient.logJornadaFinDetalle(headerdata, jornadaFinDetalle);
            return response;

        }

        public Task<string> logJornadaInicioDetalle([Header("Authorization")] string accesToken, JornadaInicioDetalle jornadaInicioDetalle)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
                var response = apiClient.logJornadaInicioDetalle(headerdata, jornadaInicioDetalle);
            return response;

        }


        /// <summary>
        /// Nothing is cached, so each call is a new request for the configuration list.
        /// </summary>
        public Task<List<ConfiguracionGeneral>> getConfiguracionGeneral([Header("Authorization")] string accesToken)
        {
            var headerdata = (("Bearer") + " " + @accesToken);

            var response = apiClient.getConfiguracionGeneral(headerdata);
            return response;

        }


   


        /// <summary>
        /// Posts one serviceLog as it is, so its fields must be set before the call.
        /// </summary>
        public Task<string> logService([Header("Authorization")] string accessToken, ServiceLog serviceLog)
        {
            var headerdata = (("Bearer") + " " + @accessToken);
            var response = apiClient.logService(headerdata, serviceLog);
            return response;
            
        }

        public Task<string> logStoppage([Header("Authorization")] string accessToken, StoppageLogRequest stoppageLog)
        {
            var headerdata = (("Bearer") + " " + @accessToken);
            var response = apiClient.logStoppage(headerdata, stoppageLog);
            return response;

        }

        public Task<string> logWorkDay([Header("Authorization")] string accessToken, WorkDayRequest workDayRequest)
        {

            var headerdata = (("Bearer") + " " + @accessToken);
            var response = apiClient.logWorkDay(headerdata, workDayRequest);
            return response;
        }

        /// <summary>
        /// idConductor and the year, month and day numbers are passed to the proxy unchanged. No
        /// range check happens here, so an invalid date reaches the server as given.
        /// </summary>
        public Task<List<ServiceLog>> getServiceLogs([Header("Authorization")] string accessToken, long idConductor, long year, long month, long day)
        {
           
            var headerdata = (("Bearer") + " " + @accessToken);
             var response =  apiClient.getServiceLogs(headerdata, idConductor, year, month, day);
            return response;
          
            
        }

        /// <summary>
        /// The only method here that awaits the proxy inside an async method, so any exception,
        /// even one thrown while the request starts, is carried by the returned task.
        /// </summary>
        public async Task<List<StoppageLog>> getStoppageLogs([Header("Authorization")] string accessToken, long idConductor, long year, long month, long day)
        {
            var headerdata = (("Bearer") + " " + @accessToken);
           var response = await apiClient.getStoppageLogs(headerdata, idConductor, year, month, day);
            return response;
        }

        /// <summary>
        /// Like the other workday queries here, it returns a whole list for idConductor without
        /// narrowing it. Callers pick the element they need and must handle an empty list.
        /// </summary>
        public Task<List<WorkDayRequest>> getBeforeWorkDayLog([Header("Authorization")] string accesToken, long idConductor)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
            var response =  apiClient.getBeforeWorkDayLog(headerdata, idConductor);
            return response;


        }


        public Task<List<WorkDayRequest>> getLastWorkDayLog([Header("Authorization")] string accesToken, long idConductor)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
           var response = apiClient.getLastWorkDayLog(headerdata, idConductor);
            return response;


        }

        /// <summary>
        /// Estado is forwarded unchanged as a second value beside idConductor.
        /// </summary>
        public Task<List<WorkDayRequest>> getWorkDayLogs([Header("Authoriaztion")] string accesToken, long idConductor, long Estado)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
             var response =  apiClient.getWorkDayLogs(headerdata, idConductor, Estado);
            return response;
        }


        /// <summary>
        /// Returns the RegistroDesglose list for idCabecera, and registraDesglose below posts one
        /// such record.
        /// </summary>
        public Task<List<RegistroDesglose>> getRegistros([Header("Authorization")] string accesToken, long idCabecera)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
             var response =  apiClient.getRegistros(headerdata, idCabecera);
            return response;

        }

        public Task<string> registraDesglose([Header("Authorization")] string accesToken, RegistroDesglose registro)

        {
            var headerdata = (("Bearer") + " " + @accesToken);
            return apiClient.registraDesglose(headerdata, registro);
        }

        /// <summary>
        /// Posts one RegistroHMD and passes the response string back unchanged.
        /// </summary>
        public Task<string> registroHMD([Header("Authorization")] string accesToken, RegistroHMD registro)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
            return apiClient.registroHMD(headerdata, registro);
        }

        public Task<List<WorkDayRequest>> getLastStartedWorkDayLog([Header("Authorization")] string accesToken, long idConductor)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
             var response =  apiClient.getLastStartedWorkDayLog(headerdata, idConductor);
            return response;
        }


        /// <summary>
        /// Only serviceId goes with the token, and no request body is built here.
        /// </summary>
        public Task<string> assignServiceBooking([Header("Authorization")] string accesToken, long serviceId)
        {

            var headerdata = (("Bearer") + " " + @accesToken);
            var response = apiClient.assignServiceBooking(headerdata, serviceId);
            return response;
        }


        public Task<List<JornadaFinDetalle>> getLastJornadaFinDetalle([Header("Authorization")] string accesToken, long idConductor)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
             var response =  apiClient.getLastJornadaFinDetalle(headerdata, idConductor);
            return response;


        }


        public Task<List<JornadaInicioDetalle>> getLastJornadaInicioDetalle([Header("Authorization")] string accesToken, long idConductor)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
            var response = apiClient.getLastJornadaInicioDetalle(headerdata, idConductor);
            return response;

        }

            /// <summary>
            /// setPlazaParking and getPlazaParking exchange the same PlazaParkingRequest type, with
            /// the getter keyed by the parte string.
            /// </summary>
            public Task<string> setPlazaParking([Header("Authorization")] string accesToken, PlazaParkingRequest plazaParking)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
            var response = apiClient.setPlazaParking(headerdata, plazaParking);
            return response;


        }

        public Task<List<PlazaParkingRequest>> getPlazaParking([Header("Authorization")] string accesToken , string parte)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
            var response = apiClient.getPlazaParking(headerdata, parte);
            return response;

        }


        /// <summary>
        /// Posts one ConteoEntrada, and getConteos reads them back by idAlbaranCabecera.
        /// </summary>
        public Task<string> setConteoEntrada([Header("Authorization")] string accesToken, ConteoEntrada conteo)
        {
            var headerdata = (("Bearer") + " " + @accesToken);
            var response = apiClient.setConteoEntrada(headerdata, conteo);
            return response;


        }

        public Task<List<ConteoEntrada>> getConteos([Header("Authorization")] string accesToken, long idAlbaranCabecera)
        {
            var header = (("Bearer") + " " + @accesToken);
            return apiClient.getConteos(header, idAlbaranCabecera);
        }


        public Task<List<SupportData>> getSupportData([Header("Authorization")] string accesToken)
        {
            var header = (("Bearer") + " " + @accesToken);
            return apiClient.getSupportData(header);
        }

        /// <summary>
        /// The question calls move Pregunta arrays in both directions, and each send method returns
        /// the server's bool.
        /// </summary>
        public Task<Pregunta[]> getPreguntasFinJornada([Header("Authorization")] string accesToken)
        {
            var header = (("Bearer") + " " + @accesToken);
            return apiClient.getPreguntasFinJornada(header);
        }

        public Task<bool> enviarPreguntasFinJornada([Header("Authorization")] string accesToken, Pregunta[] request)
        {
            var header = (("Bearer") + " " + @accesToken);
            return apiClient.enviarPreguntasFinJornada(header, request);
        }

        public Task<Pregunta[]> getPreguntasInicioJornada([Header("Authorization")] string accessToken)
        {
            var header = (("Bearer") + " " + @accessToken);
            return apiClient.getPreguntasInicioJornada(header);
        }

        public Task<bool> enviarPreguntasInicioJornada([Header("Authorization")] string accessToken, Pregunta[] request)
        {
            var header = (("Bearer") + " " + @accessToken);
            return apiClient.enviarPreguntasInicioJornada(header, request);
        }

        /// <summary>
        /// Unlike its neighbours, this method carries no Header attribute, but it adds the Bearer
        /// prefix the same way.
        /// </summary>
        public Task<bool> enviarBeldeLix(string accessToken, BeldeLixRequest request)
        {
            var header = (("Bearer") + " " + @accessToken);
            return apiClient.enviarBeldeLix(header, request);
        }
    }
}
