/*
 * Lets managed code hold a Java PopupManagerBase object and call its abstract members. It does
 * this by forwarding each call to the Java object through JNI. A static peer-members table
 * resolves Java methods by name plus signature. The showing-state property and the show call each
 * look up their method by that key and invoke it on the wrapped handle.
 */
namespace DevExpress.Xamarin.Android.Utils.PopupManagers {
	[global::Android.Runtime.RegisterAttribute ("com/devexpress/editors/utils/popupmanagers/PopupManagerBase", DoNotGenerateAcw=true)]
	internal class PopupManagerBaseInvoker : global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase {
		/// <summary>
		/// Binds JNI method lookups to the Java class path and this managed type, and is shared by
		/// every instance.
		/// </summary>
		static readonly Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/devexpress/editors/utils/popupmanagers/PopupManagerBase", typeof (PopupManagerBaseInvoker));

		/// <summary>
		/// Wraps an existing JNI reference; transfer decides whether the wrapper copies the handle
		/// or takes ownership of it.
		/// </summary>
		public PopupManagerBaseInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}


		public override unsafe bool IsPopupShowing {
			[global::Android.Runtime.Register ("isPopupShowing", "()Z", "GetIsPopupShowingHandler")]
			get {
				const string __id = "isPopupShowing.()Z";

				// The key is the method name plus its JNI signature; ()Z means no arguments and a
				// Java boolean result.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		[global::Android.Runtime.Register ("showPopup", "(Z)V", "GetShowPopup_ZHandler")]
		protected override unsafe void ShowPopup (bool checkCanShow)
		{
			const string __id = "showPopup.(Z)V";
			// A one-slot buffer matches the single Z parameter in the signature, and it lives only
			// for this call.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (checkCanShow);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

	}

}
