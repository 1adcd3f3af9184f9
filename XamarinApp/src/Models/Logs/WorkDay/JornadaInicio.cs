/*
 * Defines the SQLite-net table models for starting a workday. JornadaInicioConf holds a company's
 * start-of-day settings, linked through IdEmpresa, and JornadaInicioDetalle holds a driver's start
 * record for a workday, with vehicle checks, position, time and sync timestamps.
 */
using System;
using SQLite;

namespace XamarinApp.Models.Logs.WorkDay
{
    [Preserve(AllMembers = true)]
    [Table("JornadaIncioConfTable")]
    public class JornadaInicioConf
    {
        [PrimaryKey]
        public long Id { get; set; }

        public long IdEmpresa { get; set; }

        public bool VehiculoLimpio { get; set; }
        public bool VehiculoRepostado { get; set; }

        public bool PedirParking { get; set; }

        public bool restriccion_servicios { get; set; }

        public bool DetalleDiaSiguiente { get; set; }

        public bool InicioEnGaraje { get; set; }
    }

    [Preserve(AllMembers = true)]
    [Table("JornadaInicioDetalleTable")]
    public class JornadaInicioDetalle
    {
        public JornadaInicioDetalle()
        {
            
        }

        /// <summary>
        /// Sets only the driver; Id, IdJornada and the timestamps keep their defaults until
        /// assigned.
        /// </summary>
        public JornadaInicioDetalle(long idCondcutor)
        {
            IdConductor = idCondcutor;
        }

        public long Id { get; set; }

        public long IdJornada { get; set; }

        /// <summary>
        /// Driver's answers for the checks that JornadaInicioConf names the same way.
        /// </summary>
        public bool VehiculoLimpio { get; set; }
        public bool VehiculoRepostado { get; set; }

        public long IdConductor { get; set; }

        /// <summary>
        /// Coordinates are kept as text, not numbers.
        /// </summary>
        public string LAT { get; set; }

        public string LON { get; set; }

        public DateTime FechaHora { get; set; }

        public DateTime LastSync { get; set; }

        public DateTime DateCreated { get; set; }

        public bool HasDetails { get; set; }

        public DateTime FechaEstructura { get; set; }
    }
}
