/*
 * Serves as the concrete managed peer for a Java Layout object when the runtime has no more
 * specific managed type to wrap it in. It is built only from an existing JNI handle and ownership
 * mode, and each of its five Calc overrides forwards straight to the Java object through the
 * shared _members table, so the Java class's own implementation runs.
 */
using System;
using Android.Runtime;

namespace Com.Devexpress.Editors.Layout2 {
	[global::Android.Runtime.Register ("com/devexpress/editors/layout2/Layout", DoNotGenerateAcw=true)]
	internal partial class LayoutInvoker : global::Com.Devexpress.Editors.Layout2.Layout {

		public LayoutInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Method IDs are looked up and cached per "name.signature" key, so each __id string below
		/// must match the Java method name and descriptor exactly.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/layout2/Layout", typeof (LayoutInvoker));
		public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[global::Android.Runtime.Register ("calcBoxFrame", "()V", "GetCalcBoxFrameHandler")]
		protected override unsafe void CalcBoxFrame ()
		{
			const string __id = "calcBoxFrame.()V";
			// The abstract-call form always dispatches virtually on the Java side, because there
			// is no managed body for a nonvirtual call to reach.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		[global::Android.Runtime.Register ("calcContentFrame", "()V", "GetCalcContentFrameHandler")]
		protected override unsafe void CalcContentFrame ()
		{
			const string __id = "calcContentFrame.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		[global::Android.Runtime.Register ("calcFullBounds", "()V", "GetCalcFullBoundsHandler")]
		protected override unsafe void CalcFullBounds ()
		{
			const string __id = "calcFullBounds.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		[global::Android.Runtime.Register ("calcLabelFrame", "()V", "GetCalcLabelFrameHandler")]
		protected override unsafe void CalcLabelFrame ()
		{
			const string __id = "calcLabelFrame.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		[global::Android.Runtime.Register ("calcTextFieldFrame", "()V", "GetCalcTextFieldFrameHandler")]
		protected override unsafe void CalcTextFieldFrame ()
		{
			const string __id = "calcTextFieldFrame.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

	}
}
