/*
 * Declares a platform-support attribute that has no effect at run time, and a registry that lets
 * the Java interop type manager turn Java class names from eight packages into managed types.
 * RegisterPackages hands the type manager a list of package prefixes together with one converter
 * delegate per package. When a Java name in one of those packages has to be resolved, its
 * converter builds that package's mapping table on first use and passes it to Lookup. Lookup finds
 * the managed name and loads the type. The private converters are reachable only through the
 * delegates that RegisterPackages creates, so registration must happen before any of these tables
 * is used.
 */
namespace System.Runtime.Versioning {
	/// <summary>
	/// Because of the Conditional attribute, the compiler drops every use of this attribute unless
	/// a NEVER symbol is defined, so the attribute does not reach the compiled metadata in a normal
	/// build.
	/// </summary>
	[global::System.Diagnostics.ConditionalAttribute ("NEVER")]
	[global::System.AttributeUsageAttribute ((global::System.AttributeTargets) 751, AllowMultiple=true, Inherited=false)]
	sealed class SupportedOSPlatformAttribute : global::System.Attribute {
		/// <summary>
		/// The platform name is accepted and then discarded; no state is kept, so repeated uses,
		/// allowed by AllowMultiple, carry no data.
		/// </summary>
		public SupportedOSPlatformAttribute (string? platformName)
		{
		}
	}
}

