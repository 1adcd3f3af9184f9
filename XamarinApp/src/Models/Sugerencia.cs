/*
 * A driver suggestion stored in SugerenciaTable, keyed by an id that is not auto-incremented, with
 * driver, company, a version string and the text.
 */
using SQLite;

namespace XamarinApp.Models
{
    [Preserve(AllMembers = true)]
    [Table("SugerenciaTable")]
    public class Sugerencia
    {
        [PrimaryKey]
        public long id { get; set; }

        public long idConductor { get; set; }

        public long idEmpresa { get; set; }

        public string version { get; set; }

        public string texto { get; set; }
    }
}
