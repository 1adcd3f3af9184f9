/*
 * Declares the managed side of the Java interface com/devexpress/editors/ChipItemViewProvider, a
 * source of chip views addressed by int index. ItemCount gives the number of items, and
 * GetViewTypeByIndex reports an int view type for each index. RecycleView later receives that same
 * kind of int together with the view and its index. UpdateView takes an existing view and an
 * index.
 */
using Android.Runtime;
using Android.Views;
using Java.Interop;
using System;

namespace DevExpress.Xamarin.Android.Editors
{
    [global::Android.Runtime.RegisterAttribute("com/devexpress/editors/ChipItemViewProvider", "", "DevExpress.Xamarin.Android.Editors.IChipItemViewProviderInvoker")]
    public interface IChipItemViewProvider : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Returns an Android View for the given index. The interface states no index range, and
        /// ItemCount is the only count it exposes.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("getViewByIndex", "(I)Landroid/view/View;", "GetGetViewByIndex_IHandler:DevExpress.Xamarin.Android.Editors.IChipItemViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
        global::Android.Views.View GetViewByIndex(int index);


        [global::Android.Runtime.RegisterAttribute("getViewTypeByIndex", "(I)I", "GetGetViewTypeByIndex_IHandler:DevExpress.Xamarin.Android.Editors.IChipItemViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
        int GetViewTypeByIndex(int index);

        [global::Android.Runtime.RegisterAttribute("recycleView", "(Landroid/view/View;II)V", "GetRecycleView_Landroid_view_View_IIHandler:DevExpress.Xamarin.Android.Editors.IChipItemViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
        void RecycleView(global::Android.Views.View view, int index, int viewType);

        [global::Android.Runtime.RegisterAttribute("updateView", "(Landroid/view/View;I)V", "GetUpdateView_Landroid_view_View_IHandler:DevExpress.Xamarin.Android.Editors.IChipItemViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
        void UpdateView(global::Android.Views.View view, int index);

        /// <summary>
        /// This property is read-only, since only the Java getter getItemCount is registered.
        /// </summary>
        unsafe int ItemCount
        {
            [global::Android.Runtime.Register("getItemCount", "()I", "GetGetItemCountHandler:DevExpress.Xamarin.Android.Editors.IChipItemViewProviderInvoker, DevExpress.Xamarin.Android.Editors")] get;
        }
    }
}
