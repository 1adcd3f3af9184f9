/*
 * Stores a parking spot and vehicle number for a Parte, with its date and its creation and sync
 * times.
 */
using SQLite;
using System;

namespace XamarinApp.Models.Requests
{
    [Preserve(AllMembers = true)]
    [Table("PlazaParkingTable")]
    public class PlazaParkingRequest
    {
        public long IdEmpresa { get; set; }

        /// <summary>
        /// Parte is the key, so only one parking row exists per Parte value.
        /// </summary>
        [PrimaryKey]
        public string Parte { get; set; }
        public string PlazaParking { get; set; }

        public string NumVehiculo { get; set; }

        public DateTime FechaParte { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime LastSync { get; set; }
    }
}
