/*
 * Carries a driver's workday and break start and end times, plus maintenance minutes, luggage,
 * allowances, equipment counts and kilometres. Its numeric fields share names with RegistroHMD,
 * but it has no ids or sync dates.
 */
using System;

namespace XamarinApp.Models.Requests
{
    public class BeldeLixRequest
    {
        public DateTime InicioJornada { get; set; }

        public DateTime FinJornada { get; set; }

        public DateTime InicioDescanso { get; set; }

        public DateTime FinDescanso { get; set; }

        public int MinutosMantenimiento { get; set; }

        public int Maletas { get; set; }

        public int Dietas { get; set; }
        
        public int SillasElevadores { get; set; }

        public int SillaPMR { get; set; }

        public int EquipajeEspecial { get; set; }

        public int Kilometros { get; set; }

        public int Bicicletas { get; set; }
    }
}
