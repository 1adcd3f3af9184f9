/*
 * Holds one pickup stop in StoppageTable, linked to its header through IdAlbaranCabecera. It
 * carries the pickup point, passenger counts, flight and client details, coordinates, an optional
 * image and state flags. Counts come in two forms: stored display strings such as AdultosMostrar,
 * and integer counts whose Ver flags are computed on read. StopaggeDataTemplateSelector reads
 * IsStopaggeDone, the equipment counts, CodigoPuntoRecogida and IdAlbaranCabecera to pick a
 * template.
 */
using SQLite;
using System;
using Xamarin.Forms;
using XamarinApp.Services;
using XamarinApp.Utils;

namespace XamarinApp.Models
{
    [Preserve(AllMembers = true)]
    [Table("StoppageTable")]
    public class Stoppage
    {
        /// <summary>
        /// Not auto-incremented, so Id must be set before insert.
        /// </summary>
        [PrimaryKey]
        public long Id { get; set; }

        public long IdAlbaranCabecera { get; set; }

        public string CodigoPuntoRecogida { get; set; } = "";

        public string DescPuntoRecogida { get; set; } = "";

        public string PuntoRecogidaMostrar { get; set; } = "";

        public string CodTTOO { get; set; } = "";

        public long PaxAdultos { get; set; } = 0;

        public long PaxNinos { get; set; } = 0;

        public long PaxBebes { get; set; } = 0;

        /// <summary>
        /// These strings are stored as given and are not derived from the numeric counts above.
        /// </summary>
        public string AdultosMostrar { get; set; } = "";

        public string NinosMostrar { get; set; } = "";

        public string BebesMostrar { get; set; } = "";

        public long PaxAdultosInvitados { get; set; } = 0;

        public long PaxNinosAdultos { get; set; } = 0;

        public string BicisMostrar { get; set; } = "";

        public string GolfMostrar { get; set; } = "";

        public string SillitasMostrar { get; set; } = "";

        public string RuedasMostrar { get; set; } = "";

        public string SillaNinoMostrar { get; set; } = "";

        public string ElevadorMostrar { get; set; } = "";

        public string Observaciones { get; set; } = "";

        public DateTime FechaHoraVuelo { get; set; }

        public DateTime FechaHoraRecogida { get; set; }

        public long Orden { get; set; }

        public bool IsStopaggeDone { get; set; } = false;

        public bool IsSelected { get; set; } = false;

        public bool sync { get; set; } = false;

        public int Bicicletas { get; set; }

        /// <summary>
        /// Ver flags are true only for counts above zero. Lacking setters, they are not columns.
        /// </summary>
        public bool VerBicis => Bicicletas > 0;

        /// <summary>
        /// True only when the current driver's converted company id equals 62 or 22; re-evaluated
        /// on each read.
        /// </summary>
        public bool VerNombreSuplementos => General.ConvertObject<long>(AppService.GetConductor().IdEmpresa, -1) == 62 || General.ConvertObject<long>(AppService.GetConductor().IdEmpresa, -1) == 22;

        public int Golf { get; set; }

        public bool VerGolf => Golf > 0;

        public int SillaBebes { get; set; }

        public bool VerSillaBebes => SillaBebes > 0;

        public int SillaRuedas { get; set; }

        public bool VerSillaRuedas => SillaRuedas > 0;

        public int SillaNinos { get; set; }

        public bool VerSillaNinos => SillaNinos > 0;

        public int Elevador { get; set; }

        public bool VerElevador => Elevador > 0;

        public string NumVuelo { get; set; } = "";

        public string NombreCliente { get; set; } = "";

        public string Reserva { get; set; } = "";

        public string Zona { get; set; } = "";

        /// <summary>
        /// Raw image bytes kept with the stop; SQLite-net stores a byte array as a blob.
        /// </summary>
        public byte[] ImageStream { get; set; }

        public string Latitud { get; set; } = "";

        public string Longitud { get; set; } = "";

        public string ColorEstado { get; set; } = "#50000000";

        public string ClienteAgencia { get; set; } = "";
    }
}
