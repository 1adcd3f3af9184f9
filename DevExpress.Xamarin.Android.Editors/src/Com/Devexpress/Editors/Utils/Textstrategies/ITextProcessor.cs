/*
 * Lets managed code call a Java object that implements the Java TextProcessor interface through
 * JNI, and gives Java static entry points that forward into a managed ITextProcessor
 * implementation. The constructor checks that the handle really implements the interface, then
 * keeps a global reference to the object's runtime class. Every outgoing member looks up its Java
 * method ID against that class on first use, caches it in an instance field, packs arguments into
 * a stack-allocated JValue array and calls through JNIEnv. Each incoming n_ handler resolves the
 * managed peer for the Java "this" handle, calls the matching property or method, and turns any
 * object result back into a local JNI handle. Dispose releases the class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Devexpress.Editors.Utils.Textstrategies
{

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.editors.utils.textstrategies']/interface[@name='TextProcessor']"
	[Register ("com/devexpress/editors/utils/textstrategies/TextProcessor", DoNotGenerateAcw=true)]
	internal class ITextProcessorInvoker : global::Java.Lang.Object, ITextProcessor {
		/// <summary>
		/// Shared peer-member table for the Java interface type; JniPeerMembers and ThresholdType
		/// read it, and java_class_ref takes the interface class handle from its JniPeerType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/utils/textstrategies/TextProcessor", typeof (ITextProcessorInvoker));

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, which may be any class
		/// implementing the interface. It is created in the constructor and deleted in Dispose, and
		/// every GetMethodID call below resolves against it, so method IDs come from the object's
		/// actual class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the interface class itself, as opposed to class_ref; only Validate uses it, to
		/// test that an incoming object implements the interface.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the object's concrete class (class_ref) rather than the interface class as the
		/// class used for method dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type registered with _members, which is this invoker type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed wrapper for a Java handle typed as ITextProcessor; transfer states
		/// whether ownership of the handle passes to the returned wrapper.
		/// </summary>
		public static new ITextProcessor GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ITextProcessor> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so a handle that fails the check never
		/// reaches Java.Lang.Object and no wrapper is built around it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// When the object does not implement the interface, the exception message names the
			// object's actual Java class next to the expected interface name.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.editors.utils.textstrategies.TextProcessor"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference before base disposal; the zero check and the reset
		/// make a second Dispose call skip DeleteGlobalRef instead of deleting the same reference
		/// twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first, then the body reads Handle, which the base constructor has already
		/// set from the validated pointer.
		/// </summary>
		public ITextProcessorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only for the current JNI
			// frame, so it is promoted to a global reference for later method lookups and then
			// deleted to free its local slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Holds the delegate for the Java getCharacterCasing callback; it is created once and kept
		/// in this static field so later requests return the same instance.
		/// </summary>
		static Delegate cb_getCharacterCasing;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate lazily on first request. The cast selects the marshalling shape:
		/// _JniMarshal_PP_L takes two IntPtr arguments (JNI environment and Java this) and returns
		/// an IntPtr object reference, matching n_GetCharacterCasing.
		/// </summary>
		static Delegate GetGetCharacterCasingHandler ()
		{
			if (cb_getCharacterCasing == null)
				cb_getCharacterCasing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCharacterCasing);
			return cb_getCharacterCasing;
		}

		/// <summary>
		/// Called from Java. DoNotTransfer leaves ownership of native__this with the caller; the
		/// managed property value is converted into a new local reference that is returned to Java.
		/// </summary>
		static IntPtr n_GetCharacterCasing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CharacterCasing);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Java setCharacterCasing callback; same lazy pattern as
		/// cb_getCharacterCasing.
		/// </summary>
		static Delegate cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPL_V means environment, this and one object argument, with no return value,
		/// matching n_SetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_.
		/// </summary>
		static Delegate GetSetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_Handler ()
		{
			if (cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ == null)
				cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_);
			return cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_;
		}

		/// <summary>
		/// Both the peer and the incoming value are resolved without taking ownership, since the
		/// Java caller still owns native__this and native_value.
		/// </summary>
		static void n_SetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing value = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.CharacterCasing = value;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID caches for the getter and setter below; a zero value means the
		/// lookup has not run yet for this wrapper.
		/// </summary>
		IntPtr id_getCharacterCasing;
		IntPtr id_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_;
		/// <summary>
		/// Getter: CallObjectMethod returns a local reference, and TransferLocalRef hands it to the
		/// resulting wrapper so the caller does not delete it. Setter: a null value is sent as
		/// IntPtr.Zero, which Java receives as null; otherwise the value's existing handle is
		/// passed and no extra reference is made.
		/// </summary>
		public unsafe global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing CharacterCasing {
			get {
				if (id_getCharacterCasing == IntPtr.Zero)
					id_getCharacterCasing = JNIEnv.GetMethodID (class_ref, "getCharacterCasing", "()Lcom/devexpress/editors/DXCharacterCasing;");
				return global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing> (JNIEnv.CallObjectMethod  (Handle, id_getCharacterCasing), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ == IntPtr.Zero)
					id_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ = JNIEnv.GetMethodID (class_ref, "setCharacterCasing", "(Lcom/devexpress/editors/DXCharacterCasing;)V");
				// stackalloc puts the one-slot argument buffer on the stack; it lives only until
				// the setter returns, which is why the property is marked unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the Java getHasFocus callback.
		/// </summary>
		static Delegate cb_getHasFocus;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PP_Z takes environment and this and returns a boolean, matching
		/// n_GetHasFocus.
		/// </summary>
		static Delegate GetGetHasFocusHandler ()
		{
			if (cb_getHasFocus == null)
				cb_getHasFocus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetHasFocus);
			return cb_getHasFocus;
		}

		/// <summary>
		/// Returns the managed HasFocus value to Java directly; a boolean needs no reference
		/// handling.
		/// </summary>
		static bool n_GetHasFocus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasFocus;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Java setHasFocus callback.
		/// </summary>
		static Delegate cb_setHasFocus_Z;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPZ_V takes environment, this and one boolean, with no return value.
		/// </summary>
		static Delegate GetSetHasFocus_ZHandler ()
		{
			if (cb_setHasFocus_Z == null)
				cb_setHasFocus_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetHasFocus_Z);
			return cb_setHasFocus_Z;
		}

		/// <summary>
		/// Forwards the Java boolean argument to the managed peer's HasFocus setter.
		/// </summary>
		static void n_SetHasFocus_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HasFocus = value;
		}
#pragma warning restore 0169

		IntPtr id_getHasFocus;
		IntPtr id_setHasFocus_Z;
		/// <summary>
		/// Maps to Java getHasFocus with signature "()Z" and setHasFocus with "(Z)V". The boolean
		/// goes by value in the JValue slot, so no local references are created or deleted.
		/// </summary>
		public unsafe bool HasFocus {
			get {
				if (id_getHasFocus == IntPtr.Zero)
					id_getHasFocus = JNIEnv.GetMethodID (class_ref, "getHasFocus", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_getHasFocus);
			}
			set {
				if (id_setHasFocus_Z == IntPtr.Zero)
					id_setHasFocus_Z = JNIEnv.GetMethodID (class_ref, "setHasFocus", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod  (Handle, id_setHasFocus_Z, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the Java getHasPlaceholder callback; built the same way as
		/// cb_getHasFocus.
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
		/// Returns the managed peer's HasPlaceholder value to the Java caller.
		/// </summary>
		static bool n_GetHasPlaceholder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasPlaceholder;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Java setHasPlaceholder callback.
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
		/// Forwards the Java boolean argument to the managed HasPlaceholder setter.
		/// </summary>
		static void n_SetHasPlaceholder_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HasPlaceholder = value;
		}
#pragma warning restore 0169

		IntPtr id_getHasPlaceholder;
		IntPtr id_setHasPlaceholder_Z;
		/// <summary>
		/// Maps to Java getHasPlaceholder and setHasPlaceholder; same boolean marshalling as
		/// HasFocus, with one method ID cache per accessor.
		/// </summary>
		public unsafe bool HasPlaceholder {
			get {
				if (id_getHasPlaceholder == IntPtr.Zero)
					id_getHasPlaceholder = JNIEnv.GetMethodID (class_ref, "getHasPlaceholder", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_getHasPlaceholder);
			}
			set {
				if (id_setHasPlaceholder_Z == IntPtr.Zero)
					id_setHasPlaceholder_Z = JNIEnv.GetMethodID (class_ref, "setHasPlaceholder", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod  (Handle, id_setHasPlaceholder_Z, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the Java isViewUpdateRequired callback; this member has a getter
		/// only, so there is no setter delegate.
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
		/// Returns the managed IsViewUpdateRequired value to Java.
		/// </summary>
		static bool n_IsViewUpdateRequired (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsViewUpdateRequired;
		}
#pragma warning restore 0169

		IntPtr id_isViewUpdateRequired;
		/// <summary>
		/// Read-only; the Java method name keeps the "is" prefix rather than "get", and the lookup
		/// uses signature "()Z".
		/// </summary>
		public unsafe bool IsViewUpdateRequired {
			get {
				if (id_isViewUpdateRequired == IntPtr.Zero)
					id_isViewUpdateRequired = JNIEnv.GetMethodID (class_ref, "isViewUpdateRequired", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_isViewUpdateRequired);
			}
		}

		/// <summary>
		/// Cached delegate for the Java getSelectionEnd callback.
		/// </summary>
		static Delegate cb_getSelectionEnd;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PP_I returns an int, matching n_GetSelectionEnd.
		/// </summary>
		static Delegate GetGetSelectionEndHandler ()
		{
			if (cb_getSelectionEnd == null)
				cb_getSelectionEnd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetSelectionEnd);
			return cb_getSelectionEnd;
		}

		/// <summary>
		/// Returns the managed SelectionEnd value to Java as a plain int.
		/// </summary>
		static int n_GetSelectionEnd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionEnd;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Java setSelectionEnd callback.
		/// </summary>
		static Delegate cb_setSelectionEnd_I;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPI_V takes environment, this and one int, with no return value.
		/// </summary>
		static Delegate GetSetSelectionEnd_IHandler ()
		{
			if (cb_setSelectionEnd_I == null)
				cb_setSelectionEnd_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetSelectionEnd_I);
			return cb_setSelectionEnd_I;
		}

		/// <summary>
		/// Forwards the Java int argument to the managed SelectionEnd setter unchanged; no range
		/// check is made here.
		/// </summary>
		static void n_SetSelectionEnd_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionEnd = value;
		}
#pragma warning restore 0169

		IntPtr id_getSelectionEnd;
		IntPtr id_setSelectionEnd_I;
		/// <summary>
		/// Maps to Java getSelectionEnd "()I" and setSelectionEnd "(I)V"; the int passes by value,
		/// for example setting 7 stores 7 in __args[0] and calls setSelectionEnd(7).
		/// </summary>
		public unsafe int SelectionEnd {
			get {
				if (id_getSelectionEnd == IntPtr.Zero)
					id_getSelectionEnd = JNIEnv.GetMethodID (class_ref, "getSelectionEnd", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getSelectionEnd);
			}
			set {
				if (id_setSelectionEnd_I == IntPtr.Zero)
					id_setSelectionEnd_I = JNIEnv.GetMethodID (class_ref, "setSelectionEnd", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod  (Handle, id_setSelectionEnd_I, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the Java getSelectionStart callback.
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
		/// Returns the managed SelectionStart value to Java.
		/// </summary>
		static int n_GetSelectionStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionStart;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Java setSelectionStart callback.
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
		/// Forwards the Java int argument to the managed SelectionStart setter unchanged.
		/// </summary>
		static void n_SetSelectionStart_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionStart = value;
		}
#pragma warning restore 0169

		IntPtr id_getSelectionStart;
		IntPtr id_setSelectionStart_I;
		/// <summary>
		/// Maps to Java getSelectionStart and setSelectionStart; this wrapper does not order
		/// SelectionStart and SelectionEnd against each other, so each setter sends its own value
		/// only.
		/// </summary>
		public unsafe int SelectionStart {
			get {
				if (id_getSelectionStart == IntPtr.Zero)
					id_getSelectionStart = JNIEnv.GetMethodID (class_ref, "getSelectionStart", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getSelectionStart);
			}
			set {
				if (id_setSelectionStart_I == IntPtr.Zero)
					id_setSelectionStart_I = JNIEnv.GetMethodID (class_ref, "setSelectionStart", "(I)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod  (Handle, id_setSelectionStart_I, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the Java getShouldReplaceEditorText callback.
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
		/// Returns the managed ShouldReplaceEditorText value to Java.
		/// </summary>
		static bool n_GetShouldReplaceEditorText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldReplaceEditorText;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the Java setShouldReplaceEditorText callback.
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
		/// Forwards the Java boolean argument to the managed ShouldReplaceEditorText setter.
		/// </summary>
		static void n_SetShouldReplaceEditorText_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShouldReplaceEditorText = value;
		}
#pragma warning restore 0169

		IntPtr id_getShouldReplaceEditorText;
		IntPtr id_setShouldReplaceEditorText_Z;
		/// <summary>
		/// Maps to Java getShouldReplaceEditorText "()Z" and setShouldReplaceEditorText "(Z)V",
		/// with the same by-value boolean marshalling as HasFocus.
		/// </summary>
		public unsafe bool ShouldReplaceEditorText {
			get {
				if (id_getShouldReplaceEditorText == IntPtr.Zero)
					id_getShouldReplaceEditorText = JNIEnv.GetMethodID (class_ref, "getShouldReplaceEditorText", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_getShouldReplaceEditorText);
			}
			set {
				if (id_setShouldReplaceEditorText_Z == IntPtr.Zero)
					id_setShouldReplaceEditorText_Z = JNIEnv.GetMethodID (class_ref, "setShouldReplaceEditorText", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod  (Handle, id_setShouldReplaceEditorText_Z, __args);
			}
		}

		/// <summary>
		/// Cached delegate for the Java getText callback.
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
		/// CharSequence.ToLocalJniHandle turns the managed ICharSequence into a new local reference
		/// that is returned to Java.
		/// </summary>
		static IntPtr n_GetText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return CharSequence.ToLocalJniHandle (__this.TextFormatted);
		}
#pragma warning restore 0169

		IntPtr id_getText;
		/// <summary>
		/// Read-only here and mapped to Java getText "()Ljava/lang/CharSequence;"; text is changed
		/// through SetText further down. The returned local reference is handed to the wrapper with
		/// TransferLocalRef.
		/// </summary>
		public unsafe global::Java.Lang.ICharSequence TextFormatted {
			get {
				if (id_getText == IntPtr.Zero)
					id_getText = JNIEnv.GetMethodID (class_ref, "getText", "()Ljava/lang/CharSequence;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (JNIEnv.CallObjectMethod  (Handle, id_getText), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the Java afterTextChanged callback.
		/// </summary>
		static Delegate cb_afterTextChanged_Landroid_text_Editable_;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPL_Z takes environment, this and one object and returns a boolean, matching
		/// n_AfterTextChanged_Landroid_text_Editable_.
		/// </summary>
		static Delegate GetAfterTextChanged_Landroid_text_Editable_Handler ()
		{
			if (cb_afterTextChanged_Landroid_text_Editable_ == null)
				cb_afterTextChanged_Landroid_text_Editable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_AfterTextChanged_Landroid_text_Editable_);
			return cb_afterTextChanged_Landroid_text_Editable_;
		}

		/// <summary>
		/// Wraps the incoming Editable without taking ownership and returns the managed
		/// AfterTextChanged result to Java.
		/// </summary>
		static bool n_AfterTextChanged_Landroid_text_Editable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_s)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.IEditable s = global::Java.Lang.Object.GetObject<global::Android.Text.IEditable> (native_s, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AfterTextChanged (s);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_afterTextChanged_Landroid_text_Editable_;
		/// <summary>
		/// Passes the Editable's existing handle (IntPtr.Zero for null) instead of creating a new
		/// local reference, so nothing is deleted after the call, unlike the CharSequence methods
		/// below.
		/// </summary>
		public unsafe bool AfterTextChanged (global::Android.Text.IEditable s)
		{
			if (id_afterTextChanged_Landroid_text_Editable_ == IntPtr.Zero)
				id_afterTextChanged_Landroid_text_Editable_ = JNIEnv.GetMethodID (class_ref, "afterTextChanged", "(Landroid/text/Editable;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (s == null ? IntPtr.Zero : ((global::Java.Lang.Object) s).Handle);
			bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_afterTextChanged_Landroid_text_Editable_, __args);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java applyDisplayText callback.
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
		/// Wraps the target Editable without taking ownership and forwards it to the managed
		/// ApplyDisplayText.
		/// </summary>
		static void n_ApplyDisplayText_Landroid_text_Editable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_target)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.IEditable target = global::Java.Lang.Object.GetObject<global::Android.Text.IEditable> (native_target, JniHandleOwnership.DoNotTransfer);
			__this.ApplyDisplayText (target);
		}
#pragma warning restore 0169

		IntPtr id_applyDisplayText_Landroid_text_Editable_;
		/// <summary>
		/// Calls Java applyDisplayText "(Landroid/text/Editable;)V", passing the target's existing
		/// handle, or IntPtr.Zero when target is null.
		/// </summary>
		public unsafe void ApplyDisplayText (global::Android.Text.IEditable target)
		{
			if (id_applyDisplayText_Landroid_text_Editable_ == IntPtr.Zero)
				id_applyDisplayText_Landroid_text_Editable_ = JNIEnv.GetMethodID (class_ref, "applyDisplayText", "(Landroid/text/Editable;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (target == null ? IntPtr.Zero : ((global::Java.Lang.Object) target).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_applyDisplayText_Landroid_text_Editable_, __args);
		}

		/// <summary>
		/// Cached delegate for the Java beforeTextChanged callback.
		/// </summary>
		static Delegate cb_beforeTextChanged_Ljava_lang_CharSequence_III;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPLIII_V takes environment, this, one object and three ints, with no return
		/// value.
		/// </summary>
		static Delegate GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_beforeTextChanged_Ljava_lang_CharSequence_III == null)
				cb_beforeTextChanged_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_V) n_BeforeTextChanged_Ljava_lang_CharSequence_III);
			return cb_beforeTextChanged_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Forwards the CharSequence and the three ints in the same order they arrive: start,
		/// count, after.
		/// </summary>
		static void n_BeforeTextChanged_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int count, int after)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.BeforeTextChanged (s, start, count, after);
		}
#pragma warning restore 0169

		IntPtr id_beforeTextChanged_Ljava_lang_CharSequence_III;
		/// <summary>
		/// Argument order is start, count, after, matching the "(Ljava/lang/CharSequence;III)V"
		/// signature; OnTextChanged uses start, before, count, so the two must not be swapped when
		/// editing either one.
		/// </summary>
		public unsafe void BeforeTextChanged (global::Java.Lang.ICharSequence s, int start, int count, int after)
		{
			if (id_beforeTextChanged_Ljava_lang_CharSequence_III == IntPtr.Zero)
				id_beforeTextChanged_Ljava_lang_CharSequence_III = JNIEnv.GetMethodID (class_ref, "beforeTextChanged", "(Ljava/lang/CharSequence;III)V");
			// ToLocalJniHandle creates a new local reference for s, so it has to be deleted once
			// the call returns.
			IntPtr native_s = CharSequence.ToLocalJniHandle (s);
			// For example, a call with s, 1, 0, 2 fills the buffer as [s reference, 1, 0, 2].
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_s);
			__args [1] = new JValue (start);
			__args [2] = new JValue (count);
			__args [3] = new JValue (after);
			JNIEnv.CallVoidMethod  (Handle, id_beforeTextChanged_Ljava_lang_CharSequence_III, __args);
			// Deleted only after CallVoidMethod has returned, because Java reads the reference
			// during the call.
			JNIEnv.DeleteLocalRef (native_s);
		}

		/// <summary>
		/// Cached delegate for the Java getActualStartAndCount callback.
		/// </summary>
		static Delegate cb_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III;
#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPLLIII_L takes environment, this, two objects and three ints and returns an
		/// object reference.
		/// </summary>
		static Delegate GetGetActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_IIIHandler ()
		{
			if (cb_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III == null)
				cb_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLIII_L) n_GetActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III);
			return cb_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III;
		}

		/// <summary>
		/// Wraps both sequences without taking ownership, calls the managed method, and turns its
		/// ActualStartAndCount result into a local reference that is returned to Java.
		/// </summary>
		static IntPtr n_GetActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_currentValue, IntPtr native_newValue, int start, int before, int count)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence currentValue = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_currentValue, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence newValue = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_newValue, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetActualStartAndCount (currentValue, newValue, start, before, count));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III;
		/// <summary>
		/// The return type is a nested class, written with '$' in the JNI signature
		/// (DefaultTextProcessor$ActualStartAndCount). The arguments are currentValue, newValue,
		/// start, before and count, in that order.
		/// </summary>
		public unsafe global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount GetActualStartAndCount (global::Java.Lang.ICharSequence currentValue, global::Java.Lang.ICharSequence newValue, int start, int before, int count)
		{
			if (id_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III == IntPtr.Zero)
				id_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III = JNIEnv.GetMethodID (class_ref, "getActualStartAndCount", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;III)Lcom/devexpress/editors/utils/textstrategies/DefaultTextProcessor$ActualStartAndCount;");
			// Both sequences become new local references, each of which is deleted after the call.
			IntPtr native_currentValue = CharSequence.ToLocalJniHandle (currentValue);
			IntPtr native_newValue = CharSequence.ToLocalJniHandle (newValue);
			JValue* __args = stackalloc JValue [5];
			__args [0] = new JValue (native_currentValue);
			__args [1] = new JValue (native_newValue);
			__args [2] = new JValue (start);
			__args [3] = new JValue (before);
			__args [4] = new JValue (count);
			// The result is wrapped with TransferLocalRef before the argument references are
			// deleted; the wrapper then owns the returned reference.
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount __ret = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount> (JNIEnv.CallObjectMethod  (Handle, id_getActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_currentValue);
			JNIEnv.DeleteLocalRef (native_newValue);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the Java onTextChanged callback.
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
		/// Forwards the CharSequence and the ints in start, before, count order to the managed
		/// OnTextChanged.
		/// </summary>
		static void n_OnTextChanged_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int before, int count)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.OnTextChanged (s, start, before, count);
		}
#pragma warning restore 0169

		IntPtr id_onTextChanged_Ljava_lang_CharSequence_III;
		/// <summary>
		/// Calls Java onTextChanged "(Ljava/lang/CharSequence;III)V" with a temporary local
		/// reference for s, which is deleted after the call.
		/// </summary>
		public unsafe void OnTextChanged (global::Java.Lang.ICharSequence s, int start, int before, int count)
		{
			if (id_onTextChanged_Ljava_lang_CharSequence_III == IntPtr.Zero)
				id_onTextChanged_Ljava_lang_CharSequence_III = JNIEnv.GetMethodID (class_ref, "onTextChanged", "(Ljava/lang/CharSequence;III)V");
			IntPtr native_s = CharSequence.ToLocalJniHandle (s);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_s);
			__args [1] = new JValue (start);
			__args [2] = new JValue (before);
			__args [3] = new JValue (count);
			JNIEnv.CallVoidMethod  (Handle, id_onTextChanged_Ljava_lang_CharSequence_III, __args);
			JNIEnv.DeleteLocalRef (native_s);
		}

		/// <summary>
		/// Cached delegate for the Java setText callback; its shape matches afterTextChanged (one
		/// object in, boolean out).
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
		/// Wraps the incoming CharSequence without taking ownership and returns the managed SetText
		/// result to Java.
		/// </summary>
		static bool n_SetText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence value = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_value, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetText (value);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setText_Ljava_lang_CharSequence_;
		/// <summary>
		/// Calls Java setText "(Ljava/lang/CharSequence;)Z" and returns its boolean result. The
		/// value is converted to a new local reference, which is deleted only after the result has
		/// been read.
		/// </summary>
		public unsafe bool SetText (global::Java.Lang.ICharSequence value)
		{
			if (id_setText_Ljava_lang_CharSequence_ == IntPtr.Zero)
				id_setText_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "setText", "(Ljava/lang/CharSequence;)Z");
			IntPtr native_value = CharSequence.ToLocalJniHandle (value);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_value);
			bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_setText_Ljava_lang_CharSequence_, __args);
			JNIEnv.DeleteLocalRef (native_value);
			return __ret;
		}

	}
}
