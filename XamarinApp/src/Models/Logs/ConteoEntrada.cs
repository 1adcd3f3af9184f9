/*
 * Stores one passenger and equipment count per breakdown in ConteoEntradaTable, together with the
 * stop, client, time, coordinates, sync time and a registered flag.
 */
using SQLite;
using System;

namespace XamarinApp.Models.Logs
{
    [Preserve(AllMembers = true)]
    [Table("ConteoEntradaTable")]
    public class ConteoEntrada
    {
        public long IdAlbaranCabecera { get; set; }

        /// <summary>
        /// IdDesglose is the key, so a second count for the same breakdown cannot sit beside the
        /// first as a separate row.
        /// </summary>
        [PrimaryKey]
        public long IdDesglose { get; set; }

        public string CodigoPuntoRecogida { get; set; }

        public string NombreCliente { get; set; }

        public int Ad { get; set; }

        public int Ni { get; set; }

        public int Bb { get; set; }

        public int Bici { get; set; }

        public int Golf { get; set; }

        public int SillaRuedas { get; set; }

        public int SillaBebe { get; set; }

        public int SillaNinos { get; set; }
        
        public int Elevador { get; set; }

        public DateTime FechaHora { get; set; }

        public DateTime LastSync { get; set; }

        public string LAT { get; set; }

        public string LON { get; set; }

        public bool Registrado { get; set; }
    }
}
