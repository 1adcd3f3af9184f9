/*
 * Relays clicks from a Java-side expander header listener to a .NET EventHandler: the constructor
 * creates the Java peer through JNI, and each click invokes Handler with the stored sender.
 */
using System;
using Android.Runtime;
using Java.Lang;
using Java.Interop;

namespace Com.Devexpress.Editors.DataForm {
	[Register ("mono/com/devexpress/editors/dataForm/ExpanderHeaderClickListenerImplementor")]
	internal sealed class IExpanderHeaderClickListenerImplementor : Java.Lang.Object, IExpanderHeaderClickListener
	{
		object sender;
		public EventHandler Handler;
		
		public IExpanderHeaderClickListenerImplementor (object sender) : base (
			JNIEnv.StartCreateInstance ("mono/com/devexpress/editors/dataForm/ExpanderHeaderClickListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef) 
		{
			JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}
	
		public void OnHeaderClicked ()
		{
			// The local copy keeps a concurrent unsubscribe from nulling Handler between the check
			// and the call.
			var __h = Handler;
			if (__h != null)
				__h (this.sender, new EventArgs ());
		}
		
		internal static bool __IsEmpty (IExpanderHeaderClickListenerImplementor value)
		{
			// True when no handler is attached.
			return value.Handler == null;
		}
	}
}
