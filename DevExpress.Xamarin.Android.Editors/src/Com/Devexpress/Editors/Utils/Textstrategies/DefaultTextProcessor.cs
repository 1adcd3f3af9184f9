/*
 * Wraps a Java text-processing object for an editor. It exposes the object's casing mode, focus,
 * placeholder and selection flags and indices, the text it holds, and its steps around a text
 * change: before, during and after the change, applying display text, setting text and locating a
 * change. Managed calls go to Java through the shared _members table. Each virtual member also has
 * a cached delegate and an n_ callback, so that when Java calls that method on an object whose
 * managed subclass overrides it, the override runs. ApplyCharacterCasingFormatted and
 * GetStartIndexOfChange have no callback and make nonvirtual calls. The string overloads wrap .NET
 * strings in temporary Java strings and dispose them after the call.
 */
using System;
using Android.Runtime;
using Android.Text;
using Java.Interop;
using Com.Devexpress.Editors.Utils.Textstrategies;
using Java.Lang;

namespace Com.Devexpress.Editors.Utils.Textstrategies {
	[global::Android.Runtime.Register ("com/devexpress/editors/utils/textstrategies/DefaultTextProcessor", DoNotGenerateAcw=true)]
	public partial class DefaultTextProcessor : global::Java.Lang.Object, ITextProcessor {
		/// <summary>
		/// One lookup table for the Java class. Each call finds its Java method by the
		/// name-plus-signature string in its __id, so an __id that matches no Java method fails
		/// only when that call runs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/utils/textstrategies/DefaultTextProcessor", typeof (DefaultTextProcessor));

		/// <summary>
		/// Raw JNI handle of the Java class, read from _members for use elsewhere in the assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared table, so the inherited Java.Lang.Object members resolve calls
		/// against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name this class to the runtime. The runtime compares
		/// them with the instance's actual type when it chooses between virtual and nonvirtual
		/// dispatch for members declared here.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with the Java class in _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The runtime uses this constructor when a Java
		/// reference reaches managed code, and subclasses need a matching one so they can be
		/// attached the same way.
		/// </summary>
		protected DefaultTextProcessor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		// Metadata.xml XPath constructor reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/constructor[@name='DefaultTextProcessor' and count(parameter)=0]
		[Register (".ctor", "()V", "")]
		public unsafe DefaultTextProcessor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means Java created the object first and the runtime is attaching
			// this managed peer, so no second Java object is built.
			if (Handle != IntPtr.Zero) {
				return;
			}

			// Creates the Java object for GetType(), which for a managed subclass is that
			// subclass's registered Java class. The wrapper takes over the local reference before
			// the constructor runs.
			SetHandle (
					_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle,
					JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object bound just above. Before
			// SetHandle there would be no target for it.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Delegate for Java's getCharacterCasing callback. The handler below creates it on first
		/// request and reuses it afterwards.
		/// </summary>
		static Delegate cb_getCharacterCasing;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the CharacterCasing getter names this method. The runtime
		/// calls it when registering a managed subclass, so that Java calls to getCharacterCasing
		/// reach n_GetCharacterCasing.
		/// </summary>
		static Delegate GetGetCharacterCasingHandler ()
		{
			if (cb_getCharacterCasing == null)
				cb_getCharacterCasing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCharacterCasing);
			return cb_getCharacterCasing;
		}

		/// <summary>
		/// Entry point when Java calls getCharacterCasing. It finds the managed peer for
		/// native__this without taking over Java's reference, then reads the managed property,
		/// which runs a subclass override if there is one.
		/// </summary>
		static IntPtr n_GetCharacterCasing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference for Java to receive. A null casing gives a zero
			// handle.
			return JNIEnv.ToLocalJniHandle (__this.CharacterCasing);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setCharacterCasing callback, built once by the handler below.
		/// </summary>
		static Delegate cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_;
#pragma warning disable 0169
		static Delegate GetSetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_Handler ()
		{
			if (cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ == null)
				cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_);
			return cb_setCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_;
		}

