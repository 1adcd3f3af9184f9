/*
 * Turns calls on a Java-side data-form listener into two .NET events. The constructor creates the
 * matching Java peer object and remembers the sender. Each callback wraps its arguments in event
 * args and passes them, with that sender, to the handler field set at that moment. Callbacks with
 * no handler attached do nothing.
 */
using System;
using Android.Runtime;

namespace DevExpress.Xamarin.Android.Editors {
	[global::Android.Runtime.Register ("mono/com/devexpress/editors/OnDataFromChangedListenerImplementor", DoNotGenerateAcw=true)]
	internal sealed class IOnDataFromChangedListenerImplementor : global::Java.Lang.Object, global::DevExpress.Xamarin.Android.Editors.IOnDataFromChangedListener {
		object sender;

		public EventHandler<GroupCollapseChangedEventArgs> GroupCollapseChangedHandler;
		public EventHandler<SizeChangedEventArgs> SizeChangedHandler;

		public IOnDataFromChangedListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/devexpress/editors/OnDataFromChangedListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Completes the Java object whose creation began in the base initializer by running
			// its no-argument ("()V") constructor on this object's handle.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void GroupCollapseChanged (int groupId, bool isCollapsed)
		{
			// Reading the field into a local once means a handler cleared between the null check
			// and the call cannot lead to invoking null.
			EventHandler<GroupCollapseChangedEventArgs> __h = GroupCollapseChangedHandler;
			if (__h != null)
				__h (sender, new GroupCollapseChangedEventArgs (groupId, isCollapsed));
		}

		public void SizeChanged (global::DevExpress.Xamarin.Android.Editors.DataFormView dataFormView)
		{
			EventHandler<SizeChangedEventArgs> __h = SizeChangedHandler;
			if (__h != null)
				__h (sender, new SizeChangedEventArgs (dataFormView));
		}
		
		/// <summary>
		/// True only when both handler fields are null.
		/// </summary>
		internal static bool __IsEmpty (IOnDataFromChangedListenerImplementor value)
		{
			return value.GroupCollapseChangedHandler == null && value.SizeChangedHandler == null;
		}
	}
}
