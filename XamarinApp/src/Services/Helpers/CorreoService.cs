/*
 * Sends an email over SMTP using the mail settings in a ConfiguracionGeneral, fetching those
 * settings through SyncService when none were passed in. The send goes ahead only when a
 * connection is available and AppService.AccessToken is set; otherwise the call returns without
 * sending or reporting. Any exception is reported through AppService.EnviarError and does not
 * reach the caller.
 */
using System;
using System.Net;
using System.Net.Mail;
using XamarinApp.LocalDB;
using System.Linq;
using XamarinApp.Models;

namespace XamarinApp.Services.Helpers
{
    public  class CorreoService
    {
        /// <summary>
        /// When null, the settings are loaded on the first send that has a connection and a token,
        /// then kept for later sends on this instance.
        /// </summary>
        ConfiguracionGeneral configuracionGeneral;

        public CorreoService(ConfiguracionGeneral configuracion)
        {
            configuracionGeneral = configuracion;
        }

        public async void EnviarErroresGuardados(string[] para, string[] copia)
        {
        }

        /// <summary>
        /// The caller gets no task back, so it cannot wait for the send or see a failure.
        /// </summary>
        public async void EnviarCorreo(string[] para, string[] copia, string asunto, string contenido)
        {
            try
            {
                LocalDatabase databaseInstance = await LocalDatabase.Instance;

                bool isConnectionOk = await ConnectivityService.IsConnectionAvailableAsync();
                // The token is needed because the settings fetch below passes it to SyncService.
                if (isConnectionOk && AppService.AccessToken != null)
                {
                    if (configuracionGeneral == null)
                    {
                        SyncService syncService = new SyncService();
                        var configuracion = await syncService.getConfiguracionGeneral(AppService.AccessToken);

                        // If the fetch returns an empty list, this stays null and reading
                        // SMTP_SERVIDOR on the next line throws, which lands in the catch.
                        configuracionGeneral = configuracion.FirstOrDefault();
                    }
                    using var mail = new MailMessage();
                    using var SmtpServer = new SmtpClient(configuracionGeneral.SMTP_SERVIDOR);

                    MailAddress Email;

                    // Each address string must parse. One bad entry throws, and the whole message
                    // is dropped through the catch.
                    for (int i = 0; i < para.Length; i++)
                    {
                        Email = new MailAddress(para[i]);
                        mail.To.Add(Email);

                    }
                    for (int i = 0; i < copia.Length; i++)
                    {
                        Email = new MailAddress(copia[i]);
                        mail.CC.Add(Email);
                    }


                    // The SMTP user name is also the sender, so it must be a full email address.
                    mail.From = new MailAddress(configuracionGeneral.SMTP_USUARIO);
                    mail.Subject = "XamarinApp Brabevik v" + AppService.VERSION_APP + ": " + asunto;
                    mail.Body = contenido;

                    var conductor = AppService.GetConductor();
                    if (conductor != null)
                    {
                        string version = AppService.VERSION_APP;
                        // Prefixes the body, e.g. company 3, driver 17 and version 2.1 give
                        // "Empresa: 3 // Conductor : 17 // Versión : 2.1 \n " before the text.
                        mail.Body = string.Format("Empresa: {0} // Conductor : {1} // Versión : {2} \n ", conductor.IdEmpresa, conductor.IDconductor, version) + mail.Body;

                    }

                    SmtpServer.Credentials = new NetworkCredential(configuracionGeneral.SMTP_USUARIO, configuracionGeneral.SMTP_PASS);
                    // Synchronous send: the thread blocks until the server answers or the send
                    // fails.
                    SmtpServer.Send(mail);
                }
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al enviar correo", "Exception:" + ex.ToString());

            }
        }

    }
}
