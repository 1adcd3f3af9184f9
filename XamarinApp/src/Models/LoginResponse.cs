/*
 * Holds the access and refresh tokens plus a driver string from a login.
 */
using Newtonsoft.Json;

namespace XamarinApp.Models
{
    public class LoginResponse
    {
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        public string JSONConductor { get; set; }
    }
}
