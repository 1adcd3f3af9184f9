/*
 * A vehicle whose ids default to -1. MatriculaNumero joins number and plate, so 12 and 1234ABC
 * give 12 // 1234ABC.
 */
namespace XamarinApp.Models
{
    public class Vehiculo
    {
        public long Id { get; set; } = -1;

        public long IdEmpresa { get; set; } = -1;

        public string Matricula { get; set; } = "";

        public string Numero { get; set; } = "";

        public string MatriculaNumero => Numero + " // " + Matricula;
    }
}
