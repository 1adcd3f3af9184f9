/*
 * Bridges a Java selection-change callback to a .NET event: the Java peer calls
 * OnSelectionChanged, which raises Handler with the stored sender and both selection positions.
 */
using System;
using Android.Runtime;

namespace DevExpress.Xamarin.Android.Editors {
    [Register("mono/com/devexpress/editors/SelectionChangedListenerImplementor")]
    sealed class ISelectionChangedListenerImplementor : Java.Lang.Object, ISelectionChangedListener {
        object sender;
        public EventHandler<SelectionChangedEventArgs> Handler;
        public ISelectionChangedListenerImplementor(object sender)
            : base(JNIEnv.StartCreateInstance("mono/com/devexpress/editors/SelectionChangedListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef) {
            // The Java peer is built with its no-argument constructor before sender is stored for
            // later events.
            JNIEnv.FinishCreateInstance(Handle, "()V");
            this.sender = sender;
        }
        public void OnSelectionChanged(int selStart, int selEnd) {
            // The local copy keeps a handler removed between the check and the call from causing a
            // null invocation.
            var handler = Handler;
            if (handler != null)
                handler(this.sender, new SelectionChangedEventArgs(selStart, selEnd));
        }
        internal static bool __IsEmpty(ISelectionChangedListenerImplementor value) {
            // True once every handler has been removed; value must not be null.
            return value.Handler == null;
        }
    }
}
