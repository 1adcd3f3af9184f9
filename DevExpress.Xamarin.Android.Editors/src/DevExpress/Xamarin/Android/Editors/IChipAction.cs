/*
 * Declares the managed side of the Java interface com/devexpress/editors/ChipAction, adding chip
 * callbacks to those inherited from IBaseGestureListener.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Xamarin.Android.Editors
{
    [global::Android.Runtime.RegisterAttribute("com/devexpress/editors/ChipAction", "", "DevExpress.Xamarin.Android.Editors.IChipActionInvoker")]
    public interface IChipAction : IBaseGestureListener, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Both tap callbacks take no arguments and return a boolean (Z in the JNI signature),
        /// while OnLayoutChanged returns nothing. Each call is routed through IChipActionInvoker.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("onCloseIconTap", "()Z", "GetOnCloseIconTapHandler:DevExpress.Xamarin.Android.Editors.IChipActionInvoker, DevExpress.Xamarin.Android.Editors")]
        bool OnCloseIconTap();

        [global::Android.Runtime.RegisterAttribute("onLayoutChanged", "()V", "GetOnLayoutChangedHandler:DevExpress.Xamarin.Android.Editors.IChipActionInvoker, DevExpress.Xamarin.Android.Editors")]
        void OnLayoutChanged();

        [global::Android.Runtime.RegisterAttribute("onSingleTapConfirmed", "()Z", "GetOnSingleTapConfirmedHandler:DevExpress.Xamarin.Android.Editors.IChipActionInvoker, DevExpress.Xamarin.Android.Editors")]
        bool OnSingleTapConfirmed();
    }
}
