/*
 * Java interface binding for an object that owns a collection view and a selected value. It
 * exposes the view, whether a value is set, whether the data source is empty and the selected
 * item's text. It also offers calls to clear the value and to bring the selection into view.
 * Register attributes map each member to its Java method by name and JNI signature, and name
 * ICollectionViewOwnerInvoker as the type that wraps Java implementations.
 */
using Android.Runtime;

namespace DevExpress.Xamarin.Android.Utils.PopupManagers {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='CollectionViewOwner']"
	[Register ("com/devexpress/editors/utils/popupmanagers/CollectionViewOwner", "", "DevExpress.Xamarin.Android.Utils.PopupManagers.ICollectionViewOwnerInvoker")]
	public interface ICollectionViewOwner : global::Android.Runtime.IJavaObject {
		/// <summary>
		/// Backed by Java getCollectionView with signature ()Landroid/view/View;, so any View
		/// subclass can come back and callers should not assume a specific one.
		/// </summary>
		global::Android.Views.View CollectionView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='CollectionViewOwner']/method[@name='getCollectionView' and count(parameter)=0]"
			[Register ("getCollectionView", "()Landroid/view/View;", "GetGetCollectionViewHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.ICollectionViewOwnerInvoker, DevExpress.Xamarin.Android.Editors")] get;
		}

		/// <summary>
		/// Maps to Java hasValue ()Z. It reports on the selected value, while IsDataSourceEmpty
		/// reports on the items, so the two are checked independently.
		/// </summary>
		bool HasValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='CollectionViewOwner']/method[@name='hasValue' and count(parameter)=0]"
			[Register ("hasValue", "()Z", "GetHasValueHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.ICollectionViewOwnerInvoker, DevExpress.Xamarin.Android.Editors")] get;
		}

		/// <summary>
		/// Maps to Java isDataSourceEmpty ()Z and is read-only here, with no setter in the binding.
		/// </summary>
		bool IsDataSourceEmpty {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='CollectionViewOwner']/method[@name='isDataSourceEmpty' and count(parameter)=0]"
			[Register ("isDataSourceEmpty", "()Z", "GetIsDataSourceEmptyHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.ICollectionViewOwnerInvoker, DevExpress.Xamarin.Android.Editors")] get;
		}

		/// <summary>
		/// The Formatted suffix marks a Java CharSequence result: the getter returns ICharSequence
		/// rather than string, and it can carry styled spans. Call ToString when plain text is
		/// needed.
		/// </summary>
		Java.Lang.ICharSequence SelectedItemTextFormatted {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='CollectionViewOwner']/method[@name='getSelectedItemText' and count(parameter)=0]"
			[Register ("getSelectedItemText", "()Ljava/lang/CharSequence;", "GetGetSelectedItemTextHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.ICollectionViewOwnerInvoker, DevExpress.Xamarin.Android.Editors")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='CollectionViewOwner']/method[@name='clearValue' and count(parameter)=0]"
		[Register ("clearValue", "()V", "GetClearValueHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.ICollectionViewOwnerInvoker, DevExpress.Xamarin.Android.Editors")]
		void ClearValue ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='CollectionViewOwner']/method[@name='ensureSelectionVisible' and count(parameter)=0]"
		[Register ("ensureSelectionVisible", "()V", "GetEnsureSelectionVisibleHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.ICollectionViewOwnerInvoker, DevExpress.Xamarin.Android.Editors")]
		void EnsureSelectionVisible ();

	}
}
