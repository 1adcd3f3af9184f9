/*
 * Plain garage record with company, municipality and zone ids, open and structure flags, and a map
 * position.
 */
namespace XamarinApp.Models
{
    public class Garaje
    { 
          public long Id { get; set; }
          public string Codigo { get; set; }
          public string Descripcion { get; set; }
          public long IdEmpresa { get; set; }
          public bool Abierto { get; set; }
          public bool Estructura { get; set; }
          public long IdMunicipio { get; set; }
          public long IdZonaFisica { get; set; }
          /// <summary>
          /// Coordinates are single-precision floats, good to about seven significant digits.
          /// </summary>
          public float Latitud { get; set; }
          public float Longitud { get; set; }
    }
}
