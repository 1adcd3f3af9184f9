/*
 * Two integer enums mirror SimpleButton constants on the Java side: one for aligning the button's
 * content and one for placing its icon. Each member names its Java field through
 * IntDefinitionAttribute.
 */
namespace DevExpress.Xamarin.Android.Editors {
	public enum SimpleButtonContentAlignment : int {

		/// <summary>
		/// The numbering does not follow declaration order: Center is 1, Start is 2 and End is 3.
		/// The numeric value is what carries the meaning across JNI.
		/// </summary>
		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/SimpleButton.CONTENT_ALIGNMENT_START")]
		Start = 2,
		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/SimpleButton.CONTENT_ALIGNMENT_CENTER")]
		Center = 1,
		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/SimpleButton.CONTENT_ALIGNMENT_END")]
		End = 3,
	}

	/// <summary>
	/// Icon positions run from 0 to 3, in the order start, top, end, bottom.
	/// </summary>
	public enum SimpleButtonIconPosition : int {

		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/SimpleButton.ICON_POSITION_START")]
		Start = 0,
		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/SimpleButton.ICON_POSITION_TOP")]
		Top = 1,
		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/SimpleButton.ICON_POSITION_END")]
		End = 2,
		[global::Android.Runtime.IntDefinitionAttribute (null, JniField = "com/devexpress/editors/SimpleButton.ICON_POSITION_BOTTOM")]
		Bottom = 3,
	}

}
