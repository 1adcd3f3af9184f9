/*
 * An error report with title, body, app version and platform. FechaHora defaults to the local time
 * when the object is created.
 */
using System;

namespace XamarinApp.Models.Requests
{
    public class ErrorRequest
    {
        public string Titulo { get; set; }

        public string Cuerpo { get; set; }

        public DateTime FechaHora { get; set; } = DateTime.Now;

        public DateTime LastSynced { get; set; }

        public string VersionApp { get; set; }

        public string Plataforma { get; set; }
    }
}
