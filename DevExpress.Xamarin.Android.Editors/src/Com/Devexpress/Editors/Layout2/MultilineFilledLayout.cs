/*
 * Binds a Java layout class deriving from FilledLayout so that managed code can create one for an
 * editor. The public constructor builds the Java object and attaches its handle to this peer. The
 * protected constructor wraps an existing handle instead, and the members and threshold properties
 * tell the runtime which Java class this type stands for.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Devexpress.Editors.Layout2 {
	[global::Android.Runtime.Register ("com/devexpress/editors/layout2/MultilineFilledLayout", DoNotGenerateAcw=true)]
	public partial class MultilineFilledLayout : global::Com.Devexpress.Editors.Layout2.FilledLayout {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/layout2/MultilineFilledLayout", typeof (MultilineFilledLayout));
		public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected MultilineFilledLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		[global::Android.Runtime.Register (".ctor", "(Lcom/devexpress/editors/EditBase;)V", "")]
		public unsafe MultilineFilledLayout (global::DevExpress.Xamarin.Android.Editors.EditBase edit) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java side already made the object and this peer is being
			// activated for it, so no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((edit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) edit).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/devexpress/editors/EditBase;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/devexpress/editors/EditBase;)V", this, __args);
			} finally {
				// Keeps edit reachable until the JNI calls above have finished using its handle.
				global::System.GC.KeepAlive (edit);
			}
		}

	}
}
