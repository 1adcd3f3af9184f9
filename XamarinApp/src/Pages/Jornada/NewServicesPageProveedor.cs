/*
 * Builds, in code, the visual tree for one row of a transfer-service list, binding each label,
 * icon, colour and visibility to a property path on the row's data item. LoadDataTemplate
 * assembles a horizontal root that holds a narrow coloured strip and a vertical column of
 * sections: vehicle and code, pickup time and place, client, passengers and extras, notes, garage
 * time, signs, and attachments. Small static helpers create the icons and grey labels and resolve
 * named font sizes. Several sections and extras are shown or hidden through IsVisible bindings, so
 * the layout of each row depends on its bound item. Finally, the main sections are registered by
 * name in a name scope created for that root.
 */
namespace XamarinApp.Pages.Jornada {
	using Xamarin.Forms;
	using Xamarin.Forms.Internals;
	using Xamarin.Forms.Xaml;
	
	
	public partial class NewServicesPageProveedor : global::Xamarin.Forms.ContentPage {

		private sealed partial class ServiceRowTemplate {

			/// <summary>
			/// Each call creates a new tree, and no element is shared between calls, so every row
			/// gets its own controls. None of the bindings sets a source, so they resolve against
			/// the BindingContext the root receives, which its children inherit.
			/// </summary>
			internal object LoadDataTemplate() {
				var root = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(10, 8)
				};
				// Two colour cues are bound separately: the whole row background follows
				// ColorCambios, and the 15-unit strip below follows ColorEstado.
				root.SetBinding(VisualElement.BackgroundColorProperty, "ColorCambios");

				var statusBar = new BoxView {
					WidthRequest = 15,
					Margin = new Thickness(0)
				};
				statusBar.SetBinding(VisualElement.BackgroundColorProperty, "ColorEstado");
				root.Children.Add(statusBar);

				// WidthRequest 500 is only a request combined with Fill, so the parent layout can
				// still give the column a different width.
				var content = new StackLayout {
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.Fill,
					WidthRequest = 500,
					Spacing = 0,
					Margin = new Thickness(0)
				};

				// Vehicle, date, job and service code
				var layoutVehiculo = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Margin = new Thickness(5, 5),
					Spacing = 0
				};
				layoutVehiculo.Children.Add(CreateIcon("bus.png"));
				var vehicleLabel = CreateLabel("InfoVehiculo", NamedSize.Small);
				vehicleLabel.MaxLines = 1;
				layoutVehiculo.Children.Add(vehicleLabel);
				layoutVehiculo.Children.Add(CreateIcon("calendar.png"));
				var dateLabel = CreateLabel("FechaMostrar", NamedSize.Medium);
				dateLabel.MaxLines = 1;
				layoutVehiculo.Children.Add(dateLabel);

				// EndAndExpand lets this group take the row's leftover space and pushes the part
				// number and service code to the right end.
				var codeLayout = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.EndAndExpand
				};
				var partLabel = new Label {
					VerticalOptions = LayoutOptions.Center,
					TextColor = Color.Black,
					FontSize = GetFontSize(NamedSize.Small),
					MaxLines = 1
				};
				partLabel.SetBinding(Label.TextProperty, "Parte");
				codeLayout.Children.Add(partLabel);
				var serviceCodeLabel = new Label {
					FontSize = GetFontSize(NamedSize.Default),
					FontAttributes = FontAttributes.Bold,
					MaxLines = 1
				};
				serviceCodeLabel.SetBinding(Label.TextProperty, "CodServicioMostrar");
				// The service code is the only text here whose colour comes from the item
				// (ColorServicio) instead of a fixed colour.
				serviceCodeLabel.SetBinding(Label.TextColorProperty, "ColorServicio");
				codeLayout.Children.Add(serviceCodeLabel);
				layoutVehiculo.Children.Add(codeLayout);
				content.Children.Add(layoutVehiculo);

