/*
 * Defines two SQLite-net table models for closing a workday. JornadaFinConf holds one company's
 * settings, keyed by Id and linked through IdEmpresa, and its boolean flags and integer limits say
 * which end-of-day fields apply. JornadaFinDetalle holds what a driver recorded, tied to a workday
 * through IdJornada and to the driver through IdConductor, with its time, coordinates and sync
 * timestamps.
 */
using System;
using SQLite;

namespace XamarinApp.Models.Logs.WorkDay
{
    /// <summary>
    /// Preserve keeps every member through linking, since SQLite-net reads and writes these
    /// properties by reflection.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Table("JornadaFinConfTable")]
    public class JornadaFinConf
    {
        [PrimaryKey]
        public long Id { get; set; }

        public long IdEmpresa { get; set; }

        public bool Horas { get; set; }
        public bool Minutos { get; set; }
        public bool Maletas { get; set; }
        public bool Dietas { get; set; }
        public bool BicisGolf { get; set; }
        public bool Observaciones { get; set; }
        public bool Vehiculo { get; set; }

        public bool Parking { get; set; }

        public bool HMDNorbebex { get; set; }

        /// <summary>
        /// Integer limits stored next to the on/off flags; this class only stores them.
        /// </summary>
        public int MaxMaletas { set; get; }

        public int MaxDietas { set; get; }

        public bool InicioJornada { get; set; }

        public bool FinJornada { get; set; }

        public bool Descanso { get; set; }

        public bool Averias { get; set; }

        public bool MinutosMantenimiento { get; set; }

        public bool BeldeLix { get; set; }

        public bool HMDCierreDia { get; set; }

        public bool KmsPorServicio { get; set; }
    }

    [Preserve(AllMembers = true)]
    [Table("JornadaFinDetalleTable")]
    public class JornadaFinDetalle
    {
        /// <summary>
        /// SQLite-net creates rows through a public parameterless constructor when reading this
        /// table.
        /// </summary>
        public JornadaFinDetalle()
        {
            
        }

        public JornadaFinDetalle(long idConductor)
        {
            IdConductor = idConductor;
        }

        public long Id { get; set; }

        public long IdJornada { get; set; }

        public int Horas { get; set; }
        public int Minutos { get; set; }
        public int Maletas { get; set; }
        public int Dietas { get; set; }
        public int BicisGolf { get; set; }

        /// <summary>
        /// A flag only; the note text itself goes in Notas.
        /// </summary>
        public bool Observaciones { get; set; }

        public string Notas { get; set; }

        public int Vehiculo { get; set; }

        public int Parking { get; set; }

        public long IdConductor { get; set; }

        public DateTime FechaHora { get; set; }

        public string LAT { get; set; }

        public string LON { get; set; }

        public DateTime LastSync { get; set; }

        public DateTime DateCreated { get; set; }

        public bool HasDetails { get; set; }

        public DateTime FechaEstructura { get; set; }
    }
}
