// Stand-in for the DevExpress CollectionView's Android side (not in this project): the native list
// that shows DXCollectionView's items through DevExpress.XamarinForms.CollectionView's adapter and hands taps back, its wrapper and
// its renderer on DevExpress.XamarinForms.Core.Android's DXViewRenderer. Built into DevExpress.XamarinForms.CollectionView.Android's assembly.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using DevExpress.XamarinForms.CollectionView;
using DevExpress.XamarinForms.CollectionView.Android;
using DevExpress.XamarinForms.CollectionView.Internal;
using DevExpress.XamarinForms.Core.Android;
using DevExpress.XamarinForms.Core.Wrappers;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(DXCollectionView), typeof(CollectionViewRenderer))]

namespace DevExpress.XamarinForms.CollectionView.Android
{
    public class NativeCollectionView : global::Android.Views.View, INativeCollectionView
    {
        readonly IListViewDataAdapter adapter;

        public NativeCollectionView(Context context, IListViewDataAdapter adapter) : base(context) { this.adapter = adapter; }

        /// <summary>The rows shown, in the adapter's order.</summary>
        public IReadOnlyList<object> Rows { get; private set; } = new object[0];
        public int FirstVisibleIndex { get; private set; }

        public void UpdateItems() => Rows = Enumerable.Range(0, adapter.ItemCount).Select(adapter.GetItemByVisibleIndex).ToList();
        public void Rebuild() => UpdateItems();
        public void ScrollTo(int index) => FirstVisibleIndex = index;

        /// <summary>A tap on a shown row.</summary>
        public void PerformItemClick(int index) => adapter.ItemTap(index);

        public void MoveItem(int fromVisibleIndex, int toVisibleIndex, Action updateDataSource, Action completeAction, bool animate)
        {
            adapter.MoveItem(fromVisibleIndex, toVisibleIndex);
            updateDataSource?.Invoke();
            UpdateItems();
            completeAction?.Invoke();
        }
    }

    public class CollectionViewWrapper : DXViewWrapper<DXCollectionView, NativeCollectionView>
    {
        protected override NativeCollectionView CreateControl(Context context) => new NativeCollectionView(context, Element);

        public override void UpdateValue(string propertyName)
        {
            if (IsConnected && (propertyName == null || propertyName == nameof(DXCollectionView.ItemsSource)))
                Control.UpdateItems();
        }
    }

    public class CollectionViewRenderer : DXViewRenderer<DXCollectionView, NativeCollectionView>
    {
        public CollectionViewRenderer(Context context) : base(context, new CollectionViewWrapper()) { }
    }
}
