/*
 * Wraps a single token string for a refresh request.
 */
namespace XamarinApp.Models.Requests
{
    public class RefreshTokenRequest
    {
        public string Token { get; set; }
    }
}
