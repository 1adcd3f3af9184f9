/*
 * Binds an abstract Java popup-manager class and its nested Delegate interface to managed code
 * over JNI, so C# can call the Java methods and C# subclasses can override the Java callbacks.
 * Each overridable member has four parts: a cached static delegate (cb_*), a handler factory named
 * in its Register attribute, a static n_* callback that finds the managed peer from the JNI handle
 * and calls the virtual member, and the managed member that calls into Java through the shared
 * _members peer table. IDelegateInvoker wraps any Java object implementing Delegate.
 * DelegateDefaultImpls exposes static Java helpers that take the delegate as an explicit first
 * argument. Manager and delegate are linked through the constructor, which hands the delegate to
 * Java, and through the Delegate getter, which reads it back.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Xamarin.Android.Utils.PopupManagers
{
	/// <summary>
	/// Maps this type to the existing Java class; DoNotGenerateAcw stops a Java wrapper class from
	/// being emitted for this type itself, while managed subclasses still get one.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/devexpress/editors/utils/popupmanagers/PopupManagerBase", DoNotGenerateAcw=true)]
	public abstract class PopupManagerBase : global::Java.Lang.Object {

		/// <summary>
		/// Java calls to isPopupShowing on a managed subclass reach the override through
		/// GetIsPopupShowingHandler and n_IsPopupShowing.
		/// </summary>
		public abstract bool IsPopupShowing {
			[global::Android.Runtime.Register ("isPopupShowing", "()Z", "GetIsPopupShowingHandler")] get;
		}

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared peer table rather than stored per
		/// instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The runtime resolves every method ID for this type through this one static table.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType tell the peer table which type declares these
			// bindings, so it can tell base calls from subclass calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether the managed
		/// peer takes over the given reference.
		/// </summary>
		protected PopupManagerBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate;)V", "")]
		public unsafe PopupManagerBase (global::Android.Content.Context context, global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate @delegate) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when Java created the object and the runtime activated
			// this peer, so creating a second Java instance here would leave two objects.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context or delegate is passed to Java as a null reference; the cast
				// requires a non-null delegate to derive from Java.Lang.Object.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				// Passing GetType() lets a managed subclass be created as its own Java wrapper
				// class instead of the abstract base.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate;)V", GetType (), __args);
				// The peer takes ownership of the new local reference; this must happen before
				// FinishCreateInstance, which runs the Java constructor on that object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate;)V", this, __args);
			} finally {
				// Keeps both managed wrappers alive until JNI has finished using their raw
				// handles.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (@delegate);
			}
		}

		protected unsafe global::Android.Content.Context Context {
			// Called non-virtually and with no handler, so managed code cannot override
			// getContext; the returned local reference is handed to the wrapper.
			[global::Android.Runtime.Register ("getContext", "()Landroid/content/Context;", "")] get {
				const string __id = "getContext.()Landroid/content/Context;";
				
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Caching the delegate creates one wrapper per process and keeps it rooted while Java
		/// holds the native entry point.
		/// </summary>
		static Delegate cb_getDelegate;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of Delegate; the runtime calls it when it registers
		/// natives for a managed subclass.
		/// </summary>
		static Delegate GetGetDelegateHandler ()
		{
			if (cb_getDelegate == null)
				cb_getDelegate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDelegate);
			return cb_getDelegate;
		}

		static IntPtr n_GetDelegate (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the Java caller's frame.
			var __this = global::Java.Lang.Object.GetObject<DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the possibly overridden property and hands Java a fresh local reference it
			// owns.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Delegate);
		}
#pragma warning restore 0169

		/// <summary>
		/// Virtual Java call, so a Java-side override of getDelegate is honoured; the managed
		/// wrapper owns the returned local reference.
		/// </summary>
		protected virtual unsafe global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate Delegate {
			[global::Android.Runtime.Register ("getDelegate", "()Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate;", "GetGetDelegateHandler")] get {
				const string __id = "getDelegate.()Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate;";
				
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				
			}
		}

		static Delegate cb_isPopupShowing;
#pragma warning disable 0169
		static Delegate GetIsPopupShowingHandler ()
		{
			// Lazily creates the marshalling delegate once and caches it in the static field.
			if (cb_isPopupShowing == null)
				cb_isPopupShowing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPopupShowing);
			return cb_isPopupShowing;
		}

		static bool n_IsPopupShowing (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed override's result becomes the Java return value.
			return __this.IsPopupShowing;
		}
#pragma warning restore 0169

		static Delegate cb_dismissPopup;
#pragma warning disable 0169
		static Delegate GetDismissPopupHandler ()
		{
			if (cb_dismissPopup == null)
				cb_dismissPopup = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DismissPopup);
			return cb_dismissPopup;
		}

		static void n_DismissPopup (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java-side dismissPopup on a managed subclass lands here and calls the managed
			// override.
			__this.DismissPopup ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("dismissPopup", "()V", "GetDismissPopupHandler")]
		public virtual unsafe void DismissPopup ()
		{
			const string __id = "dismissPopup.()V";
			
				// For a managed subclass the peer table calls the Java method non-virtually, so
				// base.DismissPopup() from an override reaches the Java body instead of looping
				// back into the override.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			
		}

		static Delegate cb_onContentKeyDown_ILandroid_view_KeyEvent_;
#pragma warning disable 0169
		static Delegate GetOnContentKeyDown_ILandroid_view_KeyEvent_Handler ()
		{
			if (cb_onContentKeyDown_ILandroid_view_KeyEvent_ == null)
				cb_onContentKeyDown_ILandroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_OnContentKeyDown_ILandroid_view_KeyEvent_);
			return cb_onContentKeyDown_ILandroid_view_KeyEvent_;
		}

		static bool n_OnContentKeyDown_ILandroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, int keyCode, IntPtr native_e)
		{
			var __this = global::Java.Lang.Object.GetObject<DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The key event is wrapped without taking ownership; the Java caller still owns it.
			var e = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			// The override's boolean is returned to Java unchanged.
			bool __ret = __this.OnContentKeyDown (keyCode, e);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("onContentKeyDown", "(ILandroid/view/KeyEvent;)Z", "GetOnContentKeyDown_ILandroid_view_KeyEvent_Handler")]
		protected virtual unsafe bool OnContentKeyDown (int keyCode, global::Android.Views.KeyEvent e)
		{
			const string __id = "onContentKeyDown.(ILandroid/view/KeyEvent;)Z";
			// The key code is passed by value and a null event as a null reference.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (keyCode);
				__args [1] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// Returns the Java implementation's boolean; a base call from an override reaches
				// the Java body rather than recursing.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the event wrapper alive until the JNI call returns.
				global::System.GC.KeepAlive (e);
			}
		}

		static Delegate cb_onContentKeyUp_ILandroid_view_KeyEvent_;
#pragma warning disable 0169
		static Delegate GetOnContentKeyUp_ILandroid_view_KeyEvent_Handler ()
		{
			if (cb_onContentKeyUp_ILandroid_view_KeyEvent_ == null)
				cb_onContentKeyUp_ILandroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_Z) n_OnContentKeyUp_ILandroid_view_KeyEvent_);
			return cb_onContentKeyUp_ILandroid_view_KeyEvent_;
		}

		static bool n_OnContentKeyUp_ILandroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, int keyCode, IntPtr native_e)
		{
			// Mirrors the key-down callback, but calls OnContentKeyUp.
			var __this = global::Java.Lang.Object.GetObject<DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var e = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnContentKeyUp (keyCode, e);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("onContentKeyUp", "(ILandroid/view/KeyEvent;)Z", "GetOnContentKeyUp_ILandroid_view_KeyEvent_Handler")]
		protected virtual unsafe bool OnContentKeyUp (int keyCode, global::Android.Views.KeyEvent e)
		{
			const string __id = "onContentKeyUp.(ILandroid/view/KeyEvent;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (keyCode);
				__args [1] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				// Same virtual versus non-virtual dispatch rule as OnContentKeyDown.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (e);
			}
		}

		static Delegate cb_onKeyDownHandled;
#pragma warning disable 0169
		static Delegate GetOnKeyDownHandledHandler ()
		{
			if (cb_onKeyDownHandled == null)
				cb_onKeyDownHandled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnKeyDownHandled);
			return cb_onKeyDownHandled;
		}

		static void n_OnKeyDownHandled (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java calls on a managed subclass are forwarded to the managed override.
			__this.OnKeyDownHandled ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("onKeyDownHandled", "()V", "GetOnKeyDownHandledHandler")]
		protected virtual unsafe void OnKeyDownHandled ()
		{
			const string __id = "onKeyDownHandled.()V";
			
				// No arguments; a base call from an override runs the Java implementation.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			
		}

		static Delegate cb_performCompletion;
#pragma warning disable 0169
		static Delegate GetPerformCompletionHandler ()
		{
			if (cb_performCompletion == null)
				cb_performCompletion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PerformCompletion);
			return cb_performCompletion;
		}

		static void n_PerformCompletion (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's performCompletion call to the managed override.
			__this.PerformCompletion ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("performCompletion", "()V", "GetPerformCompletionHandler")]
		protected virtual unsafe void PerformCompletion ()
		{
			const string __id = "performCompletion.()V";
			
				// No arguments and no result; dispatch follows the peer table's threshold rule.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			
		}

		/// <summary>
		/// Has no handler, so this overload cannot be overridden from managed code; it always runs
		/// the Java body.
		/// </summary>
		[global::Android.Runtime.Register ("showPopup", "()V", "")]
		public unsafe void ShowPopup ()
		{
			const string __id = "showPopup.()V";
			
				// What the Java body does, including whether it calls the abstract overload, is
				// decided on the Java side.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			
		}

		static Delegate cb_showPopup_Z;
#pragma warning disable 0169
		static Delegate GetShowPopup_ZHandler ()
		{
			// Caches the marshalling delegate for the abstract showPopup(boolean).
			if (cb_showPopup_Z == null)
				cb_showPopup_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ShowPopup_Z);
			return cb_showPopup_Z;
		}

		static void n_ShowPopup_Z (IntPtr jnienv, IntPtr native__this, bool checkCanShow)
		{
			var __this = global::Java.Lang.Object.GetObject<DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java boolean arrives already converted and is passed to the managed
			// implementation.
			__this.ShowPopup (checkCanShow);
		}
#pragma warning restore 0169

		/// <summary>
		/// Every managed subclass must implement this; Java calls to showPopup(boolean) reach it
		/// through n_ShowPopup_Z.
		/// </summary>
		[global::Android.Runtime.Register ("showPopup", "(Z)V", "GetShowPopup_ZHandler")]
		protected abstract void ShowPopup (bool checkCanShow);

		// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/class[@name='PopupManagerBase']"
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/utils/popupmanagers/PopupManagerBase", typeof (PopupManagerBase));

		/// <summary>
		/// When Java returns a Delegate object that has no managed peer, the runtime wraps it in
		/// the named IDelegateInvoker type.
		/// </summary>
		[global::Android.Runtime.Register ("com/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate", "", "DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase/IDelegateInvoker")]
		public interface IDelegate : IJavaObject, IDisposable, IJavaPeerable
		{
			bool IsVisible {
				// Implemented in Java or in managed code; managed implementations are reached
				// through the invoker's static handlers.
				[global::Android.Runtime.Register ("isVisible", "()Z", "GetIsVisibleHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")] get;
			}

			global::Android.Views.View Target {
				// The returned view is the Java object behind getTarget, wrapped as a managed
				// View.
				[global::Android.Runtime.Register ("getTarget", "()Landroid/view/View;", "GetGetTargetHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")] get;
			}

			[global::Android.Runtime.Register ("onDismissPopup", "(Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V", "GetOnDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_Handler:DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")]
			void OnDismissPopup (global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager);

			[global::Android.Runtime.Register ("onShowPopup", "(Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V", "GetOnShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_Handler:DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")]
			void OnShowPopup (global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager);

		}

		/// <summary>
		/// Only static helpers are bound here; the constructor is internal, so managed code cannot
		/// create instances.
		/// </summary>
		[global::Android.Runtime.Register ("com/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate$DefaultImpls", DoNotGenerateAcw=true)]
		public sealed class DelegateDefaultImpls : global::Java.Lang.Object {

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Used by the runtime to wrap an existing Java instance.
			/// </summary>
			internal DelegateDefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/class[@name='PopupManagerBase.Delegate.DefaultImpls']/method[@name='onDismissPopup' and count(parameter)=2 and parameter[1][@type='com.devexpress.editors.utils.popupmanagers.PopupManagerBase.Delegate'] and parameter[2][@type='com.devexpress.editors.utils.popupmanagers.PopupManagerBase']]"
			[global::Android.Runtime.Register ("onDismissPopup", "(Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V", "")]
			public static unsafe void OnDismissPopup (global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate _this, global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager)
			{
				// The stack buffer holds exactly the two JNI arguments, delegate first and manager
				// second.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// The explicit cast throws InvalidCastException if an IDelegate implementation
					// does not derive from Java.Lang.Object.
					__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					__args [1] = new JniArgumentValue ((manager == null) ? IntPtr.Zero : manager.Handle);
					// Static Java call; there is no instance to dispatch on.
					_members.StaticMethods.InvokeVoidMethod ("onDismissPopup.(Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V", __args);
				} finally {
					// Keeps both wrappers alive until the static call returns.
					global::System.GC.KeepAlive (_this);
					global::System.GC.KeepAlive (manager);
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/class[@name='PopupManagerBase.Delegate.DefaultImpls']/method[@name='onShowPopup' and count(parameter)=2 and parameter[1][@type='com.devexpress.editors.utils.popupmanagers.PopupManagerBase.Delegate'] and parameter[2][@type='com.devexpress.editors.utils.popupmanagers.PopupManagerBase']]"
			[global::Android.Runtime.Register ("onShowPopup", "(Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V", "")]
			public static unsafe void OnShowPopup (global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate _this, global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// A null delegate or manager is passed as a null JNI reference.
					__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					__args [1] = new JniArgumentValue ((manager == null) ? IntPtr.Zero : manager.Handle);
					// Same static call pattern as OnDismissPopup, for onShowPopup.
					_members.StaticMethods.InvokeVoidMethod ("onShowPopup.(Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V", __args);
				} finally {
					global::System.GC.KeepAlive (_this);
					global::System.GC.KeepAlive (manager);
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/class[@name='PopupManagerBase.Delegate.DefaultImpls']"
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate$DefaultImpls", typeof (DelegateDefaultImpls));
		}

		/// <summary>
		/// Gives managed code an IDelegate view of a Java Delegate object by calling its methods
		/// through raw JNI.
		/// </summary>
		[global::Android.Runtime.Register ("com/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate", DoNotGenerateAcw=true)]
		internal class IDelegateInvoker : global::Java.Lang.Object, IDelegate {

			/// <summary>
			/// Handle of the Delegate interface class, used only by Validate to check instances.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Returns the wrapped object's own runtime class, not the interface, so dispatch
				// uses the concrete Java type.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class, created in the constructor
			/// and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static IDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Returns an existing peer for the handle or wraps it; transfer decides who owns
				// the reference.
				return global::Java.Lang.Object.GetObject<IDelegate> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs inside the base-constructor argument, so a handle that is not a Delegate
				// fails before any peer is created.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.editors.utils.popupmanagers.PopupManagerBase.Delegate"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The global reference is deleted at most once; zeroing it makes a second Dispose
				// a no-op.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				// The base dispose runs last, after the class reference has been released.
				base.Dispose (disposing);
			}

			public IDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, valid only in the current JNI frame.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				// Promoting it to a global reference keeps the class usable across calls and
				// threads; the local copy is then freed.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_isVisible;
#pragma warning disable 0169
			static Delegate GetIsVisibleHandler ()
			{
				// Cached once and kept rooted for Java's registered native.
				if (cb_isVisible == null)
					cb_isVisible = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsVisible);
				return cb_isVisible;
			}

			static bool n_IsVisible (IntPtr jnienv, IntPtr native__this)
			{
				// Java callers reach a managed IDelegate implementation through here.
				global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.IsVisible;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per invoker on first use; zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_isVisible;
			public unsafe bool IsVisible {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/class[@name='PopupManagerBase.Delegate']/method[@name='isVisible' and count(parameter)=0]"
				get {
					if (id_isVisible == IntPtr.Zero)
						id_isVisible = JNIEnv.GetMethodID (class_ref, "isVisible", "()Z");
					bool __ret;
					// Virtual JNI call, so the Java implementation's override runs.
					__ret = JNIEnv.CallBooleanMethod (Handle, id_isVisible);
					return __ret;
				}
			}

			static Delegate cb_getTarget;
#pragma warning disable 0169
			static Delegate GetGetTargetHandler ()
			{
				if (cb_getTarget == null)
					cb_getTarget = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTarget);
				return cb_getTarget;
			}

			static IntPtr n_GetTarget (IntPtr jnienv, IntPtr native__this)
			{
				global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Hands Java a new local reference to the managed Target view.
				return JNIEnv.ToLocalJniHandle (__this.Target);
			}
#pragma warning restore 0169

			IntPtr id_getTarget;
			public global::Android.Views.View Target {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/class[@name='PopupManagerBase.Delegate']/method[@name='getTarget' and count(parameter)=0]"
				get {
					if (id_getTarget == IntPtr.Zero)
						id_getTarget = JNIEnv.GetMethodID (class_ref, "getTarget", "()Landroid/view/View;");
					// The managed View wrapper takes over the local reference returned by the
					// call.
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod  (Handle, id_getTarget), JniHandleOwnership.TransferLocalRef);
				}
			}

			static Delegate cb_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
#pragma warning disable 0169
			static Delegate GetOnDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_Handler ()
			{
				if (cb_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ == null)
					cb_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_);
				return cb_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
			}

			static void n_OnDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_manager)
			{
				// The delegate and manager are both borrowed from the Java caller, so neither is
				// owned here.
				global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (native_manager, JniHandleOwnership.DoNotTransfer);
				__this.OnDismissPopup (manager);
			}
#pragma warning restore 0169

			IntPtr id_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/class[@name='PopupManagerBase.Delegate']/method[@name='onDismissPopup' and count(parameter)=1 and parameter[1][@type='com.devexpress.editors.utils.popupmanagers.PopupManagerBase']]"
			public unsafe void OnDismissPopup (global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager)
			{
				if (id_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ == IntPtr.Zero)
					id_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ = JNIEnv.GetMethodID (class_ref, "onDismissPopup", "(Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V");
				JValue *__args = stackalloc JValue [1];
				// A null manager becomes a null reference in the single JNI argument.
				__args [0] = new JValue ((manager == null) ? IntPtr.Zero : manager.Handle);
				JNIEnv.CallVoidMethod  (Handle, id_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_, __args);
			}

			static Delegate cb_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
#pragma warning disable 0169
			static Delegate GetOnShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_Handler ()
			{
				// Same cached-handler pattern as the other callbacks.
				if (cb_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ == null)
					cb_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_);
				return cb_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
			}

			static void n_OnShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_manager)
			{
				global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (native_manager, JniHandleOwnership.DoNotTransfer);
				// Forwards Java's onShowPopup to the managed implementation along with the managed
				// manager peer.
				__this.OnShowPopup (manager);
			}
#pragma warning restore 0169

			IntPtr id_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/class[@name='PopupManagerBase.Delegate']/method[@name='onShowPopup' and count(parameter)=1 and parameter[1][@type='com.devexpress.editors.utils.popupmanagers.PopupManagerBase']]"
			public unsafe void OnShowPopup (global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager)
			{
				if (id_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ == IntPtr.Zero)
					id_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ = JNIEnv.GetMethodID (class_ref, "onShowPopup", "(Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V");
				JValue *__args = stackalloc JValue [1];
				__args [0] = new JValue ((manager == null) ? IntPtr.Zero : manager.Handle);
				// Void virtual call on the wrapped object with the single manager argument.
				JNIEnv.CallVoidMethod  (Handle, id_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_, __args);
			}

			/// <summary>
			/// Peer table for the Delegate interface itself; it backs java_class_ref and
			/// ThresholdType.
			/// </summary>
			private static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate", typeof (IDelegateInvoker));
		}

	}
}
