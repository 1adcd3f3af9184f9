/*
 * Wraps a Java object that holds the inputs of a dropdown alignment calculation: a bounds
 * rectangle, minimum and maximum anchor points, a placement value and a threshold. No value is
 * stored on the managed side. Each property getter and setter makes a JNI call to the matching
 * Java get/set method on the wrapped object, so the Java instance holds all state. Every call goes
 * through the static _members table, which binds the Java class by name and resolves each method
 * from its __id string, so those strings must match the Java signatures exactly. An instance needs
 * a Java handle, from either constructor, before any property is used.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;

namespace Com.Devexpress.Editors.Dropdown.Placement {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']"
	[global::Android.Runtime.Register ("com/devexpress/editors/dropdown/placement/AlignmentCalculationInfo", DoNotGenerateAcw=true)]
	public sealed class AlignmentCalculationInfo : global::Java.Lang.Object {
		/// <summary>
		/// JNI handle of the bound Java class, read from the shared _members table instead of being
		/// looked up on each call.
		/// </summary>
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

		/// <summary>
		/// ThresholdClass and ThresholdType name this binding type to the Java.Interop base class,
		/// which compares them with the runtime type when it decides how to dispatch calls.
		/// </summary>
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
		/// Wraps an existing Java reference, and transfer says whether this peer takes ownership of
		/// the handle. The runtime calls it when a Java object of this class is handed to managed
		/// code.
		/// </summary>
		internal AlignmentCalculationInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/constructor[@name='AlignmentCalculationInfo' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AlignmentCalculationInfo ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the Java side created the object first and is activating
			// this managed peer, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance allocates the Java object for GetType(). SetHandle then takes
			// ownership of the returned local reference. FinishCreateInstance runs the no-argument
			// Java constructor, and the handle has to be set before that call.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Shared by every member of the class. Static initialization finishes before the
		/// constructor or any property reads it, even though the field is declared below the
		/// constructor.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/dropdown/placement/AlignmentCalculationInfo", typeof (AlignmentCalculationInfo));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/method[@name='getBounds' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/method[@name='setBounds' and count(parameter)=1 and parameter[1][@type='com.devexpress.editors.dropdown.utils.Rectangle']]"
		public unsafe global::DevExpress.Xamarin.Android.Dropdown.Utils.Rectangle Bounds {
			[global::Android.Runtime.Register ("getBounds", "()Lcom/devexpress/editors/dropdown/utils/Rectangle;", "")]
			get {
				// Nonvirtual call, so the getBounds defined on this Java class runs. GetObject
				// with TransferLocalRef wraps the returned local reference as a managed Rectangle
				// and takes over that reference, and yields null when Java returns null.
				const string __id = "getBounds.()Lcom/devexpress/editors/dropdown/utils/Rectangle;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Dropdown.Utils.Rectangle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setBounds", "(Lcom/devexpress/editors/dropdown/utils/Rectangle;)V", "")]
			set {
				const string __id = "setBounds.(Lcom/devexpress/editors/dropdown/utils/Rectangle;)V";
				try {
					// One-slot argument buffer on the stack, so no heap array is allocated. A null
					// value is passed as IntPtr.Zero, which Java receives as null.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed Rectangle reachable until the JNI call returns, even if it
					// throws, so its Java reference cannot be released during the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/method[@name='getMaxAnchorPoint' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/method[@name='setMaxAnchorPoint' and count(parameter)=1 and parameter[1][@type='int']]"
		public unsafe int MaxAnchorPoint {
			[global::Android.Runtime.Register ("getMaxAnchorPoint", "()I", "")]
			get {
				const string __id = "getMaxAnchorPoint.()I";
				// The primitive int comes back directly with no wrapping, and the managed side
				// applies no range check.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			[global::Android.Runtime.Register ("setMaxAnchorPoint", "(I)V", "")]
			set {
				const string __id = "setMaxAnchorPoint.(I)V";
				// There is no try/finally here, because an int argument holds no managed object
				// that must be kept alive.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/method[@name='getMinAnchorPoint' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/method[@name='setMinAnchorPoint' and count(parameter)=1 and parameter[1][@type='int']]"
		public unsafe int MinAnchorPoint {
			[global::Android.Runtime.Register ("getMinAnchorPoint", "()I", "")]
			get {
				// The managed side never compares this with MaxAnchorPoint, so any pair of values
				// reaches Java as given, for example a min of 50 with a max of 10.
				const string __id = "getMinAnchorPoint.()I";
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			[global::Android.Runtime.Register ("setMinAnchorPoint", "(I)V", "")]
			set {
				const string __id = "setMinAnchorPoint.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/method[@name='getPlacement' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/method[@name='setPlacement' and count(parameter)=1 and parameter[1][@type='com.devexpress.editors.dropdown.DXPlacement']]"
		public unsafe global::DevExpress.Xamarin.Android.Dropdown.DXPlacement Placement {
			[global::Android.Runtime.Register ("getPlacement", "()Lcom/devexpress/editors/dropdown/DXPlacement;", "")]
			get {
				const string __id = "getPlacement.()Lcom/devexpress/editors/dropdown/DXPlacement;";
				// Wrapped as a managed DXPlacement the same way the Bounds getter wraps its
				// Rectangle, with null passed through.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Dropdown.DXPlacement> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setPlacement", "(Lcom/devexpress/editors/dropdown/DXPlacement;)V", "")]
			set {
				const string __id = "setPlacement.(Lcom/devexpress/editors/dropdown/DXPlacement;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null placement is sent as IntPtr.Zero.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the placement object alive until setPlacement has returned.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/method[@name='getThreshold' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.dropdown.placement']/class[@name='AlignmentCalculationInfo']/method[@name='setThreshold' and count(parameter)=1 and parameter[1][@type='int']]"
		public unsafe int Threshold {
			[global::Android.Runtime.Register ("getThreshold", "()I", "")]
			get {
				const string __id = "getThreshold.()I";
				// Read fresh from Java on every access, so a value set from the Java side is seen
				// here at once.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			[global::Android.Runtime.Register ("setThreshold", "(I)V", "")]
			set {
				const string __id = "setThreshold.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The value passes unchanged, so 0 or a negative number reaches setThreshold as
				// is.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

	}
}
