// Stand-in for Xamarin.Essentials (its served build throws off a device): the network counts as
// online (the app's own probe of the server then decides), the GPS fix is the position the host
// gives the device (none by default), and browser,
// dialer and mail requests are recorded instead of opening another app.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location() { }
        public Location(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }
        public double? Accuracy { get; set; }
        public DateTimeOffset Timestamp { get; set; }
    }

    public enum GeolocationAccuracy { Default, Lowest, Low, Medium, High, Best }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout) { DesiredAccuracy = accuracy; Timeout = timeout; }
        public GeolocationAccuracy DesiredAccuracy { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    public static class Geolocation
    {
        /// <summary>The device's position, set by the host; null when it has none.</summary>
        public static Location Position;
        public static Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken) => Task.FromResult(Position);
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(Position);
    }

    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess { get; set; } = NetworkAccess.Internet;
    }

    /// <summary>What the app asked to open outside itself (links, calls, mails).</summary>
    public static class Opened
    {
        public static readonly List<string> Requests = new List<string>();
    }

    public static class Map
    {
        public static Task OpenAsync(Location location) { Opened.Requests.Add($"geo:{location.Latitude},{location.Longitude}"); return Task.CompletedTask; }
    }

    public struct DisplayInfo
    {
        public double Width { get; set; }
    }

    public static class DeviceDisplay
    {
        public static bool KeepScreenOn { get; set; }
        public static DisplayInfo MainDisplayInfo => new DisplayInfo { Width = 1080 };
    }

    public static class Vibration
    {
        public static void Vibrate(double duration) { }
    }

    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) { Opened.Requests.Add(uri); return Task.CompletedTask; }
    }

    public static class PhoneDialer
    {
        public static void Open(string number) => Opened.Requests.Add("tel:" + number);
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; }
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message) { Opened.Requests.Add("mailto:" + string.Join(",", message.To ?? new List<string>())); return Task.CompletedTask; }
    }
}