				// Pickup time and place
				var layoutHoraLugarPresentacion = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(0, 3, 0, 0),
					HorizontalOptions = LayoutOptions.Fill,
					Spacing = 0
				};
				var timeLayout = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.Start
				};
				// The clock icon and the time label are moved down by top margins of 10 and 7.
				// Their group keeps Start alignment, so they sit slightly below the top of the row
				// instead of being centred.
				var clockIcon = CreateIcon("clock.png");
				clockIcon.Margin = new Thickness(0, 10, 0, 0);
				clockIcon.VerticalOptions = LayoutOptions.Start;
				timeLayout.Children.Add(clockIcon);
				var timeLabel = new Label {
					FontAttributes = FontAttributes.Bold,
					FontSize = GetFontSize(NamedSize.Default),
					Margin = new Thickness(0, 7, 0, 0),
					TextColor = Color.Gray,
					MaxLines = 1
				};
				timeLabel.SetBinding(Label.TextProperty, "HoraMostrar");
				timeLayout.Children.Add(timeLabel);
				layoutHoraLugarPresentacion.Children.Add(timeLayout);

				var placeLayout = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(0, 3, 0, 0),
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				placeLayout.Children.Add(CreateIcon("location.png"));
				var placeLabel = CreateLabel("LugarPresentacionMostrar", NamedSize.Large);
				placeLabel.FontAttributes = FontAttributes.Bold;
				placeLabel.TextTransform = TextTransform.Uppercase;
				placeLabel.MaxLines = 1;
				placeLayout.Children.Add(placeLabel);
				// The zone code is pushed to the right edge and aligned with the bottom of the
				// larger uppercase place text. The right margin of 10 keeps it off the edge.
				var zoneLabel = new Label {
					FontSize = GetFontSize(NamedSize.Default),
					VerticalOptions = LayoutOptions.End,
					HorizontalOptions = LayoutOptions.EndAndExpand,
					Margin = new Thickness(0, 0, 10, 2),
					FontAttributes = FontAttributes.Italic,
					TextColor = Color.Gray,
					VerticalTextAlignment = TextAlignment.End,
					HorizontalTextAlignment = TextAlignment.End,
					MaxLines = 1
				};
				zoneLabel.SetBinding(Label.TextProperty, "CodZonaFisica");
				placeLayout.Children.Add(zoneLabel);
				layoutHoraLugarPresentacion.Children.Add(placeLayout);
				content.Children.Add(layoutHoraLugarPresentacion);

				// Client and tour operator
				var layoutCliente = new StackLayout {
					Orientation = StackOrientation.Horizontal
				};
				var clientLabel = CreateLabel("NomClienteMostrar", NamedSize.Default);
				clientLabel.Margin = new Thickness(0, 0, 10, 0);
				layoutCliente.Children.Add(clientLabel);
				var operatorLabel = CreateLabel("NomTTOOMostrar", NamedSize.Default);
				operatorLabel.Margin = new Thickness(0, 0, 10, 0);
				layoutCliente.Children.Add(operatorLabel);
				content.Children.Add(layoutCliente);

				// Passengers and extras
				var layoutPaxes = new StackLayout {
					Orientation = StackOrientation.Horizontal
				};
				// The adult, child and baby counts have no visibility binding, so they always
				// show, including zeros.
				var layoutPaxPersonas = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(5, 10),
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				layoutPaxPersonas.Children.Add(CreateIcon("adultos.png"));
				layoutPaxPersonas.Children.Add(CreateLabel("Adultos", NamedSize.Large));
				layoutPaxPersonas.Children.Add(CreateIcon("ninos.png"));
				layoutPaxPersonas.Children.Add(CreateLabel("Ninos", NamedSize.Large));
				layoutPaxPersonas.Children.Add(CreateIcon("bebe.png"));
				layoutPaxPersonas.Children.Add(CreateLabel("Bebes", NamedSize.Large));
				layoutPaxes.Children.Add(layoutPaxPersonas);

				var layoutPaxSuplementos = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(5, 10),
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				// Each call adds an icon and a count that share one visibility path, so they
				// appear and disappear together. For example, if BicicletasMostrar is false,
				// neither the bike icon nor the Bicicletas count is shown.
				AddSupplement(layoutPaxSuplementos, "bici.png", "Bicicletas", "BicicletasMostrar");
				AddSupplement(layoutPaxSuplementos, "golf.png", "Golf", "GolfMostrar");
				AddSupplement(layoutPaxSuplementos, "silla_ruedas.png", "SillasRuedas", "SillasRuedasMostrar");
				AddSupplement(layoutPaxSuplementos, "silla_bebe.png", "SillasBebes", "SillasBebesMostrar");
				AddSupplement(layoutPaxSuplementos, "silla_ninos.png", "SillaNinos", "SillaNinosMostrar");
				AddSupplement(layoutPaxSuplementos, "elevador.png", "Elevador", "ElevadorMostrar");
				// This entry has only an icon and no count label; its visibility follows
				// Minusvalido.
				var disabledIcon = CreateIcon("minusvalido.png");
				disabledIcon.SetBinding(VisualElement.IsVisibleProperty, "Minusvalido");
				layoutPaxSuplementos.Children.Add(disabledIcon);
				layoutPaxes.Children.Add(layoutPaxSuplementos);
				content.Children.Add(layoutPaxes);

				// Notes
				var layoutObservaciones = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(5, 10),
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				// Binding IsVisible on the container hides the info icon and the notes text
				// together, so no empty notes row remains.
				layoutObservaciones.SetBinding(VisualElement.IsVisibleProperty, "ObservacionesMostrar");
				layoutObservaciones.Children.Add(CreateIcon("info.png"));
				layoutObservaciones.Children.Add(CreateLabel("Observaciones", NamedSize.Default));
				content.Children.Add(layoutObservaciones);

				// Garage time
				var layoutHoraGaraje = new StackLayout {
					Orientation = StackOrientation.Horizontal
				};
				// The garage section shows HoraInicioEstimadaMostrar and Garaje side by side, but
				// only while VerHoraInicioEstimada is true.
				layoutHoraGaraje.SetBinding(VisualElement.IsVisibleProperty, "VerHoraInicioEstimada");
				layoutHoraGaraje.Children.Add(CreateIcon("garaje.png"));
				layoutHoraGaraje.Children.Add(CreateLabel("HoraInicioEstimadaMostrar", NamedSize.Small));
				layoutHoraGaraje.Children.Add(CreateLabel("Garaje", NamedSize.Small));
				content.Children.Add(layoutHoraGaraje);

				// Signs
				var layoutLetreros = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(5, 10)
				};
				layoutLetreros.SetBinding(VisualElement.IsVisibleProperty, "VerLetreros");
				layoutLetreros.Children.Add(CreateIcon("letreros.png"));
				layoutLetreros.Children.Add(CreateLabel("Letreros", NamedSize.Small));
				content.Children.Add(layoutLetreros);

				// Attachments
				var anexosImage = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.EndAndExpand
				};
				anexosImage.SetBinding(VisualElement.IsVisibleProperty, "Anexos");
				anexosImage.Children.Add(CreateIcon("clip.png"));
				content.Children.Add(anexosImage);

				root.Children.Add(content);

				// A new scope is attached to each root because every call registers the same ten
				// names again. With one scope per row, a name such as layoutVehiculo points to
				// that row's own element and does not collide with other rows.
				INameScope nameScope = new NameScope();
				NameScope.SetNameScope(root, nameScope);
				RegisterName(nameScope, "layoutVehiculo", layoutVehiculo);
				RegisterName(nameScope, "layoutHoraLugarPresentacion", layoutHoraLugarPresentacion);
				RegisterName(nameScope, "layoutCliente", layoutCliente);
				RegisterName(nameScope, "layoutPaxes", layoutPaxes);
				RegisterName(nameScope, "layoutPaxPersonas", layoutPaxPersonas);
				RegisterName(nameScope, "layoutPaxSuplementos", layoutPaxSuplementos);
				RegisterName(nameScope, "layoutObservaciones", layoutObservaciones);
				RegisterName(nameScope, "layoutHoraGaraje", layoutHoraGaraje);
				RegisterName(nameScope, "layoutLetreros", layoutLetreros);
				RegisterName(nameScope, "AnexosImage", anexosImage);

				return root;
			}

			/// <summary>
			/// Binds the same visibility path to both the icon and the count label, rather than to
			/// a wrapper layout, so the pair adds no extra nesting in the supplements row.
			/// </summary>
			private static void AddSupplement(StackLayout layout, string icon, string countPath, string visiblePath) {
				var image = CreateIcon(icon);
				image.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
				layout.Children.Add(image);
				var label = CreateLabel(countPath, NamedSize.Large);
				label.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
				layout.Children.Add(label);
			}

			/// <summary>
			/// Only the width is fixed at 20; the height is left to the layout. The file name
			/// string converts implicitly to an ImageSource.
			/// </summary>
			private static Image CreateIcon(string file) {
				return new Image {
					Source = file,
					WidthRequest = 20
				};
			}

			/// <summary>
			/// Gives every label the same grey colour and one text binding. Callers then change
			/// margin, weight, MaxLines or transform on the returned label where a section needs
			/// it.
			/// </summary>
			private static Label CreateLabel(string textPath, NamedSize size) {
				var label = new Label {
					TextColor = Color.Gray,
					FontSize = GetFontSize(size)
				};
				label.SetBinding(Label.TextProperty, textPath);
				return label;
			}

			/// <summary>
			/// Device.GetNamedSize returns a value specific to the platform, so one NamedSize can
			/// give different point sizes on different platforms.
			/// </summary>
			private static double GetFontSize(NamedSize size) {
				return Device.GetNamedSize(size, typeof(Label));
			}

			/// <summary>
			/// Sets StyleId to the registered name only when the element has none, so an existing
			/// StyleId is kept. For example, layoutCliente with no StyleId ends up with StyleId
			/// "layoutCliente".
			/// </summary>
			private static void RegisterName(INameScope nameScope, string name, Element element) {
				nameScope.RegisterName(name, element);
				if (element.StyleId == null) {
					element.StyleId = name;
				}
			}
		}
	}
}
