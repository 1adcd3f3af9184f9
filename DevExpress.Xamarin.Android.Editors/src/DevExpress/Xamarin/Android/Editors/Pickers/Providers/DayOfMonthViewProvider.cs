using Android.Runtime;

namespace DevExpress.Xamarin.Android.Editors.Pickers.Providers {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='DayOfMonthViewProvider']"
	[Register ("com/devexpress/editors/pickers/providers/DayOfMonthViewProvider", "", "DevExpress.Xamarin.Android.Editors.Pickers.Providers.IDayOfMonthViewProviderInvoker")]
	public interface IDayOfMonthViewProvider : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='DayOfMonthViewProvider']/method[@name='check' and count(parameter)=4 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("check", "(Landroid/view/View;III)Z", "GetCheck_Landroid_view_View_IIIHandler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IDayOfMonthViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		bool Check (global::Android.Views.View view, int year, int month, int cellIndex);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='DayOfMonthViewProvider']/method[@name='recycle' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("recycle", "(Landroid/view/View;)V", "GetRecycle_Landroid_view_View_Handler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IDayOfMonthViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		void Recycle (global::Android.Views.View view);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='DayOfMonthViewProvider']/method[@name='request' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("request", "(III)Landroid/view/View;", "GetRequest_IIIHandler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IDayOfMonthViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		global::Android.Views.View Request (int year, int month, int cellIndex);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.editors.pickers.providers']/interface[@name='DayOfMonthViewProvider']/method[@name='update' and count(parameter)=4 and parameter[1][@type='android.view.View'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("update", "(Landroid/view/View;III)V", "GetUpdate_Landroid_view_View_IIIHandler:DevExpress.Xamarin.Android.Editors.Pickers.Providers.IDayOfMonthViewProviderInvoker, DevExpress.Xamarin.Android.Editors")]
		void Update (global::Android.Views.View view, int year, int month, int cellIndex);
	}
}
