/*
 * Keeps a driver's daily work record in RegistroHMDTable: luggage, allowance, maintenance minutes,
 * kilometres and special equipment counts, plus the workday and break start and end times.
 */
using SQLite;
using System;
using Xamarin.Forms;

namespace XamarinApp.Models
{
    [Preserve(AllMembers = true)]
    [Table("RegistroHMDTable")]
    public class RegistroHMD
    {
        /// <summary>
        /// SQLite assigns this on insert.
        /// </summary>
        [PrimaryKey,AutoIncrement]
        public long Id { get; set; }

        public long IdConductor { get; set; }

        public long IdEmpresa { get; set; }

        public int Maletas { get; set; }

        public int Dietas { get; set; }

        public int MinutosMantenimiento { get; set; }

        public int Kilometros { get; set; }
        
        public int SillasElevadores { get; set; }

        public int SillaPMR { get; set; }

        public int EquipajeEspecial { get; set; }

        public int Bicicletas { get; set; }

        public DateTime LastSync { get; set; }

        public DateTime FechaHoraCreacion { get; set; }

        /// <summary>
        /// These five dates start at 1900-01-01, so a time not yet assigned reads back as that
        /// fixed date rather than DateTime.MinValue.
        /// </summary>
        public DateTime FechaEstructura { get; set; } = new DateTime(1900, 1, 1);

        public DateTime FechaInicioJornada { get; set; } = new DateTime(1900, 1, 1);

        public DateTime FechaInicioDescanso { get; set; } = new DateTime(1900, 1, 1);

        public DateTime FechaFinDescanso { get; set; } = new DateTime(1900, 1, 1);

        public DateTime FechaFinJornada { get; set; } = new DateTime(1900, 1, 1);
    }
}
