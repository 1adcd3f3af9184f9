// Stand-in for the DevExpress.XamarinForms controls that the pages use: plain Xamarin.Forms
// views that hold the bound values and raise the events the pages handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/xamarin/2014/forms/collectionview", "DevExpress.XamarinForms.CollectionView")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/xamarin/2014/forms/editors", "DevExpress.XamarinForms.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/xamarin/2014/forms", "DevExpress.XamarinForms.Core")]

namespace DevExpress.XamarinForms.Core { }
namespace DevExpress.XamarinForms.Core.Themes
{
    /// <summary>A control part that redraws itself when the theme changes.</summary>
    public interface IThemeChangingHandler { void OnThemeChanged(); }
}
namespace DevExpress.XamarinForms.Core.Utils
{
    /// <summary>The platform's answer to whether the caller runs on the UI thread.</summary>
    public interface IPlatformThreadUtilsService { bool IsMainThread { get; } }
}
namespace DevExpress.XamarinForms.Core.Native { }

namespace DevExpress.XamarinForms.Layout
{
    public class ScrollDecorator : ContentView
    {
        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; }
    }
}

namespace DevExpress.XamarinForms.CollectionView
{
    public static class Initializer
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>Loads the CollectionView's platform part (its native list and renderer), where the head has one.</summary>
        public static void Init()
        {
            try { System.Reflection.Assembly.Load("DevExpress.XamarinForms.CollectionView.Android"); }
            catch (System.IO.FileNotFoundException) { }
            IsInitialized = true;
        }
    }

    public enum DataSortOrder { None, Ascending, Descending }
    public enum GroupInterval { Value, Date, DisplayText, Alphabetical }

    public class GroupDescription
    {
        public string FieldName { get; set; }
        public GroupInterval GroupInterval { get; set; }
    }

    public class CollectionViewGestureEventArgs : EventArgs
    {
        public CollectionViewGestureEventArgs(int itemHandle, object item) { ItemHandle = itemHandle; Item = item; }
        public int ItemHandle { get; }
        public object Item { get; }
    }

    public class DropItemEventArgs : EventArgs
    {
        public DropItemEventArgs(object dragItem, object dropItem) { DragItem = dragItem; DropItem = dropItem; }
        public object DragItem { get; }
        public object DropItem { get; }
    }

    public class CollectionViewSelectionChangedEventArgs : EventArgs { }
    public class ItemEventArgs : EventArgs { public object Item { get; set; } }
    public class ItemAllowEventArgs : ItemEventArgs { public bool Allow { get; set; } = true; }

    /// <summary>Hands its items, taps and moves to the native list (DevExpress.XamarinForms.CollectionView's IListViewDataAdapter).</summary>
    public class DXCollectionView : View, Internal.IListViewDataAdapter
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(DXCollectionView));
        public static readonly BindableProperty IsRefreshingProperty =
            BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(DXCollectionView), false);

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        /// <summary>
        /// This member and every other DXCollectionView member below the two bindable ones is a
        /// plain CLR property in this stub. The DevExpress control exposes its properties, such as
        /// IsPullToRefreshEnabled and SelectedItem, as bindable properties, so a binding that
        /// targets them here gets no BindableProperty to set.
        /// </summary>
        public bool IsPullToRefreshEnabled { get; set; }
        public DataTemplate ItemTemplate { get; set; }
        public DataTemplate GroupHeaderTemplate { get; set; }
        public GroupDescription GroupDescription { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public object SelectedItem { get; set; }
        public bool AllowDragDropItems { get; set; }
        public bool IsScrollBarVisible { get; set; }

        public event EventHandler PullToRefresh;
        public event CollectionViewGestureEventHandler Tap;
        public event EventHandler<DropItemEventArgs> DropItem;

        /// <summary>The items in their order, whether the source is a list or only enumerable.</summary>
        IList Items => ItemsSource as IList ?? (ItemsSource as IEnumerable)?.Cast<object>().ToList();

        public void RaisePullToRefresh() => PullToRefresh?.Invoke(this, EventArgs.Empty);

        public void RaiseTap(int index)
        {
            var item = Items?[index];
            Tap?.Invoke(this, new CollectionViewGestureEventArgs(index, item));
        }

        public int FindItemHandle(object item) => Items?.IndexOf(item) ?? -1;
        public int ItemCount => Items?.Count ?? 0;

        // Nothing is drawn here, so there is nothing to scroll.
        public void ScrollTo(int itemHandle) { }

        public void RaiseDropItem(int dragIndex, int dropIndex)
        {
            var items = Items;
            DropItem?.Invoke(this, new DropItemEventArgs(items?[dragIndex], items?[dropIndex]));
        }

        object Internal.IListViewDataAdapter.GetItemByVisibleIndex(int index) => Items?[index];
        object Internal.IListViewDataAdapter.GetInfo(int index) => Items?[index];
        Internal.DataItemType Internal.IListViewDataAdapter.GetItemType(int index) => Internal.DataItemType.DataItem;
        void Internal.IListViewDataAdapter.ItemTap(int index) => RaiseTap(index);
        void Internal.IListViewDataAdapter.MoveItem(int sourceIndex, int targetIndex) => RaiseDropItem(sourceIndex, targetIndex);
    }

    public class SwipeItemTapEventArgs : EventArgs
    {
        public SwipeItemTapEventArgs(object item) { Item = item; }
        public object Item { get; }
    }

    public class SwipeItem : BindableObject
    {
        public string Caption { get; set; }
        public Color BackgroundColor { get; set; }
        public event EventHandler<SwipeItemTapEventArgs> Invoked;
        public void Invoke(object item) => Invoked?.Invoke(this, new SwipeItemTapEventArgs(item));
    }

    public class SwipeContainer : ContentView
    {
        public View ItemView { get => Content; set => Content = value; }
        public IList<SwipeItem> StartSwipeItems { get; } = new List<SwipeItem>();
        public IList<SwipeItem> EndSwipeItems { get; } = new List<SwipeItem>();

        /// <summary>The swipe items take the row's BindingContext, as the row's view does.</summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var item in StartSwipeItems.Concat(EndSwipeItems))
                SetInheritedBindingContext(item, BindingContext);
        }
    }
}

namespace DevExpress.XamarinForms.Editors
{
    public enum TextEditMode { Default, Filled, Outlined }

    public class TextEdit : View
    {
        /// <summary>
        /// TextEdit's members are plain properties with no BindableProperty behind them, unlike the
        /// DevExpress TextEdit, whose Text and other members are bindable. In this stub a binding
        /// cannot target them, and setting them raises no property change.
        /// </summary>
        public string Text { get; set; }
        public string Caption { get; set; }
        public Keyboard Keyboard { get; set; }
        public TextEditMode Mode { get; set; }
        public bool ShowClearButton { get; set; }
    }

    public class ComboBoxEdit : View
    {
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ComboBoxEdit));
        IList itemsSource;
        public IList ItemsSource { get => itemsSource; set { itemsSource = value; SelectedIndex = -1; } }
        public string DisplayMember { get; set; }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public int SelectedIndex
        {
            get => SelectedItem == null || itemsSource == null ? -1 : itemsSource.IndexOf(SelectedItem);
            set => SelectedItem = value >= 0 && itemsSource != null && value < itemsSource.Count ? itemsSource[value] : null;
        }
        /// <summary>
        /// Nothing in this stub raises SelectionChanged, whereas the DevExpress ComboBoxEdit raises
        /// it when the selection changes. Here, setting SelectedItem, SelectedIndex or ItemsSource
        /// only stores the new value.
        /// </summary>
        public event EventHandler SelectionChanged;
    }
}
