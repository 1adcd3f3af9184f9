/*
 * Login payload with credentials, coordinates and an app version that defaults to
 * AppService.VERSION_APP when the object is created.
 */
using XamarinApp.Services;

namespace XamarinApp.Models
{
    public class LoginRequest
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string LAT { get; set; }

        public string LON { get; set; }

        public string VersionAPP { get; set; } = AppService.VERSION_APP;
    }
}
