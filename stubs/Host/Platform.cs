// Stand-in for the Android head and Xamarin.Forms' Android platform: what Forms.Init and the
// activity do (platform services, main thread, timers, resources, alerts, files), off a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XamarinApp.Services.Helpers;

[assembly: Dependency(typeof(Host.FileService))]
namespace Host
{
    public class PlatformServices : IPlatformServices
    {
        /// <summary>
        /// IsInvokeRequired is always false, and BeginInvokeOnMainThread runs the action at once on
        /// the calling thread. The Android platform instead posts the action to the UI looper, so
        /// here code that marshals to the main thread stays on whichever thread called it.
        /// </summary>
        public bool IsInvokeRequired => false;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => action();
        public Ticker CreateTicker() => new TimerTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Large => 22, NamedSize.Title => 24, _ => 14
        };
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) { }
        public void QuitApplication() { }
        /// <summary>
        /// Every native measure gives 100 by 40, whatever the view or the constraints, unlike the
        /// Android renderers, which measure the native view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 40));

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            // The callback runs on thread-pool timer threads rather than on the UI thread, as
            // Forms' Android StartTimer would run it.
            timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
        }

        class TimerTicker : Ticker
        {
            Timer timer;
            protected override void EnableTimer() => timer = new Timer(_ => SendSignals(), null, 16, 16);
            protected override void DisableTimer() => timer?.Dispose();
        }
    }

    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>Keeps Application.Properties in a file, as the platform does between runs.</summary>
    public class Deserializer : IDeserializer
    {
        static string File => Path.Combine(FileService.Folder, "properties.json");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync() =>
            Task.FromResult(System.IO.File.Exists(File)
                ? Newtonsoft.Json.JsonConvert.DeserializeObject<IDictionary<string, object>>(System.IO.File.ReadAllText(File))
                : new Dictionary<string, object>());

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            Directory.CreateDirectory(FileService.Folder);
            System.IO.File.WriteAllText(File, Newtonsoft.Json.JsonConvert.SerializeObject(properties));
            return Task.CompletedTask;
        }
    }

    /// <summary>Files the app saves or opens go to a folder of the host.</summary>
    public class FileService : IFileService
    {
        public static string Folder = Environment.GetEnvironmentVariable("XAMARINAPP_FOLDER") ?? Path.Combine(Path.GetTempPath(), "xamarinapp-files");
        public static readonly List<string> Opened = new List<string>();

        public void SavePicture(string name, Stream data, string location = "temp")
        {
            Directory.CreateDirectory(Path.Combine(Folder, location));
            using var file = File.Create(Path.Combine(Folder, location, name));
            data.CopyTo(file);
        }

        public Task<Stream> GetPicture(string name)
        {
            foreach (var file in Directory.Exists(Folder) ? Directory.GetFiles(Folder, name, SearchOption.AllDirectories) : new string[0])
                return Task.FromResult<Stream>(File.OpenRead(file));
            return Task.FromResult<Stream>(null);
        }

        public string SaveFiles(string fileName, byte[] bytes)
        {
            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, fileName);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        public Task OpenFile(string nameFile, string filepath)
        {
            Opened.Add(filepath);
            return Task.CompletedTask;
        }
    }
}
