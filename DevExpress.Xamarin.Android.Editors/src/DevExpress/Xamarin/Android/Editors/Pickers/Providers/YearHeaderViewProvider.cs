using Android.Runtime;

namespace DevExpress.Xamarin.Android.Editors.Pickers.Providers {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='YearHeaderViewProvider']"
	[Register ("com/devexpress/editors/pickers/providers/YearHeaderViewProvider", "", "DevExpress.Xamarin.Android.Editors.Pickers.Providers.IYearHeaderViewProviderInvoker")]
	public interface IYearHeaderViewProvider : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='YearHeaderViewProvider']/method[@name='check' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='int']]"
		[Register ("check", "(Landroid/view/View;I)Z", "GetCheck_Landroid_view_View_IHandler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IYearHeaderViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		bool Check (global::Android.Views.View view, int year);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='YearHeaderViewProvider']/method[@name='recycle' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("recycle", "(Landroid/view/View;)V", "GetRecycle_Landroid_view_View_Handler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IYearHeaderViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		void Recycle (global::Android.Views.View view);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='YearHeaderViewProvider']/method[@name='request' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("request", "(I)Landroid/view/View;", "GetRequest_IHandler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IYearHeaderViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		global::Android.Views.View Request (int year);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='YearHeaderViewProvider']/method[@name='update' and count(parameter)=2 and parameter[1][@type='android.view.View'] and parameter[2][@type='int']]"
		[Register ("update", "(Landroid/view/View;I)V", "GetUpdate_Landroid_view_View_IHandler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IYearHeaderViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		void Update (global::Android.Views.View view, int year);

	}
}
