/*
 * Links a vehicle, a breakdown, a driver and a company by their ids for a new breakdown report.
 */
namespace XamarinApp.Models.Requests
{
    public class NuevaAveriaRequest
    {
        public long IdVehiculo { get; set; }

        public long IdAveria { get; set; }

        public long IdConductor { get; set; }

        public long IdEmpresa { get; set; }
    }
}
