using Android.Runtime;

namespace DevExpress.Xamarin.Android.Editors.Pickers.Providers {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='YearViewProvider']"
	[Register ("com/devexpress/editors/pickers/providers/YearViewProvider", "", "DevExpress.Xamarin.Android.Editors.Pickers.Providers.IYearViewProviderInvoker")]
	public interface IYearViewProvider : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='YearViewProvider']/method[@name='check' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("check", "(Landroid/view/View;II)Z", "GetCheck_Landroid_view_View_IIHandler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IYearViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		bool Check (global::Android.Views.View view, int decade, int cellIndex);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='YearViewProvider']/method[@name='recycle' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("recycle", "(Landroid/view/View;)V", "GetRecycle_Landroid_view_View_Handler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IYearViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		void Recycle (global::Android.Views.View view);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='YearViewProvider']/method[@name='request' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("request", "(II)Landroid/view/View;", "GetRequest_IIHandler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IYearViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		global::Android.Views.View Request (int decade, int cellIndex);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='YearViewProvider']/method[@name='update' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("update", "(Landroid/view/View;II)V", "GetUpdate_Landroid_view_View_IIHandler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IYearViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		void Update (global::Android.Views.View view, int decade, int cellIndex);

	}
}
