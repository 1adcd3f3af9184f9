/*
 * Exposes a Java text processor that wraps another text processor, so managed code can use it and
 * subclass it. Every property and method forwards across JNI to the Java object: it resolves the
 * Java method through the shared _members table by a name-and-signature string, packs the
 * arguments into a JniArgumentValue buffer and turns any returned reference into a managed
 * wrapper. Each overridable member also has a static handler that lazily builds a callback
 * delegate. Through that delegate Java code calls back in, the managed peer is found and its
 * virtual member runs. The string overloads wrap their text in a Java string, call the
 * ICharSequence overload, then dispose the wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Devexpress.Editors.Utils.Textstrategies {

	/// <java-name>com/devexpress/editors/utils/textstrategies/DecoratorTextProcessor</java-name>
	[global::Android.Runtime.Register ("com/devexpress/editors/utils/textstrategies/DecoratorTextProcessor", DoNotGenerateAcw=true)]
	public abstract class DecoratorTextProcessor : global::Java.Lang.Object, global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor {
		/// <summary>
		/// JNI class handle of the Java type, read from _members; it is the same value
		/// ThresholdClass returns.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from the debugger and from code completion. It hands the runtime the one member
		/// table that every invoke in this class resolves its Java method IDs from.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle for this binding type, taken from the same peer type as
		/// class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports DecoratorTextProcessor as registered in _members, whatever managed subclass the
		/// instance really is.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists. transfer says whether this peer takes
		/// over the JNI reference in javaReference or leaves it with the caller.
		/// </summary>
		protected DecoratorTextProcessor (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Maps this constructor to the Java constructor that takes one TextProcessor; the empty
		/// connector means Java cannot route this constructor to a managed override.
		/// </summary>
		[Register (".ctor", "(Lcom/devexpress/editors/utils/textstrategies/TextProcessor;)V", "")]
		public unsafe DecoratorTextProcessor (global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor wrappee) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature: one TextProcessor reference in, void out.
			const string __id = "(Lcom/devexpress/editors/utils/textstrategies/TextProcessor;)V";

			// A nonzero handle means a Java object is already bound to this peer; creating a
			// second one here would replace that binding, so the constructor stops.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// A one-slot argument buffer on the stack; a null wrappee becomes a zero handle,
				// which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((wrappee == null) ? IntPtr.Zero : ((global::Java.Lang.Object) wrappee).Handle);
				// The runtime type is passed rather than DecoratorTextProcessor, so a managed
				// subclass gets an instance of its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The peer takes over the local reference before FinishCreateInstance runs, so the
				// Java constructor executes against an object already bound to this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps wrappee reachable until the Java constructor has used the raw handle
				// copied into __args; without it the managed wrapper could be collected mid-call.
				global::System.GC.KeepAlive (wrappee);
			}
		}

		/// <summary>
		/// Cached callback delegate; null until Java first asks for the getCharacterCasing handler,
		/// then reused for the life of the process.
		/// </summary>
		static Delegate cb_getCharacterCasing;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute. The runtime calls it to obtain the delegate
		/// that lets Java's getCharacterCasing reach a managed override. The delegate is built
		/// once.
		/// </summary>
		static Delegate GetGetCharacterCasingHandler ()
		{
			if (cb_getCharacterCasing == null)
				cb_getCharacterCasing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCharacterCasing);
			return cb_getCharacterCasing;
		}

		/// <summary>
		/// Entry point Java calls. It finds the managed peer without taking ownership of
		/// native__this, reads the virtual property (so an override runs) and returns the result as
		/// a fresh local reference for Java.
		/// </summary>
		static IntPtr n_GetCharacterCasing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CharacterCasing);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setCharacterCasing callback, created on first request.
		/// </summary>
		static Delegate cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the setter callback delegate, creating it the first time; same lazy pattern as
		/// the getter handler.
		/// </summary>
		static Delegate GetSetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_Handler ()
		{
			if (cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ == null)
				cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_);
			return cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_;
		}

		/// <summary>
		/// Java-to-managed setter path: both the peer and the incoming value are looked up without
		/// taking ownership, then the virtual setter runs.
		/// </summary>
		static void n_SetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero native_value yields null, so a Java null arrives as a null DXCharacterCasing.
			global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing value = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.CharacterCasing = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='getCharacterCasing' and count(parameter)=0]"
		public virtual unsafe global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing CharacterCasing {
			// Binds this getter to Java getCharacterCasing; the third argument names the handler
			// that supplies the callback for overrides.
			[Register ("getCharacterCasing", "()Lcom/devexpress/editors/DXCharacterCasing;", "GetGetCharacterCasingHandler")]
			get {
				const string __id = "getCharacterCasing.()Lcom/devexpress/editors/DXCharacterCasing;";
				try {
					// The call returns a local reference; TransferLocalRef lets GetObject wrap it
					// and release the local reference, so nothing leaks on the JNI side.
					return global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Binds this setter to Java setCharacterCasing through its own handler.
			[Register ("setCharacterCasing", "(Lcom/devexpress/editors/DXCharacterCasing;)V", "GetSetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_Handler")]
			set {
				const string __id = "setCharacterCasing.(Lcom/devexpress/editors/DXCharacterCasing;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent as a zero handle, meaning Java null.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value alive while its raw handle sits in __args during the Java call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getHasFocus callback.
		/// </summary>
		static Delegate cb_getHasFocus;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the callback that routes Java getHasFocus to the managed HasFocus getter.
		/// </summary>
		static Delegate GetGetHasFocusHandler ()
		{
			if (cb_getHasFocus == null)
				cb_getHasFocus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetHasFocus);
			return cb_getHasFocus;
		}

		/// <summary>
		/// A boolean crosses JNI as a primitive, so no reference needs converting or freeing.
		/// </summary>
		static bool n_GetHasFocus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so a managed override of HasFocus answers Java's call.
			return __this.HasFocus;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setHasFocus callback.
		/// </summary>
		static Delegate cb_setHasFocus_Z;
#pragma warning disable 0169
		static Delegate GetSetHasFocus_ZHandler ()
		{
			if (cb_setHasFocus_Z == null)
				cb_setHasFocus_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetHasFocus_Z);
			return cb_setHasFocus_Z;
		}

		/// <summary>
		/// Java passes the flag by value; the peer is looked up and its virtual setter called.
		/// </summary>
		static void n_SetHasFocus_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HasFocus = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='getHasFocus' and count(parameter)=0]"
		public virtual unsafe bool HasFocus {
			// Binds the getter to Java getHasFocus with signature ()Z.
			[Register ("getHasFocus", "()Z", "GetGetHasFocusHandler")]
			get {
				const string __id = "getHasFocus.()Z";
				try {
					// Calls the Java method through virtual dispatch, so a Java-side override of
					// getHasFocus is what runs.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Binds the setter to Java setHasFocus with signature (Z)V.
			[Register ("setHasFocus", "(Z)V", "GetSetHasFocus_ZHandler")]
			set {
				const string __id = "setHasFocus.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A primitive argument holds no reference, so the finally block has nothing to
					// release.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getHasPlaceholder callback.
		/// </summary>
		static Delegate cb_getHasPlaceholder;
#pragma warning disable 0169
		static Delegate GetGetHasPlaceholderHandler ()
		{
			if (cb_getHasPlaceholder == null)
				cb_getHasPlaceholder = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetHasPlaceholder);
			return cb_getHasPlaceholder;
		}

		/// <summary>
		/// Callback from Java that returns the managed HasPlaceholder value.
		/// </summary>
		static bool n_GetHasPlaceholder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasPlaceholder;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setHasPlaceholder callback.
		/// </summary>
		static Delegate cb_setHasPlaceholder_Z;
#pragma warning disable 0169
		static Delegate GetSetHasPlaceholder_ZHandler ()
		{
			if (cb_setHasPlaceholder_Z == null)
				cb_setHasPlaceholder_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetHasPlaceholder_Z);
			return cb_setHasPlaceholder_Z;
		}

		/// <summary>
		/// Callback from Java that forwards the flag to the managed HasPlaceholder setter.
		/// </summary>
		static void n_SetHasPlaceholder_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HasPlaceholder = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='getHasPlaceholder' and count(parameter)=0]"
		public virtual unsafe bool HasPlaceholder {
			[Register ("getHasPlaceholder", "()Z", "GetGetHasPlaceholderHandler")]
			get {
				const string __id = "getHasPlaceholder.()Z";
				try {
					// Boolean read straight from Java; no conversion step.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setHasPlaceholder", "(Z)V", "GetSetHasPlaceholder_ZHandler")]
			set {
				const string __id = "setHasPlaceholder.(Z)V";
				try {
					// One-slot argument buffer holding the flag.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for isViewUpdateRequired; this member has a getter only, so it has no
		/// setter counterpart.
		/// </summary>
		static Delegate cb_isViewUpdateRequired;
#pragma warning disable 0169
		static Delegate GetIsViewUpdateRequiredHandler ()
		{
			if (cb_isViewUpdateRequired == null)
				cb_isViewUpdateRequired = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsViewUpdateRequired);
			return cb_isViewUpdateRequired;
		}

		/// <summary>
		/// Callback from Java returning the managed IsViewUpdateRequired value.
		/// </summary>
		static bool n_IsViewUpdateRequired (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsViewUpdateRequired;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='isViewUpdateRequired' and count(parameter)=0]"
		public virtual unsafe bool IsViewUpdateRequired {
			// Read-only: only isViewUpdateRequired is bound, so managed code cannot set this value
			// through the binding.
			[Register ("isViewUpdateRequired", "()Z", "GetIsViewUpdateRequiredHandler")]
			get {
				const string __id = "isViewUpdateRequired.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getSelectionEnd callback.
		/// </summary>
		static Delegate cb_getSelectionEnd;
#pragma warning disable 0169
		static Delegate GetGetSelectionEndHandler ()
		{
			if (cb_getSelectionEnd == null)
				cb_getSelectionEnd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSelectionEnd);
			return cb_getSelectionEnd;
		}

		/// <summary>
		/// Returns the managed SelectionEnd to Java as a primitive int.
		/// </summary>
		static int n_GetSelectionEnd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionEnd;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setSelectionEnd callback.
		/// </summary>
		static Delegate cb_setSelectionEnd_I;
#pragma warning disable 0169
		static Delegate GetSetSelectionEnd_IHandler ()
		{
			if (cb_setSelectionEnd_I == null)
				cb_setSelectionEnd_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSelectionEnd_I);
			return cb_setSelectionEnd_I;
		}

		/// <summary>
		/// Java passes the int by value; the virtual setter receives it unchanged.
		/// </summary>
		static void n_SetSelectionEnd_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionEnd = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='getSelectionEnd' and count(parameter)=0]"
		public virtual unsafe int SelectionEnd {
			[Register ("getSelectionEnd", "()I", "GetGetSelectionEndHandler")]
			get {
				const string __id = "getSelectionEnd.()I";
				try {
					// The int comes back from Java as is; no range check is made on the managed
					// side.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setSelectionEnd", "(I)V", "GetSetSelectionEnd_IHandler")]
			set {
				const string __id = "setSelectionEnd.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Any int, negative ones included, is forwarded unchecked; any limits on the
					// value are up to the Java implementation.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getSelectionStart callback.
		/// </summary>
		static Delegate cb_getSelectionStart;
#pragma warning disable 0169
		static Delegate GetGetSelectionStartHandler ()
		{
			if (cb_getSelectionStart == null)
				cb_getSelectionStart = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSelectionStart);
			return cb_getSelectionStart;
		}

		/// <summary>
		/// Returns the managed SelectionStart to Java.
		/// </summary>
		static int n_GetSelectionStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionStart;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setSelectionStart callback.
		/// </summary>
		static Delegate cb_setSelectionStart_I;
#pragma warning disable 0169
		static Delegate GetSetSelectionStart_IHandler ()
		{
			if (cb_setSelectionStart_I == null)
				cb_setSelectionStart_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSelectionStart_I);
			return cb_setSelectionStart_I;
		}

		/// <summary>
		/// Forwards the int from Java to the virtual SelectionStart setter.
		/// </summary>
		static void n_SetSelectionStart_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionStart = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='getSelectionStart' and count(parameter)=0]"
		public virtual unsafe int SelectionStart {
			[Register ("getSelectionStart", "()I", "GetGetSelectionStartHandler")]
			get {
				const string __id = "getSelectionStart.()I";
				try {
					// Read through virtual dispatch on the Java side, the same as SelectionEnd.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setSelectionStart", "(I)V", "GetSetSelectionStart_IHandler")]
			set {
				const string __id = "setSelectionStart.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Value passed unchecked; this setter does not compare it with SelectionEnd.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getShouldReplaceEditorText callback.
		/// </summary>
		static Delegate cb_getShouldReplaceEditorText;
#pragma warning disable 0169
		static Delegate GetGetShouldReplaceEditorTextHandler ()
		{
			if (cb_getShouldReplaceEditorText == null)
				cb_getShouldReplaceEditorText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetShouldReplaceEditorText);
			return cb_getShouldReplaceEditorText;
		}

		/// <summary>
		/// Returns the managed flag to Java.
		/// </summary>
		static bool n_GetShouldReplaceEditorText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldReplaceEditorText;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setShouldReplaceEditorText callback.
		/// </summary>
		static Delegate cb_setShouldReplaceEditorText_Z;
#pragma warning disable 0169
		static Delegate GetSetShouldReplaceEditorText_ZHandler ()
		{
			if (cb_setShouldReplaceEditorText_Z == null)
				cb_setShouldReplaceEditorText_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetShouldReplaceEditorText_Z);
			return cb_setShouldReplaceEditorText_Z;
		}

		/// <summary>
		/// Forwards the flag from Java to the virtual setter.
		/// </summary>
		static void n_SetShouldReplaceEditorText_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShouldReplaceEditorText = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='getShouldReplaceEditorText' and count(parameter)=0]"
		public virtual unsafe bool ShouldReplaceEditorText {
			[Register ("getShouldReplaceEditorText", "()Z", "GetGetShouldReplaceEditorTextHandler")]
			get {
				const string __id = "getShouldReplaceEditorText.()Z";
				try {
					// Boolean result returned directly from the Java call.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setShouldReplaceEditorText", "(Z)V", "GetSetShouldReplaceEditorText_ZHandler")]
			set {
				const string __id = "setShouldReplaceEditorText.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Flag packed into the single argument slot.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the getText callback, which backs TextFormatted.
		/// </summary>
		static Delegate cb_getText;
#pragma warning disable 0169
		static Delegate GetGetTextHandler ()
		{
			if (cb_getText == null)
				cb_getText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetText);
			return cb_getText;
		}

		/// <summary>
		/// Converts the managed ICharSequence to a new local reference Java can use; a null
		/// sequence goes back as null.
		/// </summary>
		static IntPtr n_GetText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return CharSequence.ToLocalJniHandle (__this.TextFormatted);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='getText' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.ICharSequence TextFormatted {
			// The Java getter is getText, but it is exposed as TextFormatted because it returns an
			// ICharSequence; the string form is Text below.
			[Register ("getText", "()Ljava/lang/CharSequence;", "GetGetTextHandler")]
			get {
				const string __id = "getText.()Ljava/lang/CharSequence;";
				try {
					// The returned local reference is handed to GetObject with TransferLocalRef,
					// so the wrapper owns it and the raw reference is freed.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Not registered with Java: it is a managed convenience that Java cannot override or call.
		/// </summary>
		public string Text {
			get {
				// Reads TextFormatted again after the null check, so a non-null value costs two
				// JNI calls. If TextFormatted is null, the result is null.
				return TextFormatted != null ? TextFormatted.ToString () : null;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='getWrappee' and count(parameter)=0]"
		protected unsafe global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor Wrappee {
			// The empty connector means Java calls to getWrappee are never routed to managed code.
			[Register ("getWrappee", "()Lcom/devexpress/editors/utils/textstrategies/TextProcessor;", "")]
			get {
				const string __id = "getWrappee.()Lcom/devexpress/editors/utils/textstrategies/TextProcessor;";
				try {
					// A nonvirtual invoke runs this class's own Java getWrappee, skipping any Java
					// subclass override.
					return global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the afterTextChanged callback.
		/// </summary>
		static Delegate cb_afterTextChanged_Landroid_text_Editable_;
#pragma warning disable 0169
		static Delegate GetAfterTextChanged_Landroid_text_Editable_Handler ()
		{
			if (cb_afterTextChanged_Landroid_text_Editable_ == null)
				cb_afterTextChanged_Landroid_text_Editable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_AfterTextChanged_Landroid_text_Editable_);
			return cb_afterTextChanged_Landroid_text_Editable_;
		}

		/// <summary>
		/// Callback from Java. It wraps the Editable without taking ownership, runs the virtual
		/// AfterTextChanged and returns its boolean to Java.
		/// </summary>
		static bool n_AfterTextChanged_Landroid_text_Editable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_s)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.IEditable s = global::Java.Lang.Object.GetObject<global::Android.Text.IEditable> (native_s, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AfterTextChanged (s);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='afterTextChanged' and count(parameter)=1 and parameter[1][@type='android.text.Editable']]"
		[Register ("afterTextChanged", "(Landroid/text/Editable;)Z", "GetAfterTextChanged_Landroid_text_Editable_Handler")]
		public virtual unsafe bool AfterTextChanged (global::Android.Text.IEditable s)
		{
			// The signature returns Z, so afterTextChanged reports a boolean result back to the
			// caller.
			const string __id = "afterTextChanged.(Landroid/text/Editable;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null editable is sent as Java null.
				__args [0] = new JniArgumentValue ((s == null) ? IntPtr.Zero : ((global::Java.Lang.Object) s).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps s alive until the Java call no longer needs its raw handle.
				global::System.GC.KeepAlive (s);
			}
		}

		/// <summary>
		/// Cached delegate for the applyDisplayText callback.
		/// </summary>
		static Delegate cb_applyDisplayText_Landroid_text_Editable_;
#pragma warning disable 0169
		static Delegate GetApplyDisplayText_Landroid_text_Editable_Handler ()
		{
			if (cb_applyDisplayText_Landroid_text_Editable_ == null)
				cb_applyDisplayText_Landroid_text_Editable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ApplyDisplayText_Landroid_text_Editable_);
			return cb_applyDisplayText_Landroid_text_Editable_;
		}

		/// <summary>
		/// Callback from Java that wraps target without ownership and runs the virtual
		/// ApplyDisplayText.
		/// </summary>
		static void n_ApplyDisplayText_Landroid_text_Editable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_target)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.IEditable target = global::Java.Lang.Object.GetObject<global::Android.Text.IEditable> (native_target, JniHandleOwnership.DoNotTransfer);
			__this.ApplyDisplayText (target);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='applyDisplayText' and count(parameter)=1 and parameter[1][@type='android.text.Editable']]"
		[Register ("applyDisplayText", "(Landroid/text/Editable;)V", "GetApplyDisplayText_Landroid_text_Editable_Handler")]
		public virtual unsafe void ApplyDisplayText (global::Android.Text.IEditable target)
		{
			const string __id = "applyDisplayText.(Landroid/text/Editable;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null target becomes a zero handle.
				__args [0] = new JniArgumentValue ((target == null) ? IntPtr.Zero : ((global::Java.Lang.Object) target).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds target reachable through the Java call.
				global::System.GC.KeepAlive (target);
			}
		}

		/// <summary>
		/// Cached delegate for the beforeTextChanged callback.
		/// </summary>
		static Delegate cb_beforeTextChanged_Ljava_lang_CharSequence_III;
#pragma warning disable 0169
		static Delegate GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_beforeTextChanged_Ljava_lang_CharSequence_III == null)
				cb_beforeTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_V) n_BeforeTextChanged_Ljava_lang_CharSequence_III);
			return cb_beforeTextChanged_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Callback from Java. Here the integer order is start, count, after, unlike onTextChanged,
		/// which takes start, before, count.
		/// </summary>
		static void n_BeforeTextChanged_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int count, int after)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.BeforeTextChanged (s, start, count, after);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='beforeTextChanged' and count(parameter)=4 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("beforeTextChanged", "(Ljava/lang/CharSequence;III)V", "GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public virtual unsafe void BeforeTextChanged (global::Java.Lang.ICharSequence s, int start, int count, int after)
		{
			const string __id = "beforeTextChanged.(Ljava/lang/CharSequence;III)V";
			// Creates a local reference owned by this method; a null s gives a zero handle.
			IntPtr native_s = CharSequence.ToLocalJniHandle (s);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_s);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue (after);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Runs even if the Java call throws, so the local reference made above is always
				// freed before the wrapper is released.
				JNIEnv.DeleteLocalRef (native_s);
				global::System.GC.KeepAlive (s);
			}
		}

		/// <summary>
		/// Convenience overload not registered with Java. For example, ("ab", 0, 1, 2) wraps "ab"
		/// in a Java string, forwards it to the ICharSequence overload, then disposes the wrapper;
		/// null passes through as null.
		/// </summary>
		public void BeforeTextChanged (string s, int start, int count, int after)
		{
			Java.Lang.String jls_s = s == null ? null : new Java.Lang.String (s);
			BeforeTextChanged (jls_s, start, count, after);
			if (jls_s != null) jls_s.Dispose ();
		}


		/// <summary>
		/// Cached delegate for the getActualStartAndCount callback.
		/// </summary>
		static Delegate cb_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III;
#pragma warning disable 0169
		static Delegate GetGetActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III == null)
				cb_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLIII_L) n_GetActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III);
			return cb_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Callback from Java. It wraps both sequences without ownership, calls the virtual method
		/// and returns the result object as a new local reference.
		/// </summary>
		static IntPtr n_GetActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_currentValue, IntPtr native_newValue, int start, int before, int count)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence currentValue = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_currentValue, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence newValue = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_newValue, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.GetActualStartAndCount (currentValue, newValue, start, before, count);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='getActualStartAndCount' and count(parameter)=5 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='java.lang.CharSequence'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("getActualStartAndCount", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;III)Lcom/devexpress/editors/utils/textstrategies/DefaultTextProcessor$ActualStartAndCount;", "GetGetActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_IIIHandler")]
		public virtual unsafe global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount GetActualStartAndCount (global::Java.Lang.ICharSequence currentValue, global::Java.Lang.ICharSequence newValue, int start, int before, int count)
		{
			// The result type is the nested ActualStartAndCount class declared on
			// DefaultTextProcessor, as the $ in the signature shows.
			const string __id = "getActualStartAndCount.(Ljava/lang/CharSequence;Ljava/lang/CharSequence;III)Lcom/devexpress/editors/utils/textstrategies/DefaultTextProcessor$ActualStartAndCount;";
			// Each sequence gets its own local reference; both are deleted in the finally block.
			IntPtr native_currentValue = CharSequence.ToLocalJniHandle (currentValue);
			IntPtr native_newValue = CharSequence.ToLocalJniHandle (newValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_currentValue);
				__args [1] = new JniArgumentValue (native_newValue);
				__args [2] = new JniArgumentValue (start);
				__args [3] = new JniArgumentValue (before);
				__args [4] = new JniArgumentValue (count);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned local reference is owned by the new wrapper through
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both local references are deleted even when the call throws, then both managed
				// sequences are kept alive until this point.
				JNIEnv.DeleteLocalRef (native_currentValue);
				JNIEnv.DeleteLocalRef (native_newValue);
				global::System.GC.KeepAlive (currentValue);
				global::System.GC.KeepAlive (newValue);
			}
		}

		/// <summary>
		/// String overload: each non-null argument is wrapped in a Java string, the call is
		/// forwarded, and both wrappers are disposed after the result is captured.
		/// </summary>
		public global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount GetActualStartAndCount (string currentValue, string newValue, int start, int before, int count)
		{
			Java.Lang.String jls_currentValue = currentValue == null ? null : new Java.Lang.String (currentValue);
			Java.Lang.String jls_newValue = newValue == null ? null : new Java.Lang.String (newValue);
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount __ret = GetActualStartAndCount (jls_currentValue, jls_newValue, start, before, count);
			if (jls_currentValue != null) jls_currentValue.Dispose ();
			if (jls_newValue != null) jls_newValue.Dispose ();
			return __ret;
		}


		/// <summary>
		/// Cached delegate for the onTextChanged callback.
		/// </summary>
		static Delegate cb_onTextChanged_Ljava_lang_CharSequence_III;
#pragma warning disable 0169
		static Delegate GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_onTextChanged_Ljava_lang_CharSequence_III == null)
				cb_onTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_V) n_OnTextChanged_Ljava_lang_CharSequence_III);
			return cb_onTextChanged_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Callback from Java forwarding s, start, before and count to the virtual OnTextChanged in
		/// that order.
		/// </summary>
		static void n_OnTextChanged_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int before, int count)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.OnTextChanged (s, start, before, count);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='onTextChanged' and count(parameter)=4 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("onTextChanged", "(Ljava/lang/CharSequence;III)V", "GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public virtual unsafe void OnTextChanged (global::Java.Lang.ICharSequence s, int start, int before, int count)
		{
			const string __id = "onTextChanged.(Ljava/lang/CharSequence;III)V";
			// Local reference for s, freed in the finally block.
			IntPtr native_s = CharSequence.ToLocalJniHandle (s);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_s);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (before);
				__args [3] = new JniArgumentValue (count);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference before releasing the managed sequence, whether or not
				// the call threw.
				JNIEnv.DeleteLocalRef (native_s);
				global::System.GC.KeepAlive (s);
			}
		}

		/// <summary>
		/// String overload: wraps s in a Java string, calls the ICharSequence form, then disposes
		/// the wrapper.
		/// </summary>
		public void OnTextChanged (string s, int start, int before, int count)
		{
			Java.Lang.String jls_s = s == null ? null : new Java.Lang.String (s);
			OnTextChanged (jls_s, start, before, count);
			if (jls_s != null) jls_s.Dispose ();
		}


		/// <summary>
		/// Cached delegate for the setText callback.
		/// </summary>
		static Delegate cb_setText_Ljava_lang_CharSequence_;
#pragma warning disable 0169
		static Delegate GetSetText_Ljava_lang_CharSequence_Handler ()
		{
			if (cb_setText_Ljava_lang_CharSequence_ == null)
				cb_setText_Ljava_lang_CharSequence_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_SetText_Ljava_lang_CharSequence_);
			return cb_setText_Ljava_lang_CharSequence_;
		}

		/// <summary>
		/// Callback from Java. It wraps the new value without ownership and returns the boolean
		/// from the virtual SetText.
		/// </summary>
		static bool n_SetText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence value = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_value, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetText (value);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DecoratorTextProcessor']/method[@name='setText' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]"
		[Register ("setText", "(Ljava/lang/CharSequence;)Z", "GetSetText_Ljava_lang_CharSequence_Handler")]
		public virtual unsafe bool SetText (global::Java.Lang.ICharSequence value)
		{
			const string __id = "setText.(Ljava/lang/CharSequence;)Z";
			// Local reference for the new text; a null value yields a zero handle.
			IntPtr native_value = CharSequence.ToLocalJniHandle (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// The boolean from Java setText is passed straight back to the caller.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the local reference, then keeps value alive up to this point.
				JNIEnv.DeleteLocalRef (native_value);
				global::System.GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// String overload of SetText: wraps a non-null value in a Java string, captures the
		/// boolean, disposes the wrapper, then returns.
		/// </summary>
		public bool SetText (string value)
		{
			Java.Lang.String jls_value = value == null ? null : new Java.Lang.String (value);
			bool __ret = SetText (jls_value);
			if (jls_value != null) jls_value.Dispose ();
			return __ret;
		}

		/// <summary>
		/// Links the Java class name to this managed type. Every InstanceMethods call above
		/// resolves its Java method from here by the __id string. As a static readonly field it is
		/// set before any member of this class runs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/utils/textstrategies/DecoratorTextProcessor", typeof (global::Com.Devexpress.Editors.Utils.Textstrategies.DecoratorTextProcessor));
	}
}
