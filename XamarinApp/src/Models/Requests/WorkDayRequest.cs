/*
 * Records a workday state change for a driver in WorkDayRequestTable: time, state code, device
 * identifier, coordinates, cleanliness and fuel flags, and the structure date. It declares no
 * primary key, so identical rows can coexist.
 */
using SQLite;
using System;

namespace XamarinApp.Models.Requests
{
    [Preserve(AllMembers = true)]
    [Table("WorkDayRequestTable")]
    public class WorkDayRequest
    {
        public long IdConductor { get; set; }

        public DateTime FechaHora { get; set; }

        public long Estado { get; set; }

        public string EMAI_ANDROIDID { get; set; }

        public string LAT { get; set; }

        public string LON { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime LastSync { get; set; }

        public bool IsClean { get; set; }

        public bool IsFuelFull { get; set; }

        public DateTime FechaEstructura { get; set; }
    }
}
