/*
 * Refit contract that uploads one error report per call and returns the response body as text.
 */
using System.Threading.Tasks;
using Refit;
using XamarinApp.Models.Requests;

namespace XamarinApp.Services.Interfaces
{
    public interface IErroresService
    {
        [Post("/api/errores/subirError")]
        Task<string> subirError([Header("Authorization")] string accessToken, ErrorRequest error);
    }
}
