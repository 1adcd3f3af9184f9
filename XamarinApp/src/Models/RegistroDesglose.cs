/*
 * Stores one registered passenger and luggage breakdown for a pickup stop in
 * RegistroDesgloseTable. Each row is tied to a header, a breakdown and a stop by id, and also
 * holds the driver, time, coordinates, sync time and state colour.
 */
using SQLite;
using System;

namespace XamarinApp.Models
{
    [Preserve(AllMembers = true)]
    [Table("RegistroDesgloseTable")]
    public class RegistroDesglose
    {
        /// <summary>
        /// SQLite assigns Id on insert, and SQLite-net writes it back to the object.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        public long IdCabecera { get; set; }

        public long IdDesglose { get; set; }

        public long IdParada { get; set; }

        public int PaxAdultos { get; set; } = 0;

        public int PaxNinos { get; set; } = 0;

        public int PaxBebes { get; set; } = 0;

        public int Bicicletas { get; set; } = 0;

        /// <summary>
        /// Each ...Mostrar flag here is a stored column set apart from its count. In Service the
        /// same flags are computed from count &gt; 0.
        /// </summary>
        public bool BicicletasMostrar { get; set; }

        public int Golf { get; set; } = 0;

        public bool GolfMostrar { get; set; }

        public int SillaBebes { get; set; } = 0;

        public bool SillaBebesMostrar { get; set; }

        public int SillaRuedas { get; set; } = 0;

        public bool SillaRuedasMostrar { get; set; }

        public int SillaNinos { get; set; } = 0;

        public bool SillaNinosMostrar { get; set; }

        public int Elevador { get; set; } = 0;

        public bool ElevadorMostrar { get; set; }

        public long IdConductor { get; set; }

        public DateTime FechaHora { get; set; }

        public string LAT { get; set; }

        public string LON { get; set; }

        public DateTime LastSync { get; set; }

        public string NombreCliente { get; set; }

        public string CodigoPuntoRecogida { get; set; }

        public bool IsRegistrado { get; set; }

        public bool Confirmado { get; set; }

        public string ColorEstado { get; set; } = "#FF9A31";

        public string ClienteAgencia { get; set; }
    }
}
