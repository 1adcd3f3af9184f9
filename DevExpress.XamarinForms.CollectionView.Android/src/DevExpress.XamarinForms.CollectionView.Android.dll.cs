/*
 * Nests a partial Style class, with only a private constructor, inside partial Resource.
 */
namespace DevExpress.XamarinForms.ListView.Android
{
	public partial class Resource {
		
		public partial class Style {
			
			/// <summary>
			/// Private, so code outside Style cannot call this constructor.
			/// </summary>
			private  Style () 
			{
			}
		}
	}
}
