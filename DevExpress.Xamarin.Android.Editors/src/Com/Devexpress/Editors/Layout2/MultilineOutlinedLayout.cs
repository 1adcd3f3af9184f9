/*
 * Managed binding for a Java layout class derived from OutlinedLayout, with no members of its own
 * here. Constructing it with an editor creates the matching Java instance. The handle constructor
 * lets the runtime wrap Java-made instances, and _members ties both paths to the same Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Devexpress.Editors.Layout2 {
	[global::Android.Runtime.Register ("com/devexpress/editors/layout2/MultilineOutlinedLayout", DoNotGenerateAcw=true)]
	public partial class MultilineOutlinedLayout : global::Com.Devexpress.Editors.Layout2.OutlinedLayout {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/layout2/MultilineOutlinedLayout", typeof (MultilineOutlinedLayout));
		public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected MultilineOutlinedLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		[global::Android.Runtime.Register (".ctor", "(Lcom/devexpress/editors/EditBase;)V", "")]
		public unsafe MultilineOutlinedLayout (global::DevExpress.Xamarin.Android.Editors.EditBase edit) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null editor is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((edit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) edit).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/devexpress/editors/EditBase;)V", GetType (), __args);
				// This peer takes ownership of the local reference from the start step before
				// FinishCreateInstance runs, which calls the Java constructor only when GetType()
				// is a managed subclass.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/devexpress/editors/EditBase;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (edit);
			}
		}

	}
}
