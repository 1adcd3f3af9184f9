/*
 * Holds one assigned transfer service in ServiceTable: driver, company, client, tour operator,
 * vehicle, route, passenger and equipment counts, progress flags and display colours. Read-only
 * properties derive display text and visibility flags from the stored fields. Having no setter,
 * they are not mapped to columns by SQLite-net and are recomputed on every read. IsServiceStarted
 * and IsServiceDone drive which list template ServiceDataTemplateSelector picks.
 */
using DevExpress.XamarinForms.CollectionView;
using SQLite;
using System;
using Xamarin.Forms;
using XamarinApp.Services;
using XamarinApp.Utils;

namespace XamarinApp.Models
{
    [Preserve(AllMembers = true)]
    [Table("ServiceTable")]
    public class Service
    {
        /// <summary>
        /// The key is not auto-incremented, so Id must be set before insert, and a second row with
        /// the same Id conflicts.
        /// </summary>
        [PrimaryKey]
        public long Id { get; set; }

        public long IdConductor { get; set; }

        public string CodConductor { get; set; }

        public string NomConductor { get; set; } = "";

        public long IdEmpresa { get; set; }

        public string Parte { get; set; }

        public DateTime FechaServicio { get; set; }

        public DateTime FechaEstructura { get; set; }

        /// <summary>
        /// Formats HoraInicio as zero-padded hours and minutes with an H suffix. For example, 7:05
        /// gives 07:05H, and the default 1900 value gives 00:00H.
        /// </summary>
        public string HoraMostrar => HoraInicio.Hour.ToString().PadLeft(2, '0') + ":" + HoraInicio.Minute.ToString().PadLeft(2, '0') + "H";

        /// <summary>
        /// Day and month of FechaEstructura; for example, 3 March gives 03/03.
        /// </summary>
        public string FechaMostrar => FechaEstructura.ToString("dd/MM") ?? "";

        /// <summary>
        /// True for any non-null, non-empty text, including whitespace only.
        /// </summary>
        public bool ObservacionesMostrar => Observaciones != null && Observaciones.Length > 0;

        public DateTime HoraPrimerVuelo { get; set; }

        public string CodTTOO { get; set; } = "";

        public string NomTTOO { get; set; } = "";

        public string NomTTOOMostrar { get; set; } = "";

        public string CodCliente { get; set; } = "";

        public string NomCliente { get; set; } = "";

        public string NomClienteMostrar { get; set; } = "";

        /// <summary>
        /// When both parts are empty, as they are by default, this yields a lone hyphen.
        /// </summary>
        public string ClienteMostrar => NomCliente + "-" + CIFCliente;

        public string CodServicio { get; set; } = "";

        public string CodServicioMostrar { get; set; } = "";

        public string DescServicio { get; set; } = "";

        public string Observaciones { get; set; } = "";

        public string CodZonaFisica { get; set; } = "";

        public string LugarPresentacion { get; set; } = "";

        public string LugarPresentacionMostrar { get; set; } = "";

        public string NumVehiculo { get; set; } = "";

        /// <summary>
        /// Example: vehicle 12 with plate 1234ABC gives 12/1234ABC.
        /// </summary>
        public string InfoVehiculo => NumVehiculo + "/" + Matricula;

        public string Vuelos { get; set; } = "";

        public string CodZonaTrabajo { get; set; } = "";

        public DateTime HoraInicio { get; set; } = new DateTime(1900,1,1,0,0,0);

        public string CodOrigenDestino { get; set; } = "";

        public string DescOrigenDestino { get; set; } = "";

        public string CodFinalizacion { get; set; } = "";

        public string DescFinalizacion { get; set; } = "";

        /// <summary>
        /// The template selector checks IsServiceDone before IsServiceStarted, so a done service
        /// shows as finished even if the started flag is still set.
        /// </summary>
        public bool IsServiceDone { get; set; } = false;

        public bool IsServiceStarted { get; set; } = false;

        public string Garaje { get; set; } = "";

        public string HoraFin { get; set; } = "";

        public string Viravanti { get; set; } = "";

        public string IdAgrupacion { get; set; } = "";

        public string CIFCliente { get; set; } = "";

        public string Matricula { get; set; } = "";

        public bool ApiBooking { get; set; } = false;

        public bool EnviadoBooking { get; set; } = false;

        public string ReferenciaCliente { get; set; } = "";

        public string Letreros { get; set; } = "";

        public string ColorEstado { get; set; } = "#50000000";

        public string ColorServicio { get; set; } = "";

        public string ColorCambios { get; set; } = "White";

        public string ColorFondo { get; set; } = "White";

        public string ColorTexto { get; set; } = "Gray";

        public int Bicicletas { get; set; }

        /// <summary>
        /// Each ...Mostrar flag is true only for a count above zero, so zero or negative counts
        /// hide the item.
        /// </summary>
        public bool BicicletasMostrar => Bicicletas > 0;

        public int Golf { get; set; }

        public bool GolfMostrar => Golf > 0;

        public int SillasBebes { get; set; }

        public bool SillasBebesMostrar => SillasBebes > 0;

        public int SillasRuedas { get; set; }

        public bool SillasRuedasMostrar => SillasRuedas > 0;

        public int Adultos { get; set; }

        public int Ninos { get; set; }

        public int Bebes { get; set; }

        public string AgruparHoteles { get; set; } = "";

        public string NombreServicio { get; set; } = "";

        public int SillaNinos { get; set; }

        public bool SillaNinosMostrar => SillaNinos > 0;

        public int Elevador { get; set; }

        public bool ElevadorMostrar => Elevador > 0;

        public int TipoServicio { get; set; }

        public bool Minusvalido { get; set; }
        
        public DateTime HoraInicioEstimada { get; set; }

        public string HoraInicioEstimadaMostrar => HoraInicioEstimada.ToString("HH:mm");

        /// <summary>
        /// Only the hour is tested, so an estimate such as 00:30 counts as not set and stays
        /// hidden, while 01:00 is shown.
        /// </summary>
        public bool VerHoraInicioEstimada => HoraInicioEstimada.Hour > 0;

        public bool Anexos { get; set; }

        public int kms { get; set; } = 0;

        public bool VerLetreros => Letreros.Length > 0;

        /// <summary>
        /// Reads the current driver's company twice per access. It is true only when the converted
        /// id equals 62 or 22.
        /// </summary>
        public bool VerNombreSuplementos => General.ConvertObject<long>(AppService.GetConductor().IdEmpresa, -1) == 62 || General.ConvertObject<long>(AppService.GetConductor().IdEmpresa, -1) == 22;

        public bool NotificarCobro { get; set; }

        public bool MostrarDatosProveedor { get; set; }
    }
}
