/*
 * Read-only managed view of a Java object holding integer text margins and two further int
 * components. It has no public constructor, so instances only come from Java handles through the
 * internal constructor. Each property and Component method asks the Java object on every call
 * rather than caching the value.
 */
using System;
using Android.Runtime;

namespace Com.Devexpress.Editors.Layout2 {
	[global::Android.Runtime.Register ("com/devexpress/editors/layout2/TextSizeInfo", DoNotGenerateAcw=true)]
	public sealed partial class TextSizeInfo : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/layout2/TextSizeInfo", typeof (TextSizeInfo));
		public override unsafe global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when a Java TextSizeInfo reaches managed code.
		/// </summary>
		internal TextSizeInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public unsafe int TextBottomMargin {
			[global::Android.Runtime.Register ("getTextBottomMargin", "()I", "")]
			get {
				const string __id = "getTextBottomMargin.()I";
				// The call is nonvirtual; because the class is sealed, no managed override can
				// exist, and each read crosses JNI anew.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		public unsafe int TextTopMargin {
			[global::Android.Runtime.Register ("getTextTopMargin", "()I", "")]
			get {
				const string __id = "getTextTopMargin.()I";
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		[global::Android.Runtime.Register ("component2", "()I", "")]
		public unsafe int Component2 ()
		{
			// Invokes the Java method of the same name and returns its int unchanged.
			const string __id = "component2.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

		[global::Android.Runtime.Register ("component3", "()I", "")]
		public unsafe int Component3 ()
		{
			const string __id = "component3.()I";
			var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			return __rm;
		}

	}
}
