/*
 * Breakdown report record whose defaults make a new instance usable before any field is set.
 */
using System;

namespace XamarinApp.Models
{
    public class Averias
    {
        /// <summary>
        /// Both Ids start at -1 rather than zero, and Fecha starts at today's local date with a
        /// midnight time.
        /// </summary>
        public long Id { get; set; } = -1;
        public long IdEmpresa { get; set; } = -1;
        public DateTime Fecha { get; set; } = DateTime.Today;
        public string DescripcionAveria { get; set; } = "";
        public string NumeroVehiculo { get; set; } = "";
        public string MatriculaVehiculo { get; set; } = "";
    }
}
