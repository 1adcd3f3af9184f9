/*
 * Declares the managed side of the Java interface com/devexpress/editors/ChipGroupAction, whose
 * one member is a no-argument layout-change notification.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Xamarin.Android.Editors
{

    [global::Android.Runtime.RegisterAttribute("com/devexpress/editors/ChipGroupAction", "", "DevExpress.Xamarin.Android.Editors.IChipGroupActionInvoker")]
    public interface IChipGroupAction : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// This has the same Java name as IChipAction.OnLayoutChanged but is registered against
        /// IChipGroupActionInvoker, so the two interfaces are bound separately.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("onLayoutChanged", "()V", "GetOnLayoutChangedHandler:DevExpress.Xamarin.Android.Editors.IChipGroupActionInvoker, DevExpress.Xamarin.Android.Editors")]
        void OnLayoutChanged();

    }
}
