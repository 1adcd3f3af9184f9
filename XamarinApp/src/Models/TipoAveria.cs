/*
 * A breakdown type with its id, company id and description.
 */
namespace XamarinApp.Models
{
    public class TipoAveria
    {
        public long Id { get; set; }

        public long IdEmpresa { get; set; }

        public string Descripcion { get; set; }
    }
}