		/// <summary>
		/// Java calls this with a casing object it still owns, hence DoNotTransfer when wrapping
		/// it. A null native_value becomes a null value.
		/// </summary>
		static void n_SetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing value = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing> (native_value, JniHandleOwnership.DoNotTransfer);
			// Assigns through the managed property, so a subclass override of the setter is the
			// one that runs.
			__this.CharacterCasing = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='getCharacterCasing' and count(parameter)=0]
		public unsafe virtual global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing CharacterCasing {
			// The third argument ties this getter to GetGetCharacterCasingHandler, which is how a
			// managed override is reached from Java.
			[global::Android.Runtime.Register ("getCharacterCasing", "()Lcom/devexpress/editors/DXCharacterCasing;", "GetGetCharacterCasingHandler")]
			get {
				const string __id = "getCharacterCasing.()Lcom/devexpress/editors/DXCharacterCasing;";
				// For a plain instance this is a Java virtual call. For a managed subclass,
				// _members calls this class's Java method nonvirtually, so base.CharacterCasing
				// inside an override reaches Java instead of looping back into the override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Takes over the returned local reference. A null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Tied to the set handler above, so Java callers of setCharacterCasing reach a managed
			// override.
			[global::Android.Runtime.Register ("setCharacterCasing", "(Lcom/devexpress/editors/DXCharacterCasing;)V", "GetSetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_Handler")]
			set {
				const string __id = "setCharacterCasing.(Lcom/devexpress/editors/DXCharacterCasing;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is passed to Java as a null reference.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the value's wrapper alive until the Java call returns, so collection
					// cannot release its Java reference mid-call, even if the call throws.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java's getHasFocus callback. HasFocus and the boolean and int
		/// properties after it follow the same getter and setter pattern as CharacterCasing.
		/// </summary>
		static Delegate cb_getHasFocus;
#pragma warning disable 0169
		static Delegate GetGetHasFocusHandler ()
		{
			if (cb_getHasFocus == null)
				cb_getHasFocus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetHasFocus);
			return cb_getHasFocus;
		}

		/// <summary>
		/// Java-to-managed entry for getHasFocus. The bool passes by value, so no reference
		/// handling is needed.
		/// </summary>
		static bool n_GetHasFocus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasFocus;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setHasFocus callback, created on first request.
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
		/// Forwards Java's setHasFocus to the managed setter, which runs any override.
		/// </summary>
		static void n_SetHasFocus_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HasFocus = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='getHasFocus' and count(parameter)=0]
		public unsafe virtual bool HasFocus {
			// Linked to GetGetHasFocusHandler for callbacks from Java.
			[Register ("getHasFocus", "()Z", "GetGetHasFocusHandler")]
			get {
				const string __id = "getHasFocus.()Z";
				// Reads Java's focus flag on every access. Nothing is stored on the managed side.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			[Register ("setHasFocus", "(Z)V", "GetSetHasFocus_ZHandler")]
			set {
				const string __id = "setHasFocus.(Z)V";
				// A bool argument needs no reference cleanup, which is why there is no try/finally
				// here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for getHasPlaceholder, created on first use.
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
		/// Java-to-managed entry for getHasPlaceholder, returning the managed value, override
		/// included.
		/// </summary>
		static bool n_GetHasPlaceholder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasPlaceholder;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for setHasPlaceholder.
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
		/// Java-to-managed entry for setHasPlaceholder.
		/// </summary>
		static void n_SetHasPlaceholder_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HasPlaceholder = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='getHasPlaceholder' and count(parameter)=0]
		public unsafe virtual bool HasPlaceholder {
			// Linked to its handler so a managed override answers Java's calls.
			[Register ("getHasPlaceholder", "()Z", "GetGetHasPlaceholderHandler")]
			get {
				const string __id = "getHasPlaceholder.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			[Register ("setHasPlaceholder", "(Z)V", "GetSetHasPlaceholder_ZHandler")]
			set {
				const string __id = "setHasPlaceholder.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Passes the flag to Java's setHasPlaceholder.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Only a getter callback exists here, because the property has no setter on either side.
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
		/// Returns the managed value, override included, to a Java caller of isViewUpdateRequired.
		/// </summary>
		static bool n_IsViewUpdateRequired (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsViewUpdateRequired;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='isViewUpdateRequired' and count(parameter)=0]
		public unsafe virtual bool IsViewUpdateRequired {
			// Bound to isViewUpdateRequired. There is no setter to bind.
			[Register ("isViewUpdateRequired", "()Z", "GetIsViewUpdateRequiredHandler")]
			get {
				const string __id = "isViewUpdateRequired.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for getSelectionEnd. SelectionStart below has the same shape.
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
		/// Returns the managed SelectionEnd to Java as an int.
		/// </summary>
		static int n_GetSelectionEnd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionEnd;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for setSelectionEnd.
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
		/// Writes the int that Java passes into the managed setter.
		/// </summary>
		static void n_SetSelectionEnd_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionEnd = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='getSelectionEnd' and count(parameter)=0]
		public unsafe virtual int SelectionEnd {
			[Register ("getSelectionEnd", "()I", "GetGetSelectionEndHandler")]
			get {
				const string __id = "getSelectionEnd.()I";
				// Any int Java returns is passed through as is. No check against the text length
				// happens on this side.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			[Register ("setSelectionEnd", "(I)V", "GetSetSelectionEnd_IHandler")]
			set {
				const string __id = "setSelectionEnd.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The value is forwarded unchecked to Java's setSelectionEnd, including negative
				// numbers.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for getSelectionStart.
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
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SelectionStart;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for setSelectionStart.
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
		/// Writes Java's int into the managed setter, which runs any override.
		/// </summary>
		static void n_SetSelectionStart_I (IntPtr jnienv, IntPtr native__this, int value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SelectionStart = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='getSelectionStart' and count(parameter)=0]
		public unsafe virtual int SelectionStart {
			[Register ("getSelectionStart", "()I", "GetGetSelectionStartHandler")]
			get {
				const string __id = "getSelectionStart.()I";
				// Any int from Java is passed through as is, with no ordering check against
				// SelectionEnd.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}

			[Register ("setSelectionStart", "(I)V", "GetSetSelectionStart_IHandler")]
			set {
				const string __id = "setSelectionStart.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The value is forwarded unchecked to Java's setSelectionStart.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for getShouldReplaceEditorText.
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
		/// Returns the managed flag, override included, to Java.
		/// </summary>
		static bool n_GetShouldReplaceEditorText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldReplaceEditorText;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for setShouldReplaceEditorText.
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
		/// Forwards Java's flag to the managed setter.
		/// </summary>
		static void n_SetShouldReplaceEditorText_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShouldReplaceEditorText = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='getShouldReplaceEditorText' and count(parameter)=0]
		public unsafe virtual bool ShouldReplaceEditorText {
			[Register ("getShouldReplaceEditorText", "()Z", "GetGetShouldReplaceEditorTextHandler")]
			get {
				const string __id = "getShouldReplaceEditorText.()Z";
				// Reads the flag from Java on every access.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			[Register ("setShouldReplaceEditorText", "(Z)V", "GetSetShouldReplaceEditorText_ZHandler")]
			set {
				const string __id = "setShouldReplaceEditorText.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Passes the flag to Java's setShouldReplaceEditorText.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached delegate for getText, which managed code sees as TextFormatted.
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
		/// Java-to-managed entry for getText. It returns the managed TextFormatted, override
		/// included.
		/// </summary>
		static IntPtr n_GetText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the sequence into a new local reference for Java to receive. A null
			// sequence gives a zero handle.
			return Android.Runtime.CharSequence.ToLocalJniHandle (__this.TextFormatted);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='getText' and count(parameter)=0]
		public unsafe virtual global::Java.Lang.ICharSequence TextFormatted {
			// Getter only. Text is changed through SetText, which reports a bool.
			[Register ("getText", "()Ljava/lang/CharSequence;", "GetGetTextHandler")]
			get {
				const string __id = "getText.()Ljava/lang/CharSequence;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wrapped as ICharSequence, so whatever CharSequence object Java returns is kept
				// as that object rather than converted to a string.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// C#-only convenience property, generated from TextFormatted
		public string? Text {
			// Converts TextFormatted to a string on each read, which costs a JNI call and a copy.
			// It is null when Java returns null.
			get { return TextFormatted?.ToString (); }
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
		/// Java passes an Editable that it keeps owning. The managed AfterTextChanged, override
		/// included, decides the bool returned to Java.
		/// </summary>
		static bool n_AfterTextChanged_Landroid_text_Editable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_s)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.IEditable? s = global::Java.Lang.Object.GetObject<global::Android.Text.IEditable> (native_s, JniHandleOwnership.DoNotTransfer);
			// The managed result goes straight back to the Java caller.
			bool __ret = __this.AfterTextChanged (s);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='afterTextChanged' and count(parameter)=1 and parameter[1][@type='android.text.Editable']]
		[Register ("afterTextChanged", "(Landroid/text/Editable;)Z", "GetAfterTextChanged_Landroid_text_Editable_Handler")]
		public unsafe virtual bool AfterTextChanged (global::Android.Text.IEditable? s)
		{
			// Sends the editable to Java's afterTextChanged and returns its bool.
			const string __id = "afterTextChanged.(Landroid/text/Editable;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null s is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((s == null) ? IntPtr.Zero : ((global::Java.Lang.Object) s).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps s reachable until Java returns, even if the call throws.
				global::System.GC.KeepAlive (s);
			}
		}

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='applyCharacterCasing' and count(parameter)=4 and parameter[1][@type='java.lang.StringBuilder'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]
		[Register ("applyCharacterCasing", "(Ljava/lang/StringBuilder;III)Ljava/lang/CharSequence;", "")]
		public unsafe global::Java.Lang.ICharSequence? ApplyCharacterCasingFormatted (global::Java.Lang.StringBuilder? value, int start, int before, int count)
		{
			// Non-virtual and without a callback, so a managed subclass cannot replace it. Because
			// the call is nonvirtual, this class's Java method runs even if a Java subclass
			// overrides it.
			const string __id = "applyCharacterCasing.(Ljava/lang/StringBuilder;III)Ljava/lang/CharSequence;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// value is a reference to a Java StringBuilder, so any change Java makes to it is
				// visible through the same managed object afterwards.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// start, before and count go in that order, matching the III in the signature.
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (before);
				__args [3] = new JniArgumentValue (count);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The result is taken as a CharSequence. A null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (value);
			}
		}

		// C#-only convenience overload, generated from ApplyCharacterCasingFormatted
		public string? ApplyCharacterCasing (global::Java.Lang.StringBuilder? value, int start, int before, int count)
		{
			// The same call, with the result converted to a string. A null result stays null.
			var __cseq = ApplyCharacterCasingFormatted (value, start, before, count);
			return __cseq?.ToString ();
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
		/// Java-to-managed entry. It wraps target without taking ownership and calls the managed
		/// ApplyDisplayText.
		/// </summary>
		static void n_ApplyDisplayText_Landroid_text_Editable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_target)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Text.IEditable? target = global::Java.Lang.Object.GetObject<global::Android.Text.IEditable> (native_target, JniHandleOwnership.DoNotTransfer);
			__this.ApplyDisplayText (target);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='applyDisplayText' and count(parameter)=1 and parameter[1][@type='android.text.Editable']]
		[Register ("applyDisplayText", "(Landroid/text/Editable;)V", "GetApplyDisplayText_Landroid_text_Editable_Handler")]
		public unsafe virtual void ApplyDisplayText (global::Android.Text.IEditable? target)
		{
			// Passes target to Java's applyDisplayText and returns nothing.
			const string __id = "applyDisplayText.(Landroid/text/Editable;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null target goes to Java as null.
				__args [0] = new JniArgumentValue ((target == null) ? IntPtr.Zero : ((global::Java.Lang.Object) target).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the editable's wrapper alive for the whole JNI call.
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
		/// Java-to-managed entry. The parameter order here is start, count, after, unlike
		/// onTextChanged's start, before, count, so swapping the overloads' arguments would pass
		/// wrong values without any error.
		/// </summary>
		static void n_BeforeTextChanged_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int count, int after)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence? s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.BeforeTextChanged (s, start, count, after);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='beforeTextChanged' and count(parameter)=4 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]
		[Register ("beforeTextChanged", "(Ljava/lang/CharSequence;III)V", "GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public unsafe virtual void BeforeTextChanged (global::Java.Lang.ICharSequence? s, int start, int count, int after)
		{
			const string __id = "beforeTextChanged.(Ljava/lang/CharSequence;III)V";
			// ToLocalJniHandle makes a new local reference, which the finally block must free.
			var native_s = Android.Runtime.CharSequence.ToLocalJniHandle (s);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_s);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue (after);
				// The arguments go by position: start, count, after.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference even if Java throws, so repeated calls do not fill the
				// JNI local reference table.
				JNIEnv.DeleteLocalRef (native_s);
				global::System.GC.KeepAlive (s);
			}
		}

		// C#-only convenience overload, generated from BeforeTextChanged (s, start, count, after)
		public void BeforeTextChanged (string? s, int start, int count, int after)
		{
			// A .NET string is copied into a temporary Java string. Null stays null.
			var __jls_s = s == null ? null : new Java.Lang.String (s);
			try {
				BeforeTextChanged ((Java.Lang.ICharSequence?) __jls_s, start, count, after);
			} finally {
				// Disposes the temporary at once instead of leaving its Java reference until
				// collection.
				__jls_s?.Dispose ();
			}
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
		/// Java-to-managed entry. It wraps both sequences without taking ownership and calls the
		/// managed GetActualStartAndCount, override included.
		/// </summary>
		static IntPtr n_GetActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_currentValue, IntPtr native_newValue, int start, int before, int count)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence? currentValue = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_currentValue, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence? newValue = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_newValue, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java its own reference to the result. A null result becomes a
			// zero handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetActualStartAndCount (currentValue, newValue, start, before, count));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='getActualStartAndCount' and count(parameter)=5 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='java.lang.CharSequence'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]
		[Register ("getActualStartAndCount", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;III)Lcom/devexpress/editors/utils/textstrategies/DefaultTextProcessor$ActualStartAndCount;", "GetGetActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_IIIHandler")]
		public unsafe virtual global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount GetActualStartAndCount (global::Java.Lang.ICharSequence? currentValue, global::Java.Lang.ICharSequence? newValue, int start, int before, int count)
		{
			// Sends both sequences and the three ints to Java and wraps the start-and-count object
			// it returns.
			const string __id = "getActualStartAndCount.(Ljava/lang/CharSequence;Ljava/lang/CharSequence;III)Lcom/devexpress/editors/utils/textstrategies/DefaultTextProcessor$ActualStartAndCount;";
			// Each sequence gets its own local reference, and both are freed in the finally block.
			var native_currentValue = Android.Runtime.CharSequence.ToLocalJniHandle (currentValue);
			var native_newValue = Android.Runtime.CharSequence.ToLocalJniHandle (newValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_currentValue);
				__args [1] = new JniArgumentValue (native_newValue);
				// The order is start, before, count, the same as onTextChanged.
				__args [2] = new JniArgumentValue (start);
				__args [3] = new JniArgumentValue (before);
				__args [4] = new JniArgumentValue (count);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Takes over the returned reference. A null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees both local references whether or not Java threw.
				JNIEnv.DeleteLocalRef (native_currentValue);
				JNIEnv.DeleteLocalRef (native_newValue);
				global::System.GC.KeepAlive (currentValue);
				global::System.GC.KeepAlive (newValue);
			}
		}

		// C#-only convenience overload, generated from GetActualStartAndCount (currentValue, newValue, start, before, count)
		public global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount? GetActualStartAndCount (string? currentValue, string? newValue, int start, int before, int count)
		{
			// Each string is copied into its own temporary Java string, and either one may be
			// null.
			var __jls_currentValue = currentValue == null ? null : new Java.Lang.String (currentValue);
			var __jls_newValue = newValue == null ? null : new Java.Lang.String (newValue);
			try {
				return GetActualStartAndCount ((Java.Lang.ICharSequence?) __jls_currentValue, (Java.Lang.ICharSequence?) __jls_newValue, start, before, count);
			} finally {
				// Both temporaries are disposed once the call returns or throws.
				__jls_currentValue?.Dispose ();
				__jls_newValue?.Dispose ();
			}
		}

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='getStartIndexOfChange' and count(parameter)=2 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='java.lang.CharSequence']]
		[Register ("getStartIndexOfChange", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;)I", "")]
		public unsafe int GetStartIndexOfChange (global::Java.Lang.ICharSequence? currentValue, global::Java.Lang.ICharSequence? newValue)
		{
			// Non-virtual with no callback, like ApplyCharacterCasingFormatted, so this class's
			// Java implementation always answers.
			const string __id = "getStartIndexOfChange.(Ljava/lang/CharSequence;Ljava/lang/CharSequence;)I";
			var native_currentValue = Android.Runtime.CharSequence.ToLocalJniHandle (currentValue);
			var native_newValue = Android.Runtime.CharSequence.ToLocalJniHandle (newValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_currentValue);
				__args [1] = new JniArgumentValue (native_newValue);
				// The int result comes back unchanged, with no check on the managed side against
				// either sequence's length.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_currentValue);
				JNIEnv.DeleteLocalRef (native_newValue);
				global::System.GC.KeepAlive (currentValue);
				global::System.GC.KeepAlive (newValue);
			}
		}

		// C#-only convenience overload, generated from GetStartIndexOfChange (currentValue, newValue)
		public int GetStartIndexOfChange (string? currentValue, string? newValue)
		{
			// String overload: temporary Java strings are created, passed and disposed, as in
			// GetActualStartAndCount.
			var __jls_currentValue = currentValue == null ? null : new Java.Lang.String (currentValue);
			var __jls_newValue = newValue == null ? null : new Java.Lang.String (newValue);
			try {
				return GetStartIndexOfChange ((Java.Lang.ICharSequence?) __jls_currentValue, (Java.Lang.ICharSequence?) __jls_newValue);
			} finally {
				__jls_currentValue?.Dispose ();
				__jls_newValue?.Dispose ();
			}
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
		/// Java-to-managed entry. It wraps s without taking ownership and forwards start, before
		/// and count in that order.
		/// </summary>
		static void n_OnTextChanged_Ljava_lang_CharSequence_III (IntPtr jnienv, IntPtr native__this, IntPtr native_s, int start, int before, int count)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence? s = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_s, JniHandleOwnership.DoNotTransfer);
			__this.OnTextChanged (s, start, before, count);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='onTextChanged' and count(parameter)=4 and parameter[1][@type='java.lang.CharSequence'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]
		[Register ("onTextChanged", "(Ljava/lang/CharSequence;III)V", "GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler")]
		public unsafe virtual void OnTextChanged (global::Java.Lang.ICharSequence? s, int start, int before, int count)
		{
			// Forwards to Java's onTextChanged with start, before and count in that order.
			const string __id = "onTextChanged.(Ljava/lang/CharSequence;III)V";
			var native_s = Android.Runtime.CharSequence.ToLocalJniHandle (s);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_s);
				__args [1] = new JniArgumentValue (start);
				__args [2] = new JniArgumentValue (before);
				__args [3] = new JniArgumentValue (count);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the sequence's local reference even on exception.
				JNIEnv.DeleteLocalRef (native_s);
				global::System.GC.KeepAlive (s);
			}
		}

		// C#-only convenience overload, generated from OnTextChanged (s, start, before, count)
		public void OnTextChanged (string? s, int start, int before, int count)
		{
			// Copies the string into a temporary Java string and disposes it after the call.
			var __jls_s = s == null ? null : new Java.Lang.String (s);
			try {
				OnTextChanged ((Java.Lang.ICharSequence?) __jls_s, start, before, count);
			} finally {
				__jls_s?.Dispose ();
			}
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
		/// Java-to-managed entry. The managed SetText, override included, supplies the bool
		/// returned to Java.
		/// </summary>
		static bool n_SetText_Ljava_lang_CharSequence_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.ICharSequence? value = global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (native_value, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetText (value);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference:
		// /api/package[@name='com.devexpress.editors.utils.textstrategies']/class[@name='DefaultTextProcessor']/method[@name='setText' and count(parameter)=1 and parameter[1][@type='java.lang.CharSequence']]
		[Register ("setText", "(Ljava/lang/CharSequence;)Z", "GetSetText_Ljava_lang_CharSequence_Handler")]
		public unsafe virtual bool SetText (global::Java.Lang.ICharSequence? value)
		{
			// Converts value to a local reference, calls Java's setText and returns its bool.
			const string __id = "setText.(Ljava/lang/CharSequence;)Z";
			var native_value = Android.Runtime.CharSequence.ToLocalJniHandle (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the local reference whether or not Java threw.
				JNIEnv.DeleteLocalRef (native_value);
				global::System.GC.KeepAlive (value);
			}
		}

		// C#-only convenience overload, generated from SetText (value)
		public bool SetText (string? value)
		{
			// Copies the string into a temporary Java string and disposes it after Java's setText
			// returns. A null string is passed as null.
			var __jls_value = value == null ? null : new Java.Lang.String (value);
			try {
				var __result = SetText ((Java.Lang.ICharSequence?) __jls_value);
				return __result;
			} finally {
				__jls_value?.Dispose ();
			}
		}

	}
}
