/*
 * An Android Xamarin.Forms renderer that hands native control creation, property updates and theme
 * changes to the DXViewWrapper given at construction. When the element changes, it disconnects the
 * wrapper from the old element, then initializes it with the new element and context, adopts the
 * wrapper's control as the native control, and connects it. Dispose disconnects the wrapper as
 * well. Measuring is delegated entirely to the native control.
 */
using System.ComponentModel;
using Android.Content;
using DevExpress.XamarinForms.Core.Themes;
using DevExpress.XamarinForms.Core.Wrappers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DevExpress.XamarinForms.Core.Android {
    public class DXViewRenderer<V, N> : ViewRenderer<V, N>, IThemeChangingHandler where V : View where N : global::Android.Views.View {
        protected readonly DXViewWrapper<V, N> wrapper;

        public DXViewRenderer(Context context, DXViewWrapper<V, N> wrapper) : base(context) {
            this.wrapper = wrapper;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<V> e) {
            base.OnElementChanged(e);
            if(e.OldElement != null) {
                // The wrapper is disconnected before it is re-initialized below, so it is never
                // connected to two elements at once.
                DisconnectWrapperIfNeeded();
            }
            if(e.NewElement != null) {
                wrapper.Initialize(Element, Context);
                // Control is null only on the first element; later element swaps keep the existing
                // native control.
                if(Control == null) {
                    SetNativeControl(wrapper.Control);
                }
                wrapper.Connect();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) {
            wrapper.UpdateValue(e.PropertyName);
            base.OnElementPropertyChanged(sender, e);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) {
            // Measure specs pass through unchanged, and the control's measured size becomes the
            // renderer's own size.
            Control.Measure(widthMeasureSpec, heightMeasureSpec);
            SetMeasuredDimension(Control.MeasuredWidth, Control.MeasuredHeight);
        }

        protected override void Dispose(bool disposing) {
            if(disposing) {
                DisconnectWrapperIfNeeded();
            }
            base.Dispose(disposing);
        }

        void DisconnectWrapperIfNeeded() {
            // Both element swaps and Dispose reach here, so the guard keeps Disconnect from
            // running on a wrapper that is not connected.
            if(wrapper.IsConnected) {
                wrapper.Disconnect();
            }
        }

        void IThemeChangingHandler.OnThemeChanged() {
            ((IThemeChangingHandler)wrapper).OnThemeChanged();
        }
    }
}
