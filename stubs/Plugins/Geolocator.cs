// Stand-in for Plugin.Geolocator (not served here): there is no GPS, so it reports that
// geolocation is not available.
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
        public bool IsGeolocationAvailable => false;
        public bool IsGeolocationEnabled => false;
    }
}
