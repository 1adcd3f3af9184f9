/*
 * Binds the Java OutlinedLayout so that managed code can build one for an editor and override its
 * five Calc steps. Calls in both directions meet here. A managed call to CalcBoxFrame and the
 * other Calc methods goes to Java through _members. Java calls come back through the n_ methods,
 * which find the managed peer and invoke the virtual method, so a managed override runs and may
 * call base. The Get*Handler methods named in the Register attributes supply those callbacks when
 * the runtime binds the native methods. The nested Companion only wraps a Java handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Devexpress.Editors.Layout2 {
	[global::Android.Runtime.Register ("com/devexpress/editors/layout2/OutlinedLayout", DoNotGenerateAcw=true)]
	public partial class OutlinedLayout : global::Com.Devexpress.Editors.Layout2.Layout {
		/// <summary>
		/// Mirrors the Java constant. As a C# const, its value is copied into calling assemblies
		/// when they are compiled.
		/// </summary>
		[global::Android.Runtime.Register ("SPEC_VERT_PADDING_DIP")]
		public const float SpecVertPaddingDip = (float) 16;

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/layout2/OutlinedLayout", typeof (OutlinedLayout));
		public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected OutlinedLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		[global::Android.Runtime.Register (".ctor", "(Lcom/devexpress/editors/EditBase;)V", "")]
		public unsafe OutlinedLayout (global::DevExpress.Xamarin.Android.Editors.EditBase edit) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the runtime is activating this peer for a Java object that
			// already exists.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((edit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) edit).Handle);
				// For an exact OutlinedLayout this step creates the Java object outright. For a
				// managed subclass it only allocates the object, and FinishCreateInstance below
				// runs the Java constructor on it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/devexpress/editors/EditBase;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/devexpress/editors/EditBase;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (edit);
			}
		}

		/// <summary>
		/// Cached callback delegate; holding it in a static field keeps it from being collected
		/// while Java may still call through it.
		/// </summary>
		static Delegate cb_calcBoxFrame;
#pragma warning disable 0169
		/// <summary>
		/// Named in CalcBoxFrame's Register attribute. The null check builds the wrapper on the
		/// first call and reuses it after that.
		/// </summary>
		static Delegate GetCalcBoxFrameHandler ()
		{
			if (cb_calcBoxFrame == null)
				cb_calcBoxFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CalcBoxFrame);
			return cb_calcBoxFrame;
		}

		static void n_CalcBoxFrame (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the caller's reference with JNI. The lookup returns the
			// existing managed peer, or creates one for the handle.
			global::Com.Devexpress.Editors.Layout2.OutlinedLayout __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Layout2.OutlinedLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// This is a virtual call, so a managed subclass's override of CalcBoxFrame is what
			// runs.
			__this.CalcBoxFrame ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("calcBoxFrame", "()V", "GetCalcBoxFrameHandler")]
		protected override unsafe void CalcBoxFrame ()
		{
			const string __id = "calcBoxFrame.()V";
			// When GetType() is exactly OutlinedLayout, this makes a virtual Java call. For a
			// managed subclass it calls the Java method nonvirtually, so base.CalcBoxFrame() from
			// an override reaches the Java body instead of looping back through n_CalcBoxFrame.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_calcContentFrame;
#pragma warning disable 0169
		static Delegate GetCalcContentFrameHandler ()
		{
			if (cb_calcContentFrame == null)
				cb_calcContentFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CalcContentFrame);
			return cb_calcContentFrame;
		}

		static void n_CalcContentFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Layout2.OutlinedLayout __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Layout2.OutlinedLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CalcContentFrame ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("calcContentFrame", "()V", "GetCalcContentFrameHandler")]
		protected override unsafe void CalcContentFrame ()
		{
			const string __id = "calcContentFrame.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_calcFullBounds;
#pragma warning disable 0169
		static Delegate GetCalcFullBoundsHandler ()
		{
			if (cb_calcFullBounds == null)
				cb_calcFullBounds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CalcFullBounds);
			return cb_calcFullBounds;
		}

		static void n_CalcFullBounds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Layout2.OutlinedLayout __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Layout2.OutlinedLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CalcFullBounds ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("calcFullBounds", "()V", "GetCalcFullBoundsHandler")]
		protected override unsafe void CalcFullBounds ()
		{
			const string __id = "calcFullBounds.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_calcLabelFrame;
#pragma warning disable 0169
		static Delegate GetCalcLabelFrameHandler ()
		{
			if (cb_calcLabelFrame == null)
				cb_calcLabelFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CalcLabelFrame);
			return cb_calcLabelFrame;
		}

		static void n_CalcLabelFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Layout2.OutlinedLayout __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Layout2.OutlinedLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CalcLabelFrame ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("calcLabelFrame", "()V", "GetCalcLabelFrameHandler")]
		protected override unsafe void CalcLabelFrame ()
		{
			const string __id = "calcLabelFrame.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_calcTextFieldFrame;
#pragma warning disable 0169
		static Delegate GetCalcTextFieldFrameHandler ()
		{
			if (cb_calcTextFieldFrame == null)
				cb_calcTextFieldFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CalcTextFieldFrame);
			return cb_calcTextFieldFrame;
		}

		static void n_CalcTextFieldFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Layout2.OutlinedLayout __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Layout2.OutlinedLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CalcTextFieldFrame ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("calcTextFieldFrame", "()V", "GetCalcTextFieldFrameHandler")]
		protected override unsafe void CalcTextFieldFrame ()
		{
			const string __id = "calcTextFieldFrame.()V";
			// Last of the five forwarding overrides. They differ only in the name and "()V"
			// descriptor that form __id, which must match the Java method.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		[global::Android.Runtime.Register ("com/devexpress/editors/layout2/OutlinedLayout$Companion", DoNotGenerateAcw=true)]
		public sealed partial class Companion : global::Java.Lang.Object {
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Internal and handle-only, so code outside this assembly cannot create a Companion;
			/// instances come only from Java references.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Registered under the Java nested-class name with its dollar sign, so it resolves to
			/// that class rather than to OutlinedLayout.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/layout2/OutlinedLayout$Companion", typeof (global::Com.Devexpress.Editors.Layout2.OutlinedLayout.Companion));
			public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

		}

	}
}
