/*
 * Exposes a Java popup-manager class and its callback interface to managed code through JNI.
 * Managed calls on CollectionViewPopupManager go to the Java object through the static _members
 * peer table, keyed by "name.signature" strings. Java calls back into managed overrides through
 * the static n_* methods, whose marshaling delegates the Get*Handler methods create on first
 * request; the Register attributes name those handlers. IDelegate is the callback contract the
 * Java side calls, and IDelegateInvoker wraps a Java object that implements it, caching a global
 * class reference and method IDs per instance. DelegateDefaultImpls reaches static Java methods
 * that take the interface instance as their first argument.
 */
using Android.Runtime;
using Android.Content;
using Android.Views;
using System;
using System.Runtime.CompilerServices;
using Java.Lang;
using Java.Interop;

namespace DevExpress.Xamarin.Android.Utils.PopupManagers
{
    /// <summary>
    /// The Register attribute binds this type to the named Java class, and DoNotGenerateAcw=true
    /// tells the Xamarin build not to emit a Java callable wrapper for it, because the Java class
    /// it names already exists.
    /// </summary>
    [global::Android.Runtime.Register ("com/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager", DoNotGenerateAcw=true)]
    public class CollectionViewPopupManager : global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase, global::DevExpress.Xamarin.Android.Utils.PopupManagers.IPopupPresenter {

        /// <summary>
        /// These four static fields cache the marshaling delegates built by the Get*Handler methods
        /// below. Each stays null until its handler is first asked for, and after that every
        /// request returns the same delegate.
        /// </summary>
        static Delegate cb_isPopupShowing;
        static Delegate cb_buildContent;
        static Delegate cb_showPopup_Z;
        static Delegate cb_updatePopup;

        /// <summary>
        /// Returns the JNI handle of the Java class that _members resolved from the class name. The
        /// same handle backs ThresholdClass below.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Every call in this class looks up its Java method through this table, so a subclass that
        /// replaces it changes where all the calls go.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Reports the Java class this binding declares to the runtime, which compares it with the
        /// object's actual type when it dispatches calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The managed counterpart of ThresholdClass: the type that _members was built with.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when the runtime wraps a Java object that already exists. transfer tells the base
        /// whether the wrapper takes over the passed reference or leaves it with the caller.
        /// </summary>
        protected CollectionViewPopupManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lcom/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate;)V", "")]
        public unsafe CollectionViewPopupManager (global::Android.Content.Context context, global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate @delegate) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means a Java peer is already attached to this object, so creating a
            // second Java instance here would leave one of them unbound.
            if (Handle != IntPtr.Zero) {
                return;
            }

