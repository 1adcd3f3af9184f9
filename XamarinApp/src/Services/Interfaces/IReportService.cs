/*
 * Refit contract that fetches documents as raw response bytes. An albaran image, report and
 * attachments are keyed by a string Parte, and a control sheet and its image are keyed by a
 * workday date string.
 */
using System.Threading.Tasks;
using Refit;

namespace XamarinApp.Services.Interfaces
{
    public interface IReportService
    {
        [Get("/api/report/getAlbaranImageParte/{Parte}")]
        Task<byte[]> getReportImageParte([Header("Authorization")] string accesToken, string Parte);

        [Get("/api/report/getAlbaranParte/{Parte}")]
        Task<byte[]> getReportParte([Header("Authorization")] string accesToken, string Parte);

        [Get("/api/report/getAdjuntosParte/{Parte}")]
        Task<byte[]> getAdjuntosParte([Header("Authorization")] string accesToken, string Parte);

        /// <summary>
        /// fechaJornada is caller-formatted text placed in the route, so client and server must
        /// agree on its format.
        /// </summary>
        [Get("/api/report/getHojaControl/{fechaJornada}")]
        Task<byte[]> getHojaControl([Header("Authorization")] string accesToken, string fechaJornada);

        [Get("/api/report/getHojaControlImage/{fechaJornada}")]
        Task<byte[]> getHojaControlImage([Header("Authorization")] string bearerToken, string fechaJornada);
    }
}
