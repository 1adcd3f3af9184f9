/*
 * Integer codes selecting an automatic, 12-hour or 24-hour time format, each bound to a
 * TIME_FORMAT_MODE constant of the Java TimeEdit class.
 */
namespace DevExpress.Xamarin.Android.Editors {
	public enum TimeFormatMode : int {

		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/TimeEdit.TIME_FORMAT_MODE_AUTO")]
		Auto = 0,
		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/TimeEdit.TIME_FORMAT_MODE_H12")]
		H12 = 1,
		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/TimeEdit.TIME_FORMAT_MODE_H24")]
		H24 = 2,
	}

}