            try {
                // The two arguments are placed on the stack in the order of the constructor
                // signature: context first, then the delegate.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
                // Starts creating the Java instance with the constructor signature. GetType() is
                // passed so that a managed subclass gets a Java object matching its own type and
                // not just the declared class.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate;)V", GetType (), __args);
                // TransferLocalRef lets this wrapper take over the local reference returned by
                // creation. The handle has to be set before FinishCreateInstance so that the
                // managed peer is bound while construction completes.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes construction with the same signature and arguments that were used to
                // start it.
                _members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate;)V", this, __args);
            } finally {
                // The argument array holds only raw handles, so these calls keep the managed
                // wrappers for context and delegate reachable until the Java constructor has
                // returned.
                global::System.GC.KeepAlive (context);
                global::System.GC.KeepAlive (@delegate);
            }
        }

        /// <summary>
        /// The peer table keyed by the Java class name. The InstanceMethods calls below resolve
        /// each method from its "name.signature" string.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager", typeof (global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager));

        /// <summary>
        /// A color stored on the Java object as a plain int. Getter and setter call the Java
        /// accessors nonvirtually, so the implementation declared on this Java class always runs.
        /// </summary>
        public unsafe int BackgroundColor {
            [Register ("getBackgroundColor", "()I", "")]
            get {
                const string __id = "getBackgroundColor.()I";
                
                var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
                return __rm;
            }

            [Register ("setBackgroundColor", "(I)V", "")]
            set {
                const string __id = "setBackgroundColor.(I)V";
                
                // A one-element argument array is enough because the setter takes only the int
                // value.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            }
        }

        /// <summary>
        /// The Java view that serves as the popup content, read and written through the Java
        /// getContentView and setContentView accessors.
        /// </summary>
        public unsafe global::Android.Views.View ContentView {
            [Register ("getContentView", "()Landroid/view/View;", "")]
            get {
                const string __id = "getContentView.()Landroid/view/View;";
                
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
                // Wraps the returned local reference, reusing an existing managed peer where one
                // is registered, and releases the local reference. A Java null comes back as null.
                return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("setContentView", "(Landroid/view/View;)V", "")]
            set {
                const string __id = "setContentView.(Landroid/view/View;)V";
                
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // Assigning null sends a Java null to setContentView.
                    __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
                } finally {
                    // Keeps the managed view alive until the JNI call no longer needs its handle.
                    global::System.GC.KeepAlive (value);
                }
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Named as the connector in the Register attribute on IsPopupShowing. The runtime calls it
        /// to get the delegate it binds to Java's isPopupShowing, and the delegate is built once
        /// and then cached in cb_isPopupShowing.
        /// </summary>
        static Delegate GetIsPopupShowingHandler ()
        {
            if (cb_isPopupShowing == null)
                cb_isPopupShowing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPopupShowing);
            return cb_isPopupShowing;
        }

        /// <summary>
        /// Entry point for Java calls. It looks up the managed peer for the Java this without
        /// taking ownership of the reference, then reads IsPopupShowing, which dispatches to any
        /// managed override.
        /// </summary>
        static bool n_IsPopupShowing (IntPtr jnienv, IntPtr native__this)
        {
            global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.IsPopupShowing;
        }
#pragma warning restore 0169

        /// <summary>
        /// Overrides the base property with a virtual Java call, so a Java subclass implementation
        /// runs as well.
        /// </summary>
        public override unsafe bool IsPopupShowing {
            [Register ("isPopupShowing", "()Z", "GetIsPopupShowingHandler")]
            get {
                const string __id = "isPopupShowing.()Z";
                
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// An int offset stored on the Java object and read and written nonvirtually like
        /// BackgroundColor. The code adds no range check, so any int is passed through as it is.
        /// </summary>
        public unsafe int VerticalOffset {
            [Register ("getVerticalOffset", "()I", "")]
            get {
                const string __id = "getVerticalOffset.()I";
                
                var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
                return __rm;
            }

            [Register ("setVerticalOffset", "(I)V", "")]
            set {
                const string __id = "setVerticalOffset.(I)V";
                
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Supplies the delegate that the runtime binds to Java's buildContent, so a managed
        /// override of BuildContent can be reached from Java.
        /// </summary>
        static Delegate GetBuildContentHandler ()
        {
            if (cb_buildContent == null)
                cb_buildContent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BuildContent);
            return cb_buildContent;
        }

        /// <summary>
        /// Resolves the managed peer for the calling Java object and runs its BuildContent, which
        /// may be a managed override.
        /// </summary>
        static void n_BuildContent (IntPtr jnienv, IntPtr native__this)
        {
            global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.BuildContent ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Calls Java buildContent virtually. An override that calls base.BuildContent() lands here
        /// and runs the Java implementation.
        /// </summary>
        [Register ("buildContent", "()V", "GetBuildContentHandler")]
        public virtual unsafe void BuildContent ()
        {
            const string __id = "buildContent.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

#pragma warning disable 0169
        /// <summary>
        /// Handler for showPopup(boolean). The _Z suffix marks the boolean parameter in the
        /// delegate signature, which takes the two JNI pointers plus a bool and returns void.
        /// </summary>
        static Delegate GetShowPopup_ZHandler ()
        {
            if (cb_showPopup_Z == null)
                cb_showPopup_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ShowPopup_Z);
            return cb_showPopup_Z;
        }

        /// <summary>
        /// Passes Java's boolean checkCanShow unchanged to the managed ShowPopup on the resolved
        /// peer.
        /// </summary>
        static void n_ShowPopup_Z (IntPtr jnienv, IntPtr native__this, bool checkCanShow)
        {
            global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ShowPopup (checkCanShow);
        }
#pragma warning restore 0169

        /// <summary>
        /// Protected override of the base ShowPopup. checkCanShow is marshaled as a JNI boolean,
        /// and the Java side decides what it controls.
        /// </summary>
        [Register ("showPopup", "(Z)V", "GetShowPopup_ZHandler")]
        protected override unsafe void ShowPopup (bool checkCanShow)
        {
            const string __id = "showPopup.(Z)V";
            
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (checkCanShow);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

#pragma warning disable 0169
        /// <summary>
        /// Supplies the cached delegate for Java's updatePopup so that a managed override can
        /// receive it.
        /// </summary>
        static Delegate GetUpdatePopupHandler ()
        {
            if (cb_updatePopup == null)
                cb_updatePopup = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UpdatePopup);
            return cb_updatePopup;
        }

        /// <summary>
        /// Looks up the peer without taking ownership and calls UpdatePopup on it.
        /// </summary>
        static void n_UpdatePopup (IntPtr jnienv, IntPtr native__this)
        {
            global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.UpdatePopup ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Virtual Java call with no arguments, so the args pointer is null.
        /// </summary>
        [Register ("updatePopup", "()V", "GetUpdatePopupHandler")]
        public virtual unsafe void UpdatePopup ()
        {
            const string __id = "updatePopup.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Reaches a Java class of static methods that carry bodies for Delegate members. Each
        /// method takes the interface instance as its first argument, _this, in place of a
        /// receiver.
        /// </summary>
        [global::Android.Runtime.Register ("com/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate$DefaultImpls", DoNotGenerateAcw=true)]
        public sealed class DelegateDefaultImpls : global::Java.Lang.Object {

            /// <summary>
            /// A separate peer table for the DefaultImpls class. Its methods are looked up as
            /// static methods on that class.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate$DefaultImpls", typeof (global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.DelegateDefaultImpls));

            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Only the runtime uses this constructor, to wrap an existing reference, because the
            /// class is used through its static methods.
            /// </summary>
            internal DelegateDefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            [global::Android.Runtime.Register ("onDismissPopup", "(Lcom/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V", "")]
            public static unsafe void OnDismissPopup (global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate _this, global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager)
            {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                    __args [0] = new JniArgumentValue (((global::Java.Lang.Object) _this) == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
                    // A null manager is sent as a Java null. A null _this is likewise sent as
                    // zero.
                    __args [1] = new JniArgumentValue (manager == null ? IntPtr.Zero : ((global::Java.Lang.Object) manager).Handle);
                    _members.StaticMethods.InvokeVoidMethod ("onDismissPopup.(Lcom/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V", __args);
                } finally {
                    global::System.GC.KeepAlive (_this);
                    global::System.GC.KeepAlive (manager);
                }
            }

            [global::Android.Runtime.Register ("onQueryListView", "(Lcom/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate;)Landroid/view/View;", "")]
            public static unsafe global::Android.Views.View OnQueryListView (global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate _this)
            {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (((global::Java.Lang.Object) _this) == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
                    var __rm = _members.StaticMethods.InvokeObjectMethod ("onQueryListView.(Lcom/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate;)Landroid/view/View;", __args);
                    return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    global::System.GC.KeepAlive (_this);
                }
            }

            [global::Android.Runtime.Register ("onShowPopup", "(Lcom/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V", "")]
            public static unsafe void OnShowPopup (global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate _this, global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager)
            {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                    __args [0] = new JniArgumentValue (((global::Java.Lang.Object) _this) == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
                    __args [1] = new JniArgumentValue (manager == null ? IntPtr.Zero : ((global::Java.Lang.Object) manager).Handle);
                    _members.StaticMethods.InvokeVoidMethod ("onShowPopup.(Lcom/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate;Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V", __args);
                } finally {
                    global::System.GC.KeepAlive (_this);
                    global::System.GC.KeepAlive (manager);
                }
            }

        }

        /// <summary>
        /// The callback contract that CollectionViewPopupManager's constructor receives. The third
        /// Register argument names IDelegateInvoker as the type the runtime uses to wrap a Java
        /// object that implements this interface.
        /// </summary>
        [global::Android.Runtime.Register ("com/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate", "", "DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker")]
        public interface IDelegate : global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase.IDelegate {

            /// <summary>
            /// Maps to Java getFilterString. The handler string names the connector method, its
            /// declaring type and the assembly, so the runtime can find it for managed
            /// implementations.
            /// </summary>
            global::Java.Lang.ICharSequence FilterStringFormatted {
                [Register ("getFilterString", "()Ljava/lang/CharSequence;", "GetGetFilterStringHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")] get;
            }

            /// <summary>
            /// Maps to Java isDataSourceEmpty and is read through the invoker or through a managed
            /// implementation.
            /// </summary>
            bool IsDataSourceEmpty {
                [Register ("isDataSourceEmpty", "()Z", "GetIsDataSourceEmptyHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")] get;
            }

            bool IsFilterEnabled {
                [Register ("isFilterEnabled", "()Z", "GetIsFilterEnabledHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")] get;
            }

            /// <summary>
            /// A void callback with no arguments. The Java side decides when to call it.
            /// </summary>
            [Register ("onDropdownRecalculated", "()V", "GetOnDropdownRecalculatedHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")]
            void OnDropdownRecalculated ();

            [Register ("onFilterChanged", "()V", "GetOnFilterChangedHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")]
            void OnFilterChanged ();

            /// <summary>
            /// Maps to Java onQueryListView, which returns a view. DelegateDefaultImpls also
            /// exposes a static Java version that takes the delegate explicitly.
            /// </summary>
            [Register ("onQueryListView", "()Landroid/view/View;", "GetOnQueryListViewHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")]
            global::Android.Views.View OnQueryListView ();

        }

        /// <summary>
        /// Wraps a Java object that implements Delegate so managed code can call it through
        /// IDelegate. Each member resolves its Java method ID lazily against the object's concrete
        /// class and calls it with JNIEnv.
        /// </summary>
        [global::Android.Runtime.Register ("com/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate", DoNotGenerateAcw=true)]
        internal class IDelegateInvoker : global::Java.Lang.Object, global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate {

			/// <summary>
			/// Peer table for the Delegate interface itself. Its class handle, java_class_ref, is
			/// used only to validate incoming handles.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate", typeof (global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegateInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the per-instance class_ref, meaning the concrete Java class of the wrapped
			/// object, and not the interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// A global reference to the wrapped object's concrete class. It is set in the
			/// constructor, released in Dispose and used for every GetMethodID lookup.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Wraps a handle as IDelegate through the runtime's peer lookup, with transfer
			/// deciding who owns the reference.
			/// </summary>
			public static global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException, naming the actual Java class, when the object does not
			/// implement Delegate. It runs as the base-constructor argument, so the check happens
			/// before the wrapper takes the handle.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					              JNIEnv.GetClassNameFromInstance (handle), "com.devexpress.editors.utils.popupmanagers.CollectionViewPopupManager.Delegate"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference only when it is set, then zeroes it, so a second
			/// Dispose call does not delete the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference that is valid only for the current JNI
			/// frame. It is promoted to a global reference so the cached method IDs have a lasting
			/// class, and then the local one is freed.
			/// </summary>
			public IDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

            static Delegate cb_getFilterString;
#pragma warning disable 0169
            /// <summary>
            /// Connector named in the Register attribute on FilterStringFormatted. It returns the
            /// cached delegate that Java's getFilterString is bound to for managed implementers.
            /// </summary>
            static Delegate GetGetFilterStringHandler ()
            {
                if (cb_getFilterString == null)
                    cb_getFilterString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFilterString);
                return cb_getFilterString;
            }

            /// <summary>
            /// Java-to-managed path: it reads FilterStringFormatted from the managed implementation
            /// and returns it to Java as a new local reference.
            /// </summary>
            static IntPtr n_GetFilterString (IntPtr jnienv, IntPtr native__this)
            {
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return global::Android.Runtime.CharSequence.ToLocalJniHandle (__this.FilterStringFormatted);
            }
#pragma warning restore 0169

            /// <summary>
            /// Each id_* field caches a JNI method ID per invoker instance. Zero means it has not
            /// been looked up yet, so the first access calls GetMethodID and later ones reuse the
            /// stored value.
            /// </summary>
            IntPtr id_getFilterString;
            public global::Java.Lang.ICharSequence FilterStringFormatted {
                [Register ("getFilterString", "()Ljava/lang/CharSequence;", "GetGetFilterStringHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")] get {
                    if (id_getFilterString == IntPtr.Zero)
                        id_getFilterString = JNIEnv.GetMethodID (class_ref, "getFilterString", "()Ljava/lang/CharSequence;");
                    // Calls getFilterString on the wrapped Java object and takes ownership of the
                    // returned local reference while wrapping it as ICharSequence.
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (JNIEnv.CallObjectMethod (Handle, id_getFilterString), JniHandleOwnership.TransferLocalRef);
                }
            }

            static Delegate cb_isDataSourceEmpty;
#pragma warning disable 0169
            static Delegate GetIsDataSourceEmptyHandler ()
            {
                if (cb_isDataSourceEmpty == null)
                    cb_isDataSourceEmpty = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDataSourceEmpty);
                return cb_isDataSourceEmpty;
            }

            /// <summary>
            /// Returns the managed implementation's IsDataSourceEmpty directly as a JNI boolean.
            /// </summary>
            static bool n_IsDataSourceEmpty (IntPtr jnienv, IntPtr native__this)
            {
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.IsDataSourceEmpty;
            }
#pragma warning restore 0169

            IntPtr id_isDataSourceEmpty;
            public bool IsDataSourceEmpty {
                [Register ("isDataSourceEmpty", "()Z", "GetIsDataSourceEmptyHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")] get {
                    if (id_isDataSourceEmpty == IntPtr.Zero)
                        id_isDataSourceEmpty = JNIEnv.GetMethodID (class_ref, "isDataSourceEmpty", "()Z");
                    // A direct JNI boolean call on the wrapped object. No managed peer lookup is
                    // involved on this path.
                    return JNIEnv.CallBooleanMethod (Handle, id_isDataSourceEmpty);
                }
            }

            static Delegate cb_isFilterEnabled;
#pragma warning disable 0169
            static Delegate GetIsFilterEnabledHandler ()
            {
                if (cb_isFilterEnabled == null)
                    cb_isFilterEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsFilterEnabled);
                return cb_isFilterEnabled;
            }

            /// <summary>
            /// Same pattern as n_IsDataSourceEmpty, for isFilterEnabled.
            /// </summary>
            static bool n_IsFilterEnabled (IntPtr jnienv, IntPtr native__this)
            {
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.IsFilterEnabled;
            }
#pragma warning restore 0169

            IntPtr id_isFilterEnabled;
            /// <summary>
            /// Resolves isFilterEnabled against the object's concrete class on first use, then
            /// calls it.
            /// </summary>
            public bool IsFilterEnabled {
                [Register ("isFilterEnabled", "()Z", "GetIsFilterEnabledHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")] get {
                    if (id_isFilterEnabled == IntPtr.Zero)
                        id_isFilterEnabled = JNIEnv.GetMethodID (class_ref, "isFilterEnabled", "()Z");
                    return JNIEnv.CallBooleanMethod (Handle, id_isFilterEnabled);
                }
            }

            static Delegate cb_onDropdownRecalculated;
#pragma warning disable 0169
            static Delegate GetOnDropdownRecalculatedHandler ()
            {
                if (cb_onDropdownRecalculated == null)
                    cb_onDropdownRecalculated = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDropdownRecalculated);
                return cb_onDropdownRecalculated;
            }

            /// <summary>
            /// Forwards a Java onDropdownRecalculated call to the managed implementation.
            /// </summary>
            static void n_OnDropdownRecalculated (IntPtr jnienv, IntPtr native__this)
            {
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnDropdownRecalculated ();
            }
#pragma warning restore 0169

            IntPtr id_onDropdownRecalculated;
            /// <summary>
            /// Calls onDropdownRecalculated on the wrapped Java object, with the method ID cached
            /// after the first call.
            /// </summary>
            public void OnDropdownRecalculated ()
            {
                if (id_onDropdownRecalculated == IntPtr.Zero)
                    id_onDropdownRecalculated = JNIEnv.GetMethodID (class_ref, "onDropdownRecalculated", "()V");
                JNIEnv.CallVoidMethod (Handle, id_onDropdownRecalculated);
            }

            static Delegate cb_onFilterChanged;
#pragma warning disable 0169
            static Delegate GetOnFilterChangedHandler ()
            {
                if (cb_onFilterChanged == null)
                    cb_onFilterChanged = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnFilterChanged);
                return cb_onFilterChanged;
            }

            /// <summary>
            /// Forwards a Java onFilterChanged call to the managed implementation.
            /// </summary>
            static void n_OnFilterChanged (IntPtr jnienv, IntPtr native__this)
            {
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnFilterChanged ();
            }
#pragma warning restore 0169

            IntPtr id_onFilterChanged;
            /// <summary>
            /// Calls onFilterChanged on the wrapped Java object. It takes no arguments, so no
            /// argument array is built.
            /// </summary>
            public void OnFilterChanged ()
            {
                if (id_onFilterChanged == IntPtr.Zero)
                    id_onFilterChanged = JNIEnv.GetMethodID (class_ref, "onFilterChanged", "()V");
                JNIEnv.CallVoidMethod (Handle, id_onFilterChanged);
            }

            static Delegate cb_onQueryListView;
#pragma warning disable 0169
            static Delegate GetOnQueryListViewHandler ()
            {
                if (cb_onQueryListView == null)
                    cb_onQueryListView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_OnQueryListView);
                return cb_onQueryListView;
            }

            /// <summary>
            /// Returns the managed implementation's view to Java as a new local reference. A null
            /// view becomes a zero handle, which Java sees as null.
            /// </summary>
            static IntPtr n_OnQueryListView (IntPtr jnienv, IntPtr native__this)
            {
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.OnQueryListView ());
            }
#pragma warning restore 0169

            IntPtr id_onQueryListView;
            /// <summary>
            /// Calls the instance onQueryListView on the wrapped object. Unlike the static
            /// DefaultImpls version, it passes no delegate argument.
            /// </summary>
            public global::Android.Views.View OnQueryListView ()
            {
                if (id_onQueryListView == IntPtr.Zero)
                    id_onQueryListView = JNIEnv.GetMethodID (class_ref, "onQueryListView", "()Landroid/view/View;");
                return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_onQueryListView), JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// IsVisible, Target, OnDismissPopup and OnShowPopup follow the same handler, callback
            /// and cached-ID pattern as the members above, although IDelegate here does not declare
            /// them.
            /// </summary>
            static Delegate cb_isVisible;
#pragma warning disable 0169
            static Delegate GetIsVisibleHandler ()
            {
                if (cb_isVisible == null)
                    cb_isVisible = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsVisible);
                return cb_isVisible;
            }

            /// <summary>
            /// Reads IsVisible from the managed implementation for a Java isVisible call.
            /// </summary>
            static bool n_IsVisible (IntPtr jnienv, IntPtr native__this)
            {
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.IsVisible;
            }
