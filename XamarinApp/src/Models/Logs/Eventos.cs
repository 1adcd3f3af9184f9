/*
 * Holds five event identifier strings for service progress as public static fields. They run from
 * departing to the pickup, through a customer no-show, to arriving at the dropoff.
 */
namespace XamarinApp.Models.Logs
{
    public static class Eventos
    {
        // Eventos servicios
        public static string DIRIGIENDOSE_A_RECOGIDA = "DRIVER_DEPARTED_TO_PICKUP";
        public static string LLEGADA_A_RECOGIDA = "DRIVER_ARRIVED_AT_PICKUP";
        public static string CLIENTE_NO_PRESENTADO = "DRIVER_SUBMITTED_CUSTOMER_NO_SHOW";
        public static string DIRGIENDOSE_A_DEJADA = "DRIVER_DEPARTED_TO_DROPOFF";
        public static string LLEGADA_A_DEJADA = "DRIVER_ARRIVED_AT_DROPOFF";
    }
}
