/*
 * Support contact details: a name, phone number and email address.
 */
namespace XamarinApp.Models
{
    public class SupportData
    {
        public string NombreSoporte { get; set; }
        public string TelefonoSoporte { get; set; }
        public string CorreoSoporte { get; set; }
    }
}
