#pragma warning disable 1591

namespace xamarinbrabevik.droid {
	
	
	/// <summary>
	/// Auto-generated helper class to expose constants not accessible in managed code.
	/// </summary>
	public partial class Resource {

		public partial class Style {

			static Style() {
				// Runs once before first use of Style, so identifier values are refreshed before
				// any field is read.
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			/// <summary>
			/// Private constructor stops instances; the class only groups identifiers.
			/// </summary>
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
