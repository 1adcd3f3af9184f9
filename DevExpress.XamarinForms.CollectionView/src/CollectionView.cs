/*
 * Declares the public delegates and enums for collection view gestures, selection, swipe and
 * layout orientation. It also declares internal contracts: a data adapter that exposes items by
 * visible index, and a native view that scrolls, refreshes, rebuilds and moves items. Only
 * declarations appear here; no state or logic.
 */
using System;
using Xamarin.Forms;

using DevExpress.XamarinForms.CollectionView.Internal;
using DevExpress.XamarinForms.Core;
using DevExpress.XamarinForms.Core.Native;

namespace DevExpress.XamarinForms.CollectionView {
    public delegate void CollectionViewGestureEventHandler(object sender, CollectionViewGestureEventArgs e);
    public delegate void CollectionViewSelectionChangedEventHandler(object sender, CollectionViewSelectionChangedEventArgs e);

    /// <summary>
    /// Flags lets Both combine Start and End bitwise, so one side is tested with a mask, e.g. Both
    /// &amp; End equals End.
    /// </summary>
    [System.Flags]
    public enum FullSwipeMode {
        None = 0,
        Start = 1,
        End = 2,
        Both = Start | End,
    }

    public delegate void ItemAllowEventHandler(object sender, ItemAllowEventArgs e);

    public delegate void ItemEventHandler(object sender, ItemEventArgs e);

    public enum LayoutOrientation {
        Vertical,
        Horizontal
    }
}
namespace DevExpress.XamarinForms.CollectionView.Internal {
    #region collectionView
    public enum DataItemType {
        DataItem,
        GroupItem
    }
    public interface IListViewDataAdapter {
        int ItemCount { get; }
        object GetItemByVisibleIndex(int index);
        object GetInfo(int index);
        /// <summary>
        /// Each index resolves to either a data item or a group item.
        /// </summary>
        DataItemType GetItemType(int index);
        void ItemTap(int index);
        void MoveItem(int sourceIndex, int targetIndex);
    }
    public interface INativeCollectionView : IDisposable {
        void ScrollTo(int index);
        void UpdateItems();
        void Rebuild();
        /// <summary>
        /// The data-source update and the completion step are passed in as callbacks, with
        /// animation chosen per call.
        /// </summary>
        void MoveItem(int fromVisibleIndex, int toVisibleIndex, Action updateDataSource, Action completeAction, bool animate);
    }
    public enum ItemViewType {
        Item,
        SelectedItem,
        Group
    }
    #endregion
}
