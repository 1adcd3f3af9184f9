/*
 * Binds a Java helper class whose callable members sit on a nested Companion class, while the
 * outer abstract type carries only JNI plumbing and has no public constructor. Companion's two
 * methods marshal a Context, a float value and an int unit into JNI arguments. They invoke Java
 * applyDimension, which returns a float, or applyDimensionToInt, which returns an int.
 * MathHelperInvoker is the concrete type the runtime can create when a Java reference typed as the
 * abstract class must be wrapped. Each of the three classes holds its own static _members table,
 * keyed by its Java class name.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace Com.Devexpress.Editors.Helpers {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.editors.helpers']/class[@name='MathHelper']"
	[global::Android.Runtime.Register ("com/devexpress/editors/helpers/MathHelper", DoNotGenerateAcw=true)]
	public abstract class MathHelper : global::Java.Lang.Object {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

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
		/// Protected, so only subclasses such as MathHelperInvoker can wrap an existing Java
		/// reference. The abstract type itself cannot be instantiated.
		/// </summary>
		protected MathHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/helpers/MathHelper", typeof (MathHelper));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.editors.helpers']/class[@name='MathHelper']/nested-class[@name='Companion']"
		[global::Android.Runtime.Register ("com/devexpress/editors/helpers/MathHelper$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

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
			/// The only constructor is internal, so managed code gets a Companion by wrapping an
			/// existing Java reference, never by creating a new Java object.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Inside Companion this field hides the outer _members, so Companion's members resolve
			/// against the nested Java class named with the JNI $ separator.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/helpers/MathHelper$Companion", typeof (Companion));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.helpers']/class[@name='MathHelper']/nested-class[@name='Companion']/method[@name='applyDimension' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='float'] and parameter[3][@type='int']]"
			[global::Android.Runtime.Register ("applyDimension", "(Landroid/content/Context;FI)F", "")]
			public unsafe float ApplyDimension (global::Android.Content.Context context, float value, int unit)
			{
				// JNI signature (Context, float, int) returning float, which must match the
				// Register attribute above.
				const string __id = "applyDimension.(Landroid/content/Context;FI)F";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					// A null context is sent as Java null, and value and unit are passed as
					// primitives without conversion.
					__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					__args [1] = new JniArgumentValue (value);
					__args [2] = new JniArgumentValue (unit);
					// Nonvirtual invoke on this Companion instance. The float result is returned
					// as is.
					var __rm = _members.InstanceMethods.InvokeNonvirtualSingleMethod (__id, this, __args);
					return __rm;
				} finally {
					// Keeps the managed Context alive until the Java call returns or throws.
					global::System.GC.KeepAlive (context);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.helpers']/class[@name='MathHelper']/nested-class[@name='Companion']/method[@name='applyDimensionToInt' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='float'] and parameter[3][@type='int']]"
			[global::Android.Runtime.Register ("applyDimensionToInt", "(Landroid/content/Context;FI)I", "")]
			public unsafe int ApplyDimensionToInt (global::Android.Content.Context context, float value, int unit)
			{
				// Same arguments as ApplyDimension, but the Java method returns an int, so the
				// result is read through InvokeNonvirtualInt32Method. Any conversion from float to
				// int happens on the Java side.
				const string __id = "applyDimensionToInt.(Landroid/content/Context;FI)I";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					__args [1] = new JniArgumentValue (value);
					__args [2] = new JniArgumentValue (unit);
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, __args);
					return __rm;
				} finally {
					// Keeps the Context reachable for the whole JNI call, as in ApplyDimension.
					global::System.GC.KeepAlive (context);
				}
			}
		}
	}

	/// <summary>
	/// Registered under the same Java class name as MathHelper, so the runtime can use this
	/// concrete type to wrap references whose declared type is the abstract class.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/editors/helpers/MathHelper", DoNotGenerateAcw=true)]
	internal class MathHelperInvoker : MathHelper {

		/// <summary>
		/// Public, so the runtime can construct it from a raw handle and an ownership mode.
		/// </summary>
		public MathHelperInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Typed with MathHelperInvoker so ThresholdType reports the invoker. ThresholdClass is not
		/// overridden and is inherited from MathHelper, which reads MathHelper's own table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/helpers/MathHelper", typeof (MathHelperInvoker));
	}
}
