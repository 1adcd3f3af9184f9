/*
 * Binding for a Java object that reports whether its popup is showing and offers calls named for
 * showing and updating that popup. Each member is routed through Register to the Java method of
 * the matching lowercase name and JNI signature. IPopupPresenterInvoker is named as the wrapper
 * for Java-side implementations.
 */
using Android.Runtime;

namespace DevExpress.Xamarin.Android.Utils.PopupManagers {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='PopupPresenter']"
	[Register ("com/devexpress/editors/utils/popupmanagers/PopupPresenter", "", "DevExpress.Xamarin.Android.Utils.PopupManagers.IPopupPresenterInvoker")]
	public interface IPopupPresenter : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Getter only: the binding exposes no setter, so this state cannot be assigned from C#,
		/// only read through Java isPopupShowing ()Z.
		/// </summary>
		bool IsPopupShowing {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='PopupPresenter']/method[@name='isPopupShowing' and count(parameter)=0]"
			[Register ("isPopupShowing", "()Z", "GetIsPopupShowingHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.IPopupPresenterInvoker, DevExpress.Xamarin.Android.Editors")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='PopupPresenter']/method[@name='showPopup' and count(parameter)=0]"
		[Register ("showPopup", "()V", "GetShowPopupHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.IPopupPresenterInvoker, DevExpress.Xamarin.Android.Editors")]
		void ShowPopup ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.utils.popupmanagers']/interface[@name='PopupPresenter']/method[@name='updatePopup' and count(parameter)=0]"
		[Register ("updatePopup", "()V", "GetUpdatePopupHandler:DevExpress.Xamarin.Android.Utils.PopupManagers.IPopupPresenterInvoker, DevExpress.Xamarin.Android.Editors")]
		void UpdatePopup ();

	}
}
