// Stand-in for the DevExpress Android editor binding types (generated from the maker's Java
// library, not in this project) that DevExpress.Xamarin.Android.Editors's files call; built into DevExpress.Xamarin.Android.Editors's assembly. No Java behind them.
using System;
using Android.Runtime;
using Java.Interop;

// JNI callback shapes of the bindings: P = pointer, L = object reference, I = int, Z = bool, V = void.
internal delegate void _JniMarshal_PP_V(IntPtr jnienv, IntPtr klass);
internal delegate bool _JniMarshal_PP_Z(IntPtr jnienv, IntPtr klass);
internal delegate int _JniMarshal_PP_I(IntPtr jnienv, IntPtr klass);
internal delegate IntPtr _JniMarshal_PP_L(IntPtr jnienv, IntPtr klass);
internal delegate void _JniMarshal_PPI_V(IntPtr jnienv, IntPtr klass, int p0);
internal delegate void _JniMarshal_PPZ_V(IntPtr jnienv, IntPtr klass, bool p0);
internal delegate void _JniMarshal_PPL_V(IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate bool _JniMarshal_PPL_Z(IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate bool _JniMarshal_PPIL_Z(IntPtr jnienv, IntPtr klass, int p0, IntPtr p1);
internal delegate void _JniMarshal_PPLIII_V(IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, int p2, int p3);
internal delegate IntPtr _JniMarshal_PPLLIII_L(IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, int p3, int p4);

namespace Java.Lang.Reflect { }

namespace DevExpress.Xamarin.Android.Editors
{
    public class DXCharacterCasing : Java.Lang.Object
    {
        protected DXCharacterCasing(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class EditBase : global::Android.Views.View
    {
        protected EditBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class TextEditBase : EditBase
    {
        protected TextEditBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class DataFormView : global::Android.Views.View
    {
        protected DataFormView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public interface IBaseGestureListener : IJavaObject, IJavaPeerable { }

    public interface IOnDataFromChangedListener : IJavaObject, IJavaPeerable
    {
        void GroupCollapseChanged(int groupId, bool isCollapsed);
        void SizeChanged(DataFormView dataFormView);
    }

    public interface IOnEditActionListener : IJavaObject, IJavaPeerable
    {
        bool OnEditorAction([GeneratedEnum] global::Android.Views.InputMethods.ImeAction actionId);
    }

    public interface IOnTextChangedListener : IJavaObject, IJavaPeerable
    {
        void OnTextChanged(TextEditBase edit, Java.Lang.ICharSequence text);
    }

    public interface ISelectionChangedListener : IJavaObject, IJavaPeerable
    {
        void OnSelectionChanged(int selStart, int selEnd);
    }

    public class GroupCollapseChangedEventArgs : EventArgs
    {
        public GroupCollapseChangedEventArgs(int groupId, bool isCollapsed) { GroupId = groupId; IsCollapsed = isCollapsed; }
        public int GroupId { get; }
        public bool IsCollapsed { get; }
    }

    public class SizeChangedEventArgs : EventArgs
    {
        public SizeChangedEventArgs(DataFormView dataFormView) { DataFormView = dataFormView; }
        public DataFormView DataFormView { get; }
    }

    public class EditActionEventArgs : EventArgs
    {
        public EditActionEventArgs(bool handled, global::Android.Views.InputMethods.ImeAction actionId) { Handled = handled; ActionId = actionId; }
        public bool Handled { get; set; }
        public global::Android.Views.InputMethods.ImeAction ActionId { get; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(TextEditBase edit, Java.Lang.ICharSequence text) { Edit = edit; Text = text; }
        public TextEditBase Edit { get; }
        public Java.Lang.ICharSequence Text { get; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int selStart, int selEnd) { SelStart = selStart; SelEnd = selEnd; }
        public int SelStart { get; }
        public int SelEnd { get; }
    }
}

namespace DevExpress.Xamarin.Android.Dropdown
{
    public sealed class DXPlacement : Java.Lang.Object
    {
        internal DXPlacement(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace DevExpress.Xamarin.Android.Dropdown.Utils
{
    public sealed class Rectangle : Java.Lang.Object
    {
        internal Rectangle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Com.Devexpress.Editors.DataForm
{
    public interface IExpanderHeaderClickListener : IJavaObject, IJavaPeerable
    {
        void OnHeaderClicked();
    }
}

namespace Com.Devexpress.Editors.Layout2
{
    public abstract partial class Layout : Java.Lang.Object
    {
        protected Layout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        protected abstract void CalcBoxFrame();
        protected abstract void CalcContentFrame();
        protected abstract void CalcFullBounds();
        protected abstract void CalcLabelFrame();
        protected abstract void CalcTextFieldFrame();
    }

    public partial class FilledLayout : Layout
    {
        protected FilledLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Every Calc override below throws the NotSupportedException built here. The generated
        /// binding's overrides instead call the Java layout's methods through JNI, so any layout
        /// pass that reaches FilledLayout fails in this stub.
        /// </summary>
        static Exception NoJava(string name) => new NotSupportedException("No Java editor behind FilledLayout." + name);
        protected override void CalcBoxFrame() => throw NoJava(nameof(CalcBoxFrame));
        protected override void CalcContentFrame() => throw NoJava(nameof(CalcContentFrame));
        protected override void CalcFullBounds() => throw NoJava(nameof(CalcFullBounds));
        protected override void CalcLabelFrame() => throw NoJava(nameof(CalcLabelFrame));
        protected override void CalcTextFieldFrame() => throw NoJava(nameof(CalcTextFieldFrame));
    }
}

namespace Com.Devexpress.Editors.Layout.Factories
{
    public abstract class AbstractEditLayoutElementsFactory : Java.Lang.Object
    {
        protected AbstractEditLayoutElementsFactory(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
