// Stand-in for the DevExpress wrapper base (not in this project) that DevExpress.XamarinForms.Core.Android's DXViewRenderer drives:
// it keeps a Forms element and its native view in step. Built into DevExpress.XamarinForms.Core.Android's assembly.
using Android.Content;
using DevExpress.XamarinForms.Core.Themes;
using Xamarin.Forms;

namespace DevExpress.XamarinForms.Core.Wrappers
{
    public abstract class DXViewWrapper<V, N> : IThemeChangingHandler where V : View where N : global::Android.Views.View
    {
        public V Element { get; private set; }
        public N Control { get; private set; }
        public bool IsConnected { get; private set; }

        /// <summary>Takes the element; the native view is made once and kept for later elements.</summary>
        public void Initialize(V element, Context context)
        {
            Element = element;
            Control ??= CreateControl(context);
        }

        public void Connect()
        {
            IsConnected = true;
            UpdateValue(null);
        }

        public void Disconnect() => IsConnected = false;

        protected abstract N CreateControl(Context context);

        /// <summary>Carries a changed element property (null: all of them) to the native view.</summary>
        public abstract void UpdateValue(string propertyName);

        void IThemeChangingHandler.OnThemeChanged() => UpdateValue(null);
    }
}
