/*
 * General settings record: SMTP server details, the service sync interval in seconds, and an app
 * version number.
 */
namespace XamarinApp.Models
{
    public class ConfiguracionGeneral
    {
        public long Id { get; set; }
        public string SMTP_SERVIDOR { get; set; }
        public string SMTP_USUARIO { get; set; }
        public string SMTP_PASS { get; set; }
        public int SEGUNDOS_SINCRONIZAR_SERVICIOS { get; set; }
        public int VERSION_APP { get; set; }
    }
}
