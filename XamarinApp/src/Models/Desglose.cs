/*
 * SQLite-net entity for one pickup breakdown line, stored in DesgloseTable: passenger counts by
 * type, flight and pickup times, booking data and extra equipment.
 */
using SQLite;
using System;

namespace XamarinApp.Models
{
    [Preserve(AllMembers = true)]
    [Table("DesgloseTable")]
    public class Desglose
    {
        /// <summary>
        /// Id is supplied by the caller rather than generated, so inserting two lines with the same
        /// Id collides.
        /// </summary>
        [PrimaryKey]
        public  long Id { get; set; }
        public  long IdAlbaranCabecera { get; set; }
        public  string CodigoPuntoRecogida { get; set; }
        public  string DescPuntoRecogida { get; set; }
        public  string CodTTOO { get; set; }
        public  int PaxAdultos { get; set; }
        public  int PaxNinos { get; set; }
        public  int PaxBebes { get; set; }
        public  int PaxAdultosInvitados { get; set; }
        public  int PaxNinosInvitados { get; set; }
        public  DateTime FechaHoraVuelo { get; set; }
        /// <summary>
        /// Builds a zero-padded HH:mm string from the flight time, read-only and recomputed on each
        /// read. Example: 09:05 gives Hour 9 padded to "09" and Minute 5 padded to "05", so
        /// "09:05". Seconds and date are dropped.
        /// </summary>
        public  string HoraVueloMostrar { get { return FechaHoraVuelo.Hour.ToString().PadLeft(2, '0') + ":" + FechaHoraVuelo.Minute.ToString().PadLeft(2, '0'); } }
        public  DateTime FechaHoraRecogida { get; set; }
        public  string Observaciones { get; set; }
        public  string NumVuelo { get; set; }
        public  string NombreCliente { get; set; }
        public  string Reserva { get; set; }
        public  string Zona { get; set; }
        public  int Orden { get; set; }
        public  bool IsRegistrado { get; set; }
        public  int HecheckinForm { get; set; }
        /// <summary>
        /// Each equipment count is paired with a separate bool, and nothing in this class derives
        /// the bool from the count.
        /// </summary>
        public  int Bicicletas { get; set; }
        public  bool BicicletasMostrar { get; set; }
        public  int Golf { get; set; }
        public  bool GolfMostrar { get; set; }
        public  int SillaBebes { get; set; }
        public  bool SillaBebesMostrar { get; set; }
        public  int SillaRuedas { get; set; }
        public  bool SillaRuedasMostrar { get; set; }
        public  int SillaNinos { get; set; }
        public  bool SillaNinosMostrar { get; set; }
        public  int Elevador { get; set; }
        public  bool ElevadorMostrar { get; set; }
        public  string ClienteAgencia { get; set; }
        /// <summary>
        /// Hex color string that applies until a caller sets another one.
        /// </summary>
        public string ColorEstado { get; set; } = "#FF9A31";

    }
}
