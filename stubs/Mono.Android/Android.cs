// Stand-in for the Android.* view, context, graphics and thread types (Mono.Android) that DevExpress.Xamarin.Android.Editors,
// DevExpress.XamarinForms.CollectionView.Android, DevExpress.XamarinForms.Core.Android and xamarinbrabevik.droid call. No device: views only keep their measured size.
using System;
using System.Threading;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public Res.Resources Resources { get; } = new Res.Resources();
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object { }
}

namespace Android.App
{
    public class Application : Content.Context
    {
        /// <summary>No Android application runs here, so there is no application context.</summary>
        public static Content.Context Context => null;
    }
}

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        // The thread that first uses Looper stands for Android's main (UI) thread.
        static readonly Thread mainThread = Thread.CurrentThread;
        public static Looper MainLooper { get; } = new Looper();
        /// <summary>As on Android, only the main thread has a looper unless one is prepared.</summary>
        public static Looper MyLooper() => Thread.CurrentThread == mainThread ? MainLooper : null;
    }
}

namespace Android.Text
{
    public interface IEditable : Java.Lang.ICharSequence { }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        const int SizeMask = 0x3FFFFFFF; // a measure spec keeps its size in the low 30 bits

        public View(Content.Context context) { Context = context; }
        protected View(IntPtr javaReference, Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Content.Context Context { get; }
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) =>
            SetMeasuredDimension(widthMeasureSpec & SizeMask, heightMeasureSpec & SizeMask);
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }
    }

    public class KeyEvent : Java.Lang.Object { }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { }
}

namespace Android.Widget
{
    public class TextView : Views.View
    {
        public TextView(Content.Context context) : base(context) { }
    }
}

namespace Android.Graphics
{
    /// <summary>Holds the encoded image bytes; nothing decodes them here.</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        public Bitmap(byte[] data) { Data = data; }
        public byte[] Data { get; }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
    }
}
