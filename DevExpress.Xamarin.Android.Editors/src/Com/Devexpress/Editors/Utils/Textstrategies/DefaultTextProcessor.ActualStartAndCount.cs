/*
 * Wraps a Java object that holds two integers, a start symbol index and a new-symbols count, so
 * managed code can create one and read it back. Every member forwards to the Java instance through
 * the shared _members table. The constructor builds the Java object and binds its handle. Each
 * getter, component method and Copy then makes a nonvirtual JNI call on that handle. Nothing is
 * stored on the managed side, so every read crosses into Java.
 */
using System;
using Android.Runtime;
using Android.Text;
using Java.Interop;
using Java.Lang;
using Java.Lang.Reflect;

namespace Com.Devexpress.Editors.Utils.Textstrategies {
	public partial class DefaultTextProcessor {

		/// <summary>
		/// Sealed, and DoNotGenerateAcw tells the build that the Java class already exists, so no
		/// callable wrapper class is produced for it.
		/// </summary>
		[global::Android.Runtime.Register ("com/devexpress/editors/utils/textstrategies/DefaultTextProcessor$ActualStartAndCount", DoNotGenerateAcw=true)]
		public sealed class ActualStartAndCount : global::Java.Lang.Object {
			/// <summary>
			/// Single lookup table for the Java class named here. Every call below resolves its
			/// Java method by the name-plus-signature string in its __id.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/utils/textstrategies/DefaultTextProcessor$ActualStartAndCount", typeof (ActualStartAndCount));

			/// <summary>
			/// Raw JNI handle of the Java class, read from _members rather than created anew, for
			/// other code in this assembly.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Hands the runtime the same table, so the inherited Java.Lang.Object members resolve
			/// against this Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The runtime pairs this Java class handle with the instance's actual type when it
			/// chooses how to dispatch calls.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type that was registered with the Java class in _members.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used by the runtime to wrap a Java reference that already exists. transfer says
			/// whether this wrapper takes over that reference or leaves it with the caller.
			/// </summary>
			internal ActualStartAndCount (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			// Metadata.xml XPath constructor reference:
			// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor.ActualStartAndCount']/constructor[@name='DefaultTextProcessor.ActualStartAndCount' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]
			[Register (".ctor", "(II)V", "")]
			public unsafe ActualStartAndCount (int startSymbolIndex, int newSymbolsCount) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero handle means Java created the object first and the runtime is
				// attaching this managed peer, so no second Java object is made.
				if (Handle != IntPtr.Zero) {
					return;
				}

				// The arguments live on the stack for this call only, and their order must match
				// the (II)V signature. For example, new ActualStartAndCount(3, 2) sends 3 as the
				// start index and 2 as the count.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (startSymbolIndex);
				__args [1] = new JniArgumentValue (newSymbolsCount);
				// StartCreateInstance creates the Java object for GetType(). TransferLocalRef
				// makes this wrapper own the returned local reference, and it must be bound before
				// FinishCreateInstance runs.
				SetHandle (
						_members.InstanceMethods.StartCreateInstance ("(II)V", GetType (), __args).Handle,
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java (II)V constructor on the object bound above, with the same two
				// arguments.
				_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
			}

			// Metadata.xml XPath method reference:
			// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor.ActualStartAndCount']/method[@name='getNewSymbolsCount' and count(parameter)=0]
			public unsafe int NewSymbolsCount {
				[Register ("getNewSymbolsCount", "()I", "")]
				get {
					const string __id = "getNewSymbolsCount.()I";
					// A nonvirtual call, so this class's Java getter runs and its int comes back
					// unchanged.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				}
			}

			// Metadata.xml XPath method reference:
			// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor.ActualStartAndCount']/method[@name='getStartSymbolIndex' and count(parameter)=0]
			public unsafe int StartSymbolIndex {
				[Register ("getStartSymbolIndex", "()I", "")]
				get {
					const string __id = "getStartSymbolIndex.()I";
					// Same pattern as NewSymbolsCount: one nonvirtual JNI call for each read.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				}
			}

			// Metadata.xml XPath method reference:
			// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor.ActualStartAndCount']/method[@name='component1' and count(parameter)=0]
			[Register ("component1", "()I", "")]
			public unsafe int Component1 ()
			{
				const string __id = "component1.()I";
				// Calls Java's component1 directly. Its relation to the named getters is not
				// checked here.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference:
			// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor.ActualStartAndCount']/method[@name='component2' and count(parameter)=0]
			[Register ("component2", "()I", "")]
			public unsafe int Component2 ()
			{
				const string __id = "component2.()I";
				// Calls Java's component2 directly and returns its int.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference:
			// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor.ActualStartAndCount']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]
			[Register ("copy", "(II)Lcom/devexpress/editors/utils/textstrategies/DefaultTextProcessor$ActualStartAndCount;", "")]
			public unsafe global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount Copy (int startSymbolIndex, int newSymbolsCount)
			{
				// Copy sends both new values to Java's copy and wraps whatever object it returns.
				const string __id = "copy.(II)Lcom/devexpress/editors/utils/textstrategies/DefaultTextProcessor$ActualStartAndCount;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (startSymbolIndex);
				__args [1] = new JniArgumentValue (newSymbolsCount);
				// The arguments go in the order startSymbolIndex, then newSymbolsCount, matching
				// (II).
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper. A null Java
				// result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
