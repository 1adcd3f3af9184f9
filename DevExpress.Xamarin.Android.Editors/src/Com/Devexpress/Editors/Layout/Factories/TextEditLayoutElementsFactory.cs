/*
 * Binds a Java factory class, derived from AbstractEditLayoutElementsFactory, that is built from
 * the views of a text editor. Those views are the editor and label text views, leading, trailing,
 * error and clear images, error, helper and counter views, and suffix and prefix text views. The
 * public constructor turns each view into its JNI handle in a fixed order, creates the Java object
 * and runs the eleven-argument Java constructor. It keeps every view alive until that finishes.
 * Beyond the constructors, only the JNI plumbing and the static _members table are bound here.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace Com.Devexpress.Editors.Layout.Factories {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.editors.layout.factories']/class[@name='TextEditLayoutElementsFactory']"
	[global::Android.Runtime.Register ("com/devexpress/editors/layout/factories/TextEditLayoutElementsFactory", DoNotGenerateAcw=true)]
	public class TextEditLayoutElementsFactory : global::Com.Devexpress.Editors.Layout.Factories.AbstractEditLayoutElementsFactory {
		/// <summary>
		/// The new modifier hides the base class's class_ref, so this type reports its own Java
		/// class handle and not the base's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's table, so calls made through the base class resolve against this
		/// Java class.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference without running any Java constructor. It is protected
		/// so subclasses can chain to it.
		/// </summary>
		protected TextEditLayoutElementsFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.editors.layout.factories']/class[@name='TextEditLayoutElementsFactory']/constructor[@name='TextEditLayoutElementsFactory' and count(parameter)=11 and parameter[1][@type='android.widget.TextView'] and parameter[2][@type='android.widget.TextView'] and parameter[3][@type='android.view.View'] and parameter[4][@type='android.view.View'] and parameter[5][@type='android.view.View'] and parameter[6][@type='android.view.View'] and parameter[7][@type='android.view.View'] and parameter[8][@type='android.widget.TextView'] and parameter[9][@type='android.widget.TextView'] and parameter[10][@type='android.view.View'] and parameter[11][@type='android.view.View']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/widget/TextView;Landroid/widget/TextView;Landroid/view/View;Landroid/view/View;Landroid/view/View;Landroid/view/View;Landroid/view/View;Landroid/widget/TextView;Landroid/widget/TextView;Landroid/view/View;Landroid/view/View;)V", "")]
		public unsafe TextEditLayoutElementsFactory (global::Android.Widget.TextView editorView, global::Android.Widget.TextView labelView, global::Android.Views.View leadingImage, global::Android.Views.View trailingImage, global::Android.Views.View errorImage, global::Android.Views.View errorView, global::Android.Views.View helperView, global::Android.Widget.TextView suffixView, global::Android.Widget.TextView prefixView, global::Android.Views.View clearImage, global::Android.Views.View counterView)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When the Java side has already created the object and is activating this peer, the
			// handle is set and no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Slot order must follow the JNI signature: two TextViews, five Views, two
				// TextViews, two Views. suffixView goes in slot 7 before prefixView in slot 8, and
				// swapping two TextView slots would pass the wrong view with no type error.
				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
				// Each null view is sent as IntPtr.Zero, a Java null, and this binding rejects
				// none of them.
				__args [0] = new JniArgumentValue ((editorView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) editorView).Handle);
				__args [1] = new JniArgumentValue ((labelView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) labelView).Handle);
				__args [2] = new JniArgumentValue ((leadingImage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) leadingImage).Handle);
				__args [3] = new JniArgumentValue ((trailingImage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) trailingImage).Handle);
				__args [4] = new JniArgumentValue ((errorImage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorImage).Handle);
				__args [5] = new JniArgumentValue ((errorView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorView).Handle);
				__args [6] = new JniArgumentValue ((helperView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) helperView).Handle);
				__args [7] = new JniArgumentValue ((suffixView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) suffixView).Handle);
				__args [8] = new JniArgumentValue ((prefixView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) prefixView).Handle);
				__args [9] = new JniArgumentValue ((clearImage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clearImage).Handle);
				__args [10] = new JniArgumentValue ((counterView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) counterView).Handle);
				// GetType() lets a managed subclass create an instance of its own Java class. The
				// signature string must match the Register attribute character for character, both
				// here and in FinishCreateInstance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/widget/TextView;Landroid/widget/TextView;Landroid/view/View;Landroid/view/View;Landroid/view/View;Landroid/view/View;Landroid/view/View;Landroid/widget/TextView;Landroid/widget/TextView;Landroid/view/View;Landroid/view/View;)V", GetType (), __args);
				// Takes ownership of the new local reference before the Java constructor runs, so
				// the peer has a handle during FinishCreateInstance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/widget/TextView;Landroid/widget/TextView;Landroid/view/View;Landroid/view/View;Landroid/view/View;Landroid/view/View;Landroid/view/View;Landroid/widget/TextView;Landroid/widget/TextView;Landroid/view/View;Landroid/view/View;)V", this, __args);
			} finally {
				// All eleven views stay reachable until the Java constructor returns or throws, so
				// none of their Java references can be released while the call still uses them.
				global::System.GC.KeepAlive (editorView);
				global::System.GC.KeepAlive (labelView);
				global::System.GC.KeepAlive (leadingImage);
				global::System.GC.KeepAlive (trailingImage);
				global::System.GC.KeepAlive (errorImage);
				global::System.GC.KeepAlive (errorView);
				global::System.GC.KeepAlive (helperView);
				global::System.GC.KeepAlive (suffixView);
				global::System.GC.KeepAlive (prefixView);
				global::System.GC.KeepAlive (clearImage);
				global::System.GC.KeepAlive (counterView);
			}
		}

		/// <summary>
		/// Keyed by this class's Java name and read by class_ref, the threshold overrides and the
		/// public constructor.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/layout/factories/TextEditLayoutElementsFactory", typeof (TextEditLayoutElementsFactory));
	}
}
