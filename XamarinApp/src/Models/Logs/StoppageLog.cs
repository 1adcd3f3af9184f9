/*
 * Logs an action at a stop in StoppageLogTable: ids, time, coordinates, notes, passenger and
 * equipment counts, an optional image and an event string. It declares no primary key.
 */
using SQLite;
using System;

namespace XamarinApp.Models.Logs
{
    [Preserve (AllMembers = true)]
    [Table("StoppageLogTable")]
    public class StoppageLog
    {
        /// <summary>
        /// Ids default to -1 and dates to 1900-01-01, so an unset id reads -1 and an unset date
        /// reads 1900-01-01 rather than 0 or DateTime.MinValue.
        /// </summary>
        public long IdCabecera { get; set; } = -1;

        public long IdParada { get; set; } = -1;

        public long IdConductor { get; set; } = -1;

        public DateTime FechaHora { get; set; } = new DateTime(1900, 1, 1);

        public string ArchivoImagen { get; set; } = "";

        public string LAT { get; set; } = "";

        public string LON { get; set; } = "";

        public string Notas { get; set; } = "";

        public DateTime DateCreated { get; set; } = new DateTime(1900, 1, 1);

        public DateTime LastSync { get; set; } = new DateTime(1900, 1, 1);

        public long Ad { get; set; }

        public long Ni { get; set; }

        public long Bb { get; set; }
        
        public long Golf { get; set; }

        public long Bici { get; set; }

        public long SillaRuedas { get; set; }

        public long SillaBebes { get; set; }

        public long SillaNinos { get; set; }

        public long Elevador { get; set; }

        public byte[] ImageStream { get; set; }

        public string evento { get; set; } = "";

        /// <summary>
        /// sync starts true here, whereas Stoppage.sync starts false.
        /// </summary>
        public bool sync { get; set; } = true;
    }
}
