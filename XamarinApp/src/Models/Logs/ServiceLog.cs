/*
 * Logs a service state change in ServiceLogTable: header and driver ids, time, state code,
 * coordinates, notes, an event string and kilometres. It declares no primary key, so identical
 * rows can coexist.
 */
using SQLite;
using System;

namespace XamarinApp.Models.Logs
{
    [Preserve(AllMembers=true)]
    [Table("ServiceLogTable")]
    public class ServiceLog
    {
        public long IdCabecera { get; set; }

        public long IdConductor { get; set; }

        public DateTime FechaHora { get; set; }

        public long Estado { get; set; }

        public string LAT { get; set; }

        public string LON { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime LastSync { get; set; }

        public string notas { get; set; }

        public string evento { get; set; }

        public int kms { get; set; }
    }
}
