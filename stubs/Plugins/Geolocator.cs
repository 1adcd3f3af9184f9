// Stand-in for Plugin.Geolocator (not served here): geolocation is available only when the host
// gives the device a position (see Xamarin.Essentials.Geolocation.Position).
using System;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position() { }
        public Position(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public DateTimeOffset Timestamp { get; set; }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position) { Position = position; }
        public Position Position { get; }
    }

    public class PositionErrorEventArgs : EventArgs
    {
        public PositionErrorEventArgs(string error) { Error = error; }
        public string Error { get; }
    }
}

namespace Plugin.Geolocator
{
    public class CrossGeolocator
    {
        public static bool IsSupported => true;
        public static CrossGeolocator Current { get; } = new CrossGeolocator();
        public bool IsGeolocationAvailable { get; set; }
        /// <summary>
        /// This mirrors IsGeolocationAvailable, which the host sets, while the plugin reads the
        /// device's location setting.
        /// </summary>
        public bool IsGeolocationEnabled => IsGeolocationAvailable;
    }
}
