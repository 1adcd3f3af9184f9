/*
 * Reads the device position, preferring a fresh medium-accuracy fix and falling back to the last
 * known one. Callers always receive a Location and never an exception from this class.
 */
using System;
using System.Threading.Tasks;
using Plugin.Geolocator;
using Xamarin.Essentials;
using System.Threading;
using Location = Xamarin.Essentials.Location;
namespace XamarinApp.Services
{
    public static class GeolocationService
    {
        public static bool IsLocationAvailable()
        {
            // On platforms the Geolocator plugin does not support, availability is reported as
            // false without touching Current.
            if (!CrossGeolocator.IsSupported)
                return false;

            return CrossGeolocator.Current.IsGeolocationAvailable;
        }

        public static async Task<Location> GetCurrentLocation()
        {
            try
            {
                Location location;


                if (IsLocationAvailable())
                {
                    var cancellationTokenSource = new CancellationTokenSource();
                    // Waits at most two seconds for a fix, and a null result falls through to the
                    // cached last known position.
                    var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(2));
                    location = await Geolocation.GetLocationAsync(request, cancellationTokenSource.Token)
                               ?? await Geolocation.GetLastKnownLocationAsync();



                    if (location == null)
                        throw new Exception("No hay ubicacion disponible");

                    return location;
                }
                else
                {
                    // When location is unavailable, only the cached position is tried and no fresh
                    // fix is requested.
                    location = await Geolocation.GetLastKnownLocationAsync();

                    if (location == null)
                        throw new Exception("No hay ubicacion disponible");
                    return location;

                }

            }
            catch (Exception ex)
            {

                // Every failure, including having no position at all, yields zero latitude,
                // longitude, altitude and accuracy, so callers can only tell it apart by those
                // zero values.
                return new Location { Latitude = 0, Altitude = 0, Accuracy = 0, Longitude = 0 };


            }
        }
    }
}
