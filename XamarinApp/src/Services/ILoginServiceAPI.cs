/*
 * Refit contract for sign-in. Drivers and providers authenticate through separate routes that
 * share one request and response model. The refresh call returns the new access token as raw text,
 * and later calls pass that token as the Authorization header value.
 */
using Refit;
using XamarinApp.Models;
using System.Threading.Tasks;
using XamarinApp.Models.Requests;

namespace XamarinApp.Services
{
    public interface ILoginServiceAPI
    {
        [Post("/api/login/authenticate")]
        Task<LoginResponse> authenticate(LoginRequest request);

        [Post("/api/login/authenticateProveedor")]
        Task<LoginResponse> authenticateProveedor(LoginRequest request);

        [Post("/api/login/refreshToken")]
        Task<string> refreshAccessToken(RefreshTokenRequest refreshToken);

        [Get("/api/login/prueba")]
        Task<string> probar();

        [Get("/api/login/getRefreshTime")]
        Task<int> getRefreshTime([Header("Authorization")] string accessToken);

        /// <summary>
        /// usuario is not in the route, so Refit sends it as a query-string value next to the
        /// header.
        /// </summary>
        [Get("/api/login/checkVersion")]
        Task<bool> CheckVersion([Header("Authorization")] string accessToken, string usuario);
    }
}
