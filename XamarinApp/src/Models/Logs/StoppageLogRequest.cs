/*
 * Builds the upload form of a StoppageLog by copying its ids, time and counts and turning its
 * image bytes into Base64 text. Passing null throws on the first property read.
 */
using SQLite;
using System;

namespace XamarinApp.Models.Logs
{
    public class StoppageLogRequest
    {
        public long IdCabecera { get; set; } = -1;

        public long IdParada { get; set; } = -1;

        public long IdConductor { get; set; } = -1;

        public DateTime FechaHora { get; set; } = new DateTime(1900, 1, 1);

        public string LAT { get; set; } = "";

        public string LON { get; set; } = "";

        public string Notas { get; set; } = "";

        public long Ad { get; set; }

        public long Ni { get; set; }

        public long Bb { get; set; }
        
        public long Golf { get; set; }

        public long Bici { get; set; }

        public long SillaRuedas { get; set; }

        public long SillaBebes { get; set; }

        public long SillaNinos { get; set; }

        public long Elevador { get; set; }

        public string evento { get; set; } = "";

        public byte[] ImageStream { get; set; }

        public string ImageStreamBase64 { get; set; } = "";

        /// <summary>
        /// ArchivoImagen, DateCreated, LastSync and sync have no counterpart here, so they are not
        /// carried over.
        /// </summary>
        public StoppageLogRequest(StoppageLog stoppageLog)
        {
            this.IdCabecera = stoppageLog.IdCabecera;
            this.IdParada = stoppageLog.IdParada;
            this.IdConductor = stoppageLog.IdConductor;
            this.FechaHora = stoppageLog.FechaHora;
           
            this.Ad = stoppageLog.Ad;
            this.Ni = stoppageLog.Ni;
            this.Bb = stoppageLog.Bb;
            
            this.Golf = stoppageLog.Golf;
            this.Bici = stoppageLog.Bici;

            this.SillaRuedas = stoppageLog.SillaRuedas;
            this.SillaBebes = stoppageLog.SillaBebes;

            this.SillaNinos = stoppageLog.SillaNinos;
            this.Elevador = stoppageLog.Elevador;

            // Non-empty bytes become ImageStreamBase64; for example, bytes 1, 2, 3 give AQID.
            // ImageStream is emptied in both branches, so only the text carries the image.
            // ImageStreamBase64 stays empty when there is no image.
            if (stoppageLog.ImageStream != null && stoppageLog.ImageStream.Length > 0)
            {
                var base64Str = Convert.ToBase64String(stoppageLog.ImageStream);
                this.ImageStreamBase64 = base64Str;
                this.ImageStream = new byte[0];
            }
            else
            {
                this.ImageStream = new byte[0];
            }

            // Each of these four strings is copied only when non-null. Otherwise the empty default
            // stays, so the request never carries null for them.
            if (stoppageLog.LAT != null)
            {
                this.LAT = stoppageLog.LAT;
            }

            if (stoppageLog.LON != null)
            {
                this.LON = stoppageLog.LON;
            }

            if (stoppageLog.Notas != null)
            {
                this.Notas = stoppageLog.Notas;
            }

            if (stoppageLog.evento != null)
            {
                this.evento = stoppageLog.evento;
            }
        }
    }
}
