/*
 * Converts a Xamarin.Forms ImageSource into an Android Drawable. It picks the Forms platform
 * handler that matches the source type, loads a Bitmap with it, and wraps the Bitmap in a
 * BitmapDrawable using the application resources. A null source, a missing application context or
 * an unmatched source type gives null.
 */
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DevExpress.XamarinForms.Core.Android {
    public static class ImageConverter {
        public static async Task<Drawable> ToDrawableAsync(this ImageSource source) {
            if(source == null) {
                return null;
            }
            Context context = global::Android.App.Application.Context;
            if(context == null) {
                return null;
            }
            IImageSourceHandler handler = null;
            switch(source) {
                case FileImageSource fileImageSource:
                    // A file path that exists on disk is loaded as a file; otherwise the string is
                    // looked up as a drawable resource through ResourceManager.
                    if(File.Exists(fileImageSource.File)) {
                        handler = new FileImageSourceHandler();
                        break;
                    }
                    return ResourceManager.GetDrawable(context, fileImageSource.File);
                case StreamImageSource _:
                    handler = new StreamImagesourceHandler();
                    break;
                case UriImageSource _:
                    handler = new ImageLoaderSourceHandler();
                    break;
                case FontImageSource _:
                    handler = new FontImageSourceHandler();
                    break;
            }
            if(handler != null) {
                Resources resources = context.Resources;
                Bitmap bitmap = await handler.LoadImageAsync(source, context);
                return new BitmapDrawable(resources, bitmap);
            }
            return null;
        }

        public static Drawable ToDrawable(this ImageSource source) {
            // Task.Run runs the async conversion on a thread-pool thread, and Result blocks the
            // caller until it finishes. Failures surface wrapped in an AggregateException.
            return Task.Run(() => source.ToDrawableAsync()).Result;
        }
    }
}
