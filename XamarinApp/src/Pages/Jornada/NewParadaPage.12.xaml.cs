/*
 * Builds, in code, the item template for the stop list: each row is a framed white card with an
 * orange square marker beside an expander whose header shows the client name and the adult, child
 * and infant counts, each count after its icon. The factory lambda builds a fresh view tree for
 * each cell requested, and its bindings read that cell's binding context.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace XamarinApp.Pages.Jornada
{
	public partial class NewParadaPage : ContentPage
	{
		#region PLANTILLAS

		private static DataTemplate CreateParadaTemplate()
		{
			return new DataTemplate(() =>
			{
				var marcador = new BoxView
				{
					BackgroundColor = Color.FromHex("#FF9A31"),
					HeightRequest = 15d,
					WidthRequest = 15d
				};

				var nombreCliente = new Label
				{
					FontSize = 25d,
					TextColor = Color.Gray
				};
				// Binding paths are plain strings, so a renamed property on the item type leaves
				// the label empty instead of failing to compile.
				nombreCliente.SetBinding(Label.TextProperty, "NombreCliente");

				// The 20-unit left margin separates the pax icons from the client name; the child
				// and infant icons have none and sit right after the previous count.
				var adultosImg = new Image
				{
					Source = "adultos.png",
					HeightRequest = 20d,
					Margin = new Thickness(20d, 0d, 0d, 0d)
				};

				var adultos = new Label
				{
					FontSize = 20d,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Gray
				};
				adultos.SetBinding(Label.TextProperty, "PaxAdultos");

				var ninosImg = new Image
				{
					Source = "ninos.png",
					HeightRequest = 20d
				};

				var ninos = new Label
				{
					FontSize = 20d,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Gray
				};
				ninos.SetBinding(Label.TextProperty, "PaxNinos");

				var bebesImg = new Image
				{
					Source = "bebe.png",
					HeightRequest = 20d
				};

				var bebes = new Label
				{
					FontSize = 20d,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					TextColor = Color.Gray
				};
				bebes.SetBinding(Label.TextProperty, "PaxBebes");

				var cabecera = new StackLayout
				{
					Orientation = StackOrientation.Horizontal
				};
				cabecera.Children.Add(nombreCliente);
				cabecera.Children.Add(adultosImg);
				cabecera.Children.Add(adultos);
				cabecera.Children.Add(ninosImg);
				cabecera.Children.Add(ninos);
				cabecera.Children.Add(bebesImg);
				cabecera.Children.Add(bebes);

				// FillAndExpand lets the expander take the card width left over after the 15-unit
				// marker.
				var expander = new Expander
				{
					Margin = new Thickness(10d, 0d, 10d, 0d),
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.White,
					Header = cabecera
				};

				var contenido = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					BackgroundColor = Color.White,
					Padding = new Thickness(0d)
				};
				contenido.Children.Add(marcador);
				contenido.Children.Add(expander);

				var marco = new Frame
				{
					Margin = new Thickness(0d, 10d, 0d, 0d),
					Padding = new Thickness(0d),
					Content = contenido
				};

				// Wrapping the frame in a ViewCell is needed because a list's item template must
				// produce a Cell, not a bare View.
				return new ViewCell { View = marco };
			});
		}

		#endregion
	}
}
