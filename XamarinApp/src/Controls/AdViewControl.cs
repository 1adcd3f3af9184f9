/*
 * Empty View subclass with no properties, so it carries no ad settings and draws nothing itself.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace XamarinApp.Controls
{
	public class AdViewControl : View
	{
		public AdViewControl()
		{
		}
	}
}
