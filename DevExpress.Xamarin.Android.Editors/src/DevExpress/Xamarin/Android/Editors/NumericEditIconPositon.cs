/*
 * Integer codes for where a numeric editor places its down and up icons; each member is tied
 * through IntDefinitionAttribute to a named static field of the Java NumericEdit class.
 */
namespace DevExpress.Xamarin.Android.Editors {
	public enum NumericEditIconPositon : int {

		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/NumericEdit.ICON_POSITION_DOWN_START_UP_END")]
		DownStartUpEnd = 0,
		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/NumericEdit.ICON_POSITION_DOWN_END_UP_END")]
		DownEndUpEnd = 1,
		/// <summary>
		/// The start/start layout is -1, so the values are not a contiguous range starting at 0;
		/// map members by value, not by position.
		/// </summary>
		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/NumericEdit.ICON_POSITION_DOWN_START_UP_START")]
		DownStartUpStart = -1,
	}

}