namespace Java.Interop
{
	/// <summary>
	/// Holds one lazily filled static table per Java package and one converter per table; there is
	/// no instance state.
	/// </summary>
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			// The prefix array and the converter array are paired by position: the third prefix,
			// the dropdown package, goes with the third converter. Adding or removing a package
			// means changing both arrays at the same index.
			TypeManager.RegisterPackages (new[] {
				"com/devexpress/editors",
				"com/devexpress/editors/dataForm/protocols",
				"com/devexpress/editors/dropdown",
				"com/devexpress/editors/dropdown/utils",
				"com/devexpress/editors/model/mask",
				"com/devexpress/editors/pickers",
				"com/devexpress/editors/utils/drawablemanager",
				"com/devexpress/editors/utils/popupmanagers",
			}, new System.Converter<string, System.Type>[] {
				new System.Converter<string, System.Type>(lookup_com_devexpress_editors_package),
				new System.Converter<string, System.Type>(lookup_com_devexpress_editors_dataForm_protocols_package),
				new System.Converter<string, System.Type>(lookup_com_devexpress_editors_dropdown_package),
				new System.Converter<string, System.Type>(lookup_com_devexpress_editors_dropdown_utils_package),
				new System.Converter<string, System.Type>(lookup_com_devexpress_editors_model_mask_package),
				new System.Converter<string, System.Type>(lookup_com_devexpress_editors_pickers_package),
				new System.Converter<string, System.Type>(lookup_com_devexpress_editors_utils_drawablemanager_package),
				new System.Converter<string, System.Type>(lookup_com_devexpress_editors_utils_popupmanagers_package),
			});
		}

		/// <summary>
		/// Shared by all eight converters, so a change here affects every package. The mappings
		/// argument is one package's table of "javaName:managedName" entries, and javaType is the
		/// slash-separated Java name being resolved.
		/// </summary>
		static global::System.Type? Lookup (string[] mappings, string javaType) {
			// The type manager picks the managed name out of the table. A null result means the
			// table has no entry for this Java name.
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java name with no entry yields null instead of an exception, so an unknown class
			// in a registered package simply resolves to no type.
			if (type == null)
				return null;
			// Type.GetType returns null, not an exception, when the name cannot be resolved, so a
			// stale managed name in a table also surfaces to the caller as null.
			return global::System.Type.GetType(type);
		}

		/// <summary>
		/// Converter for the root editors package; klass is the full Java name, for example one
		/// ending in "/CheckEdit".
		/// </summary>
		static global::System.Type? lookup_com_devexpress_editors_package (string klass)
		{
			// The table is built only on the first call; later calls reuse the same array through
			// the static field.
			if (package_com_devexpress_editors_mappings == null) {
				// Entries appear in ordinal order of their Java names: "DXCharacterCasing" comes
				// before "DataFormView" because the capital X sorts before the lowercase a. Java
				// inner classes use "$", and most map to nested managed types written with "/",
				// for example "CheckEdit$Companion" maps to "CheckEdit/Companion".
				// "DisplayTextFormatter$Companion" is an exception and maps to the top-level type
				// "DisplayTextFormatterCompanion".
				package_com_devexpress_editors_mappings = new string [] {
					"com/devexpress/editors/AutoCompleteEdit:DevExpress.Xamarin.Android.Editors.AutoCompleteEdit",
						"com/devexpress/editors/AutoCompleteEdit$Companion:DevExpress.Xamarin.Android.Editors.AutoCompleteEdit/Companion",
						"com/devexpress/editors/BuildConfig:DevExpress.Xamarin.Android.Editors.BuildConfig",
						"com/devexpress/editors/CheckEdit:DevExpress.Xamarin.Android.Editors.CheckEdit",
						"com/devexpress/editors/CheckEdit$Companion:DevExpress.Xamarin.Android.Editors.CheckEdit/Companion",
						"com/devexpress/editors/Chip:DevExpress.Xamarin.Android.Editors.Chip",
						"com/devexpress/editors/Chip$ChipGestureListener:DevExpress.Xamarin.Android.Editors.Chip/ChipGestureListener",
						"com/devexpress/editors/Chip$Companion:DevExpress.Xamarin.Android.Editors.Chip/Companion",
						"com/devexpress/editors/ChipGroup:DevExpress.Xamarin.Android.Editors.ChipGroup",
						"com/devexpress/editors/ChipGroup$Companion:DevExpress.Xamarin.Android.Editors.ChipGroup/Companion",
						"com/devexpress/editors/ChipLayout:DevExpress.Xamarin.Android.Editors.ChipLayout",
						"com/devexpress/editors/ChipLayout$Companion:DevExpress.Xamarin.Android.Editors.ChipLayout/Companion",
						"com/devexpress/editors/ComboBoxEdit:DevExpress.Xamarin.Android.Editors.ComboBoxEdit",
						"com/devexpress/editors/ComboBoxEdit$ComboBoxDropdownListener:DevExpress.Xamarin.Android.Editors.ComboBoxEdit/ComboBoxDropdownListener",
						"com/devexpress/editors/ComboBoxEdit$ComboBoxPopupPresenter:DevExpress.Xamarin.Android.Editors.ComboBoxEdit/ComboBoxPopupPresenter",
						"com/devexpress/editors/ComboBoxEdit$Companion:DevExpress.Xamarin.Android.Editors.ComboBoxEdit/Companion",
						"com/devexpress/editors/Constants:DevExpress.Xamarin.Android.Editors.Constants",
						"com/devexpress/editors/CustomChipDrawable:DevExpress.Xamarin.Android.Editors.CustomChipDrawable",
						"com/devexpress/editors/CustomChipDrawable$Companion:DevExpress.Xamarin.Android.Editors.CustomChipDrawable/Companion",
						"com/devexpress/editors/DXCharacterCasing:DevExpress.Xamarin.Android.Editors.DXCharacterCasing",
						"com/devexpress/editors/DXVerticalAlignment:DevExpress.Xamarin.Android.Editors.DXVerticalAlignment",
						"com/devexpress/editors/DataFormView:DevExpress.Xamarin.Android.Editors.DataFormView",
						"com/devexpress/editors/DataFormView$Companion:DevExpress.Xamarin.Android.Editors.DataFormView/Companion",
						"com/devexpress/editors/DateEdit:DevExpress.Xamarin.Android.Editors.DateEdit",
						"com/devexpress/editors/DateEdit$Companion:DevExpress.Xamarin.Android.Editors.DateEdit/Companion",
						"com/devexpress/editors/DisplayEdit:DevExpress.Xamarin.Android.Editors.DisplayEdit",
						"com/devexpress/editors/DisplayTextFormatter$Companion:DevExpress.Xamarin.Android.Editors.DisplayTextFormatterCompanion",
						"com/devexpress/editors/DisplayTextProvider:DevExpress.Xamarin.Android.Editors.DisplayTextProvider",
						"com/devexpress/editors/EditBase:DevExpress.Xamarin.Android.Editors.EditBase",
						"com/devexpress/editors/EditBase$Companion:DevExpress.Xamarin.Android.Editors.EditBase/Companion",
						"com/devexpress/editors/EditBase$GlobalFocusChangedListener:DevExpress.Xamarin.Android.Editors.EditBase/GlobalFocusChangedListener",
						"com/devexpress/editors/HitTestType:DevExpress.Xamarin.Android.Editors.HitTestType",
						"com/devexpress/editors/ItemsEditBase:DevExpress.Xamarin.Android.Editors.ItemsEditBase",
						"com/devexpress/editors/MultilineEdit:DevExpress.Xamarin.Android.Editors.MultilineEdit",
						"com/devexpress/editors/NumericEdit:DevExpress.Xamarin.Android.Editors.NumericEdit",
						"com/devexpress/editors/NumericEdit$Companion:DevExpress.Xamarin.Android.Editors.NumericEdit/Companion",
						"com/devexpress/editors/OnClickHandledListener:DevExpress.Xamarin.Android.Editors.OnClickHandledListener",
						"com/devexpress/editors/PasswordEdit:DevExpress.Xamarin.Android.Editors.PasswordEdit",
						"com/devexpress/editors/PasswordEdit$Companion:DevExpress.Xamarin.Android.Editors.PasswordEdit/Companion",
						"com/devexpress/editors/SimpleButton:DevExpress.Xamarin.Android.Editors.SimpleButton",
						"com/devexpress/editors/SimpleButton$Companion:DevExpress.Xamarin.Android.Editors.SimpleButton/Companion",
						"com/devexpress/editors/SimpleComboBoxAdapter:DevExpress.Xamarin.Android.Editors.SimpleComboBoxAdapter",
						"com/devexpress/editors/TextEdit:DevExpress.Xamarin.Android.Editors.TextEdit",
						"com/devexpress/editors/TextEdit$Companion:DevExpress.Xamarin.Android.Editors.TextEdit/Companion",
						"com/devexpress/editors/TextEditBase:DevExpress.Xamarin.Android.Editors.TextEditBase",
						"com/devexpress/editors/TextEditBase$Companion:DevExpress.Xamarin.Android.Editors.TextEditBase/Companion",
						"com/devexpress/editors/TimeEdit:DevExpress.Xamarin.Android.Editors.TimeEdit",
						"com/devexpress/editors/TimeEdit$Companion:DevExpress.Xamarin.Android.Editors.TimeEdit/Companion",
				};
			}
			return Lookup (package_com_devexpress_editors_mappings, klass);
		}

		/// <summary>
		/// Null until lookup_com_devexpress_editors_package first runs; after that it holds the
		/// root package table.
		/// </summary>
		static string [] package_com_devexpress_editors_mappings;

		/// <summary>
		/// Converter for the data form protocols package, whose table has a single entry.
		/// </summary>
		static global::System.Type? lookup_com_devexpress_editors_dataForm_protocols_package (string klass)
		{
			if (package_com_devexpress_editors_dataForm_protocols_mappings == null) {
				// A "$DefaultImpls" Java class maps to a top-level managed type whose name ends in
				// "DefaultImpls", not to a nested type. Its namespace follows the Java package
				// path rather than the namespace used by the other packages.
				package_com_devexpress_editors_dataForm_protocols_mappings = new string [] {
					"com/devexpress/editors/dataForm/protocols/DataFormPickerItem$DefaultImpls:Com.Devexpress.Editors.DataForm.Protocols.DataFormPickerItemDefaultImpls",
				};
			}
			return Lookup (package_com_devexpress_editors_dataForm_protocols_mappings, klass);
		}

		/// <summary>
		/// Null until the data form protocols converter first runs.
		/// </summary>
		static string [] package_com_devexpress_editors_dataForm_protocols_mappings;

		/// <summary>
		/// Converter for the dropdown package.
		/// </summary>
		static global::System.Type? lookup_com_devexpress_editors_dropdown_package (string klass)
		{
			if (package_com_devexpress_editors_dropdown_mappings == null) {
				// Here the Java package maps to a separate Dropdown namespace rather than to the
				// editors namespace. Each "$" inner class, such as "$Companion" and
				// "$WhenMappings", becomes a "/" nested type of DXDropdownContainer.
				package_com_devexpress_editors_dropdown_mappings = new string [] {
					"com/devexpress/editors/dropdown/DXDropdownContainer:DevExpress.Xamarin.Android.Dropdown.DXDropdownContainer",
						"com/devexpress/editors/dropdown/DXDropdownContainer$Companion:DevExpress.Xamarin.Android.Dropdown.DXDropdownContainer/Companion",
						"com/devexpress/editors/dropdown/DXDropdownContainer$WhenMappings:DevExpress.Xamarin.Android.Dropdown.DXDropdownContainer/WhenMappings",
						"com/devexpress/editors/dropdown/DXDropdownHorizontalAlignment:DevExpress.Xamarin.Android.Dropdown.DXDropdownHorizontalAlignment",
						"com/devexpress/editors/dropdown/DXDropdownVerticalAlignment:DevExpress.Xamarin.Android.Dropdown.DXDropdownVerticalAlignment",
						"com/devexpress/editors/dropdown/DXPlacement:DevExpress.Xamarin.Android.Dropdown.DXPlacement",
						"com/devexpress/editors/dropdown/DXPopupWindow:DevExpress.Xamarin.Android.Dropdown.DXPopupWindow",
				};
			}
			return Lookup (package_com_devexpress_editors_dropdown_mappings, klass);
		}

		/// <summary>
		/// Null until the dropdown converter first runs.
		/// </summary>
		static string [] package_com_devexpress_editors_dropdown_mappings;

		/// <summary>
		/// Converter for the dropdown utils package: Offset, Rectangle and Rectangle's companion.
		/// </summary>
		static global::System.Type? lookup_com_devexpress_editors_dropdown_utils_package (string klass)
		{
			if (package_com_devexpress_editors_dropdown_utils_mappings == null) {
				package_com_devexpress_editors_dropdown_utils_mappings = new string [] {
					"com/devexpress/editors/dropdown/utils/Offset:DevExpress.Xamarin.Android.Dropdown.Utils.Offset",
						"com/devexpress/editors/dropdown/utils/Rectangle:DevExpress.Xamarin.Android.Dropdown.Utils.Rectangle",
						"com/devexpress/editors/dropdown/utils/Rectangle$Companion:DevExpress.Xamarin.Android.Dropdown.Utils.Rectangle/Companion",
				};
			}
			return Lookup (package_com_devexpress_editors_dropdown_utils_mappings, klass);
		}

		/// <summary>
		/// Null until the dropdown utils converter first runs.
		/// </summary>
		static string [] package_com_devexpress_editors_dropdown_utils_mappings;

		/// <summary>
		/// Converter for the mask model package, which maps only the CharValidator "$DefaultImpls"
		/// class.
		/// </summary>
		static global::System.Type? lookup_com_devexpress_editors_model_mask_package (string klass)
		{
			if (package_com_devexpress_editors_model_mask_mappings == null) {
				// Follows the same flattening as the data form entry: "CharValidator$DefaultImpls"
				// becomes the top-level type "CharValidatorDefaultImpls".
				package_com_devexpress_editors_model_mask_mappings = new string [] {
					"com/devexpress/editors/model/mask/CharValidator$DefaultImpls:Com.Devexpress.Editors.Model.Mask.CharValidatorDefaultImpls",
				};
			}
			return Lookup (package_com_devexpress_editors_model_mask_mappings, klass);
		}

		/// <summary>
		/// Null until the mask model converter first runs.
		/// </summary>
		static string [] package_com_devexpress_editors_model_mask_mappings;

		/// <summary>
		/// Converter for the pickers package.
		/// </summary>
		static global::System.Type? lookup_com_devexpress_editors_pickers_package (string klass)
		{
			if (package_com_devexpress_editors_pickers_mappings == null) {
				// Java class names are kept as they are in the managed names, including the "Kt"
				// suffix and the spelling of "InernalLinkedListExtensionKt". Lookup matches these
				// strings exactly, so the spelling must not be changed here alone.
				package_com_devexpress_editors_pickers_mappings = new string [] {
					"com/devexpress/editors/pickers/CalendarCellView:DevExpress.Xamarin.Android.Editors.Pickers.CalendarCellView",
						"com/devexpress/editors/pickers/DateEditPicker:DevExpress.Xamarin.Android.Editors.Pickers.DateEditPicker",
						"com/devexpress/editors/pickers/DateEditPicker$Companion:DevExpress.Xamarin.Android.Editors.Pickers.DateEditPicker/Companion",
						"com/devexpress/editors/pickers/InernalLinkedListExtensionKt:DevExpress.Xamarin.Android.Editors.Pickers.InernalLinkedListExtensionKt",
				};
			}
			return Lookup (package_com_devexpress_editors_pickers_mappings, klass);
		}

		/// <summary>
		/// Null until the pickers converter first runs.
		/// </summary>
		static string [] package_com_devexpress_editors_pickers_mappings;

		/// <summary>
		/// Converter for the drawable manager package, which holds one "$DefaultImpls" entry.
		/// </summary>
		static global::System.Type? lookup_com_devexpress_editors_utils_drawablemanager_package (string klass)
		{
			if (package_com_devexpress_editors_utils_drawablemanager_mappings == null) {
				package_com_devexpress_editors_utils_drawablemanager_mappings = new string [] {
					"com/devexpress/editors/utils/drawablemanager/BackgroundDrawableManager$DefaultImpls:Com.Devexpress.Editors.Utils.Drawablemanager.BackgroundDrawableManagerDefaultImpls",
				};
			}
			return Lookup (package_com_devexpress_editors_utils_drawablemanager_mappings, klass);
		}

		/// <summary>
		/// Null until the drawable manager converter first runs.
		/// </summary>
		static string [] package_com_devexpress_editors_utils_drawablemanager_mappings;

		/// <summary>
		/// Converter for the popup managers package.
		/// </summary>
		static global::System.Type? lookup_com_devexpress_editors_utils_popupmanagers_package (string klass)
		{
			if (package_com_devexpress_editors_utils_popupmanagers_mappings == null) {
				// A doubly nested Java name such as "PopupManagerBase$Delegate$DefaultImpls" maps
				// to a single nested type "PopupManagerBase/DelegateDefaultImpls". The inner
				// "Delegate" level is merged into the name rather than kept as a second level of
				// nesting.
				package_com_devexpress_editors_utils_popupmanagers_mappings = new string [] {
					"com/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager",
						"com/devexpress/editors/utils/popupmanagers/CollectionViewPopupManager$Delegate$DefaultImpls:DevExpress.Xamarin.Android.Utils.PopupManagers.CollectionViewPopupManager/DelegateDefaultImpls",
						"com/devexpress/editors/utils/popupmanagers/PopupManagerBase:DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase",
						"com/devexpress/editors/utils/popupmanagers/PopupManagerBase$Delegate$DefaultImpls:DevExpress.Xamarin.Android.Utils.PopupManagers.PopupManagerBase/DelegateDefaultImpls",
				};
			}
			return Lookup (package_com_devexpress_editors_utils_popupmanagers_mappings, klass);
		}

		/// <summary>
		/// Null until the popup managers converter first runs.
		/// </summary>
		static string [] package_com_devexpress_editors_utils_popupmanagers_mappings;
	}
}
