/*
 * Forwards text-change notifications in both directions. The extension method lets callers pass a
 * .NET string by wrapping it in a Java string for the call and disposing the wrapper afterward.
 * The implementor class receives the Java callback and raises a .NET event carrying the edit and
 * its text, using the sender given at construction.
 */
using System;
using Android.Runtime;

namespace DevExpress.Xamarin.Android.Editors {
	public static class IOnTextChangedListenerExtensions {
		public static void OnTextChanged (this IOnTextChangedListener self, TextEditBase edit, string? text)
		{
			// A null string stays null, so no Java object is created for it.
			global::Java.Lang.String? jl_text = text == null ? null : new Java.Lang.String (text);
			self.OnTextChanged (edit, jl_text);
			// Releases the wrapper once the listener call has returned; the null-conditional call
			// skips this when no wrapper was made.
			jl_text?.Dispose ();
		}

	}

	[global::Android.Runtime.Register ("mono/com/devexpress/editors/OnTextChangedListenerImplementor", DoNotGenerateAcw=true)]
	internal sealed class IOnTextChangedListenerImplementor : global::Java.Lang.Object, global::DevExpress.Xamarin.Android.Editors.IOnTextChangedListener {
		object sender;

		public EventHandler<TextChangedEventArgs> Handler;

		public IOnTextChangedListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/devexpress/editors/OnTextChangedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnTextChanged (global::DevExpress.Xamarin.Android.Editors.TextEditBase edit, global::Java.Lang.ICharSequence text)
		{
			// The local copy keeps the null check and the invocation working on the same delegate.
			EventHandler<TextChangedEventArgs> __h = Handler;
			if (__h != null)
				__h (sender, new TextChangedEventArgs (edit, text));
		}
		
		internal static bool __IsEmpty (IOnTextChangedListenerImplementor value)
		{
			// True only when no handler is attached.
			return value.Handler == null;
		}
	}
}
