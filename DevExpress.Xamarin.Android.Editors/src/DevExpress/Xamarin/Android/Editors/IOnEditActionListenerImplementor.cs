/*
 * Bridges a Java editor-action callback to one .NET handler and returns the handler's decision to
 * the Java caller as a boolean.
 */
using System;
using Android.Runtime;

namespace DevExpress.Xamarin.Android.Editors {
	[global::Android.Runtime.Register ("mono/com/devexpress/editors/OnEditActionListenerImplementor", DoNotGenerateAcw=true)]
	internal sealed class IOnEditActionListenerImplementor : global::Java.Lang.Object, global::DevExpress.Xamarin.Android.Editors.IOnEditActionListener {
		object sender;

		public EventHandler<EditActionEventArgs> Handler;

		public IOnEditActionListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/devexpress/editors/OnEditActionListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public bool OnEditorAction ([global::Android.Runtime.GeneratedEnum] global::Android.Views.InputMethods.ImeAction actionId)
		{
			EventHandler<EditActionEventArgs> __h = Handler;
			// With no handler attached, the action is reported as not handled.
			if (__h == null)
				return false;
			var __e = new EditActionEventArgs (true, actionId);
			__h (sender, __e);
			// The result is whatever Handled holds after every delegate in the handler chain has
			// run.
			return __e.Handled;
		}

		internal static bool __IsEmpty (IOnEditActionListenerImplementor value)
		{
			// True only when no handler is attached.
			return value.Handler == null;
		}
	}
}