#pragma warning restore 0169

            IntPtr id_isVisible;
            public bool IsVisible {
                [Register ("isVisible", "()Z", "GetIsVisibleHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")] get {
                    if (id_isVisible == IntPtr.Zero)
                        id_isVisible = JNIEnv.GetMethodID (class_ref, "isVisible", "()Z");
                    return JNIEnv.CallBooleanMethod (Handle, id_isVisible);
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

            /// <summary>
            /// Returns the managed Target view to Java as a local reference, with null sent as
            /// zero.
            /// </summary>
            static IntPtr n_GetTarget (IntPtr jnienv, IntPtr native__this)
            {
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.Target);
            }
#pragma warning restore 0169

            IntPtr id_getTarget;
            /// <summary>
            /// Calls getTarget on the wrapped object and wraps the result, reusing an existing peer
            /// for that view if one is registered.
            /// </summary>
            public global::Android.Views.View Target {
                [Register ("getTarget", "()Landroid/view/View;", "GetGetTargetHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/IDelegateInvoker, DevExpress.Xamarin.Android.Editors")] get {
                    if (id_getTarget == IntPtr.Zero)
                        id_getTarget = JNIEnv.GetMethodID (class_ref, "getTarget", "()Landroid/view/View;");
                    return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getTarget), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The long suffix encodes the PopupManagerBase parameter type in the field and handler
            /// names. The delegate signature takes the two JNI pointers plus one object handle.
            /// </summary>
            static Delegate cb_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
#pragma warning disable 0169
            static Delegate GetOnDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_Handler ()
            {
                if (cb_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ == null)
                    cb_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_);
                return cb_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
            }

            /// <summary>
            /// Resolves both the delegate peer and the manager argument without taking ownership of
            /// the references Java passed in, then calls OnDismissPopup.
            /// </summary>
            static void n_OnDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_manager)
            {
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (native_manager, JniHandleOwnership.DoNotTransfer);
                __this.OnDismissPopup (manager);
            }
