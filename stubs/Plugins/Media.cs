// Stand-in for Plugin.Media (not served here): the "camera" writes a small file named as the
// options ask into the temp folder, so the pages that take a photo get a real file back.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    public enum CameraDevice { Rear, Front }
    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }

    public class StoreCameraMediaOptions
    {
        public CameraDevice DefaultCamera { get; set; }
        public bool AllowCropping { get; set; }
        public PhotoSize PhotoSize { get; set; }
        public int CompressionQuality { get; set; }
        public string Directory { get; set; }
        public string Name { get; set; }
        public bool SaveToAlbum { get; set; }
        public int? MaxWidthHeight { get; set; }
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path) { Path = path; }
        public string Path { get; }
        public string AlbumPath => Path;
        public Stream GetStream() => File.OpenRead(Path);
        public void Dispose() { }
    }
}

namespace Plugin.Media
{
    using Plugin.Media.Abstractions;

    public class CrossMedia
    {
        public static CrossMedia Current { get; } = new CrossMedia();
        public bool IsCameraAvailable => true;
        public bool IsTakePhotoSupported => true;
        public bool IsPickPhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        /// <summary>
        /// No camera opens: a fixed four-byte file is written, and the size, quality, cropping and
        /// album options are ignored.
        /// </summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), options.Directory ?? "");
            Directory.CreateDirectory(folder);
            var path = System.IO.Path.Combine(folder, options.Name ?? Guid.NewGuid() + ".jpg");
            File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            return Task.FromResult(new MediaFile(path));
        }
    }
}
