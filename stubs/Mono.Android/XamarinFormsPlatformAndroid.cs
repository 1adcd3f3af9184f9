// Stand-in for Xamarin.Forms.Platform.Android (its Android build needs Mono.Android): the renderer
// base and image handlers that DevExpress.XamarinForms.Core.Android calls.
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : System.EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public abstract class ViewRenderer<TView, TNativeView> : global::Android.Views.View where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context) { }

        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }

        /// <summary>What the platform does when it shows an element: attach it and follow its changes.</summary>
        public void SetElement(TView element)
        {
            var old = Element;
            if (old != null) old.PropertyChanged -= ElementPropertyChanged;
            Element = element;
            element.PropertyChanged += ElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TView>(old, element));
        }

        void ElementPropertyChanged(object sender, PropertyChangedEventArgs e) => OnElementPropertyChanged(sender, e);

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e) { }
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
        /// <summary>
        /// This only stores the control, while the Xamarin.Forms renderer also adds it as a child
        /// view so that it is laid out and drawn.
        /// </summary>
        protected void SetNativeControl(TNativeView control) => Control = control;
    }

    public interface IImageSourceHandler
    {
        Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default);
    }

    public sealed class FileImageSourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            string file = ((FileImageSource)imagesource).File;
            // Only a path on disk is read, and its bytes are kept undecoded; Xamarin.Forms also
            // resolves the name among the app's drawable resources and returns a decoded bitmap.
            return File.Exists(file) ? new Bitmap(await File.ReadAllBytesAsync(file, cancelationToken)) : null;
        }
    }

    public sealed class StreamImagesourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            using (Stream stream = await ((StreamImageSource)imagesource).Stream(cancelationToken))
            using (var copy = new MemoryStream()) {
                if (stream == null) return null;
                await stream.CopyToAsync(copy, cancelationToken);
                return new Bitmap(copy.ToArray());
            }
        }
    }

    /// <summary>No network image loader here: nothing is fetched.</summary>
    public sealed class ImageLoaderSourceHandler : IImageSourceHandler
    {
        public Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default) => Task.FromResult<Bitmap>(null);
    }

    /// <summary>No font rasterizer here: glyphs are not drawn.</summary>
    public sealed class FontImageSourceHandler : IImageSourceHandler
    {
        public Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default) => Task.FromResult<Bitmap>(null);
    }

    public static class ResourceManager
    {
        /// <summary>The app has no packaged drawables here.</summary>
        public static Drawable GetDrawable(Context context, string name) => null;
    }
}

namespace Xamarin.Forms
{
    /// <summary>Names the renderer of a Forms view; the platform's registrar reads it.</summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(System.Type handler, System.Type target) : base(handler, target) { }
    }
}