#pragma warning restore 0169

            IntPtr id_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
            /// <summary>
            /// Builds a one-element JValue array on the stack and sends a null manager as a Java
            /// null before making the virtual call.
            /// </summary>
            public unsafe void OnDismissPopup (global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager)
            {
                if (id_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ == IntPtr.Zero)
                    id_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ = JNIEnv.GetMethodID (class_ref, "onDismissPopup", "(Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (manager == null ? IntPtr.Zero : ((global::Java.Lang.Object) manager).Handle);
                JNIEnv.CallVoidMethod (Handle, id_onDismissPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_, __args);
            }

            static Delegate cb_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
#pragma warning disable 0169
            static Delegate GetOnShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_Handler ()
            {
                if (cb_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ == null)
                    cb_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_);
                return cb_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
            }

            /// <summary>
            /// Same as the dismiss path, but it calls OnShowPopup on the managed implementation.
            /// </summary>
            static void n_OnShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_manager)
            {
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate __this = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager.IDelegate> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager = global::Java.Lang.Object.GetObject<global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase> (native_manager, JniHandleOwnership.DoNotTransfer);
                __this.OnShowPopup (manager);
            }
#pragma warning restore 0169

            IntPtr id_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_;
            /// <summary>
            /// Calls the instance onShowPopup with the manager's handle. Unlike the calls in
            /// CollectionViewPopupManager, there is no KeepAlive here, so the handle is read just
            /// before the call.
            /// </summary>
            public unsafe void OnShowPopup (global::DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase manager)
            {
                if (id_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ == IntPtr.Zero)
                    id_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_ = JNIEnv.GetMethodID (class_ref, "onShowPopup", "(Lcom/devexpress/editors/utils/popupmanagers/PopupManagerBase;)V");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (manager == null ? IntPtr.Zero : ((global::Java.Lang.Object) manager).Handle);
                JNIEnv.CallVoidMethod (Handle, id_onShowPopup_Lcom_devexpress_editors_utils_popupmanagers_PopupManagerBase_, __args);
            }

        }

    }
}
