/*
 * SQLite-net entity for the driver, stored in ConductorTable with one row per IDconductor and
 * holding the driver's company, supplier and booking data.
 */
using SQLite;

namespace XamarinApp.Models
{
    /// <summary>
    /// Preserve keeps every member through linking, so the property-based table mapping still finds
    /// them at runtime.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Table("ConductorTable")]
    public class Conductor
    {
        /// <summary>
        /// The key is not auto-incremented, so the caller must supply IDconductor, and two rows
        /// with the same value collide.
        /// </summary>
        [PrimaryKey]
        public long IDconductor { get; set; }
        public  long IdProveedor { get; set; }
        public  long IdEmpresa { get; set; }
        public  long Codigo { get; set; }
        public  string Nombre { get; set; }
        public  string Apellidos { get; set; }
        public  string Usuario { get; set; }
        public  string ConnectionString { get; set; }
        public  string Empresa { get; set; }
        public  string CIFEMPRESA { get; set; }
        public  string DocumentoIdentidad { get; set; }
        public  bool Descanso { get; set; }
        public string IdBooking { get; set; }
        public bool OrigenComoDestino { get; set; }
        public int MinutosFinalizacion { get; set; }

    }
}
