#pragma warning disable 1591

namespace DevExpress.XamarinForms.Core.Android {
	
	
	/// <summary>
	///  Wrapper for all resources
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.0.0.73")]
	public partial class Resource {
		
		public partial class Styleable {
			
			private Styleable() {
			}
		}
		
		public class Xml {
			// aapt resource value: 0x7f100000
			public static int image_share_filepaths;
			
			// aapt resource value: 0x7f100001
			public static int standalone_badge;
			
			// aapt resource value: 0x7f100002
			public static int standalone_badge_gravity_bottom_end;
			
			// aapt resource value: 0x7f100003
			public static int standalone_badge_gravity_bottom_start;
			
			// aapt resource value: 0x7f100004
			public static int standalone_badge_gravity_top_start;
			
			// aapt resource value: 0x7f100005
			public static int standalone_badge_offset;
			
			static Xml() {
				image_share_filepaths = 2131755008;
				standalone_badge = 2131755009;
				standalone_badge_gravity_bottom_end = 2131755010;
				standalone_badge_gravity_bottom_start = 2131755011;
				standalone_badge_gravity_top_start = 2131755012;
				standalone_badge_offset = 2131755013;
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
