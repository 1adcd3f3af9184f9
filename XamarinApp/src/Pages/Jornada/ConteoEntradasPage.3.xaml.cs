/*
 * Shows one card per proposed entry rate, lets staff adjust counts of adults, children and babies,
 * and on confirmation animates and sends the rate's customer total before closing the modal page.
 * Cards are built in code by a template factory, and each card gets its own name scope so that the
 * plus, minus and confirm handlers can find that card's counter labels by name. The counts live
 * only as label text until confirmation; the handlers parse and rewrite that text. Confirmation
 * reads the rate object back through the button's CommandParameter, drives its NumeroClientes
 * through a timed animation, then posts it to the server.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Pages.Controls;
using XamarinApp.Services;

namespace XamarinApp.Pages.Jornada
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConteoEntradasPage : ContentPage
	{
		/// <summary>
		/// Shared by every card; used only at the end of a confirmation animation to post the
		/// updated rate.
		/// </summary>
		private ServerData serverData = new ServerData();

	    /// <summary>
	    /// Each item of the list becomes the BindingContext of one card, which is what the bound
	    /// paths and the "." command parameters resolve against.
	    /// </summary>
	    public ConteoEntradasPage(List<TarifaEntrada> tarifaEntradasPropuestas)
	    {
	        InitializeComponent();

	        // A factory template rather than a shared view, so every row gets its own controls and
	        // its own name scope.
	        conteoEntradasListView.ItemTemplate = new DataTemplate(CreateTarifaEntradaCell);
	        conteoEntradasListView.ItemsSource = tarifaEntradasPropuestas;
	    }

        private ViewCell CreateTarifaEntradaCell()
        {
            var viewCell = new ViewCell();
            // Without a scope per cell, every card would register the same names, and FindByName
            // from a button could not be tied to the labels of its own card.
            var nameScope = new NameScope();
            NameScope.SetNameScope(viewCell, nameScope);

            var marcador = new BoxView
            {
                BackgroundColor = Color.FromRgb(255, 154, 49),
                HeightRequest = 15,
                WidthRequest = 15
            };

            var nombreClienteLabel = new Label { FontSize = 25, TextColor = Color.Gray };
            nombreClienteLabel.SetBinding(Label.TextProperty, "NombreCliente");

            var puntoRecogida = new ExpandParagraphControl { TextFontSize = 25, TextColor = Color.Gray };
            puntoRecogida.SetBinding(ExpandParagraphControl.TextProperty, "CodigoPuntoRecogida");
            // Starts the pickup point collapsed to a single visible line.
            puntoRecogida.SetValue(ExpandParagraphControl.DefaultVisibleLinesProperty, 1);

            // The three counter rows differ only in icon, registered names, bound path and
            // handlers; the names registered here are the ones the handlers later search for.
            var adultosRow = CreateContadorRow(nameScope, "adultos.png",
                "menosAdultos", OnLessAdults, "nAdultsText", "Ad", "masAdultos", OnMoreAdults,
                new Thickness(0));
            var ninosRow = CreateContadorRow(nameScope, "ninos.png",
                "menosNinos", OnLessKids, "nKidsText", "Ni", "masNinos", OnMoreKids,
                new Thickness(0, 10, 0, 0));
            var bebesRow = CreateContadorRow(nameScope, "bebe.png",
                "menosBebes", OnLessBabies, "nBabiesText", "Bb", "masBebes", OnMoreBabies,
                new Thickness(0, 10, 0, 0));

            var confirmarButton = new Button
            {
                FontSize = 12,
                Text = "CONFIRMAR CLIENTE",
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(10, 0),
                TextColor = Color.White,
                BackgroundColor = Color.Black,
                Margin = new Thickness(0, 10, 0, 0)
            };
            confirmarButton.Clicked += ConfirmarButton_Clicked;
            // Binds to the card's TarifaEntrada itself, which ConfirmarButton_Clicked casts back
            // to know which rate to update.
            confirmarButton.SetBinding(Button.CommandParameterProperty, ".");
            nameScope.RegisterName("ConfirmarButton", confirmarButton);

            var contenido = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.White,
                Padding = new Thickness(0)
            };
            contenido.Children.Add(nombreClienteLabel);
            contenido.Children.Add(puntoRecogida);
            contenido.Children.Add(adultosRow);
            contenido.Children.Add(ninosRow);
            contenido.Children.Add(bebesRow);
            contenido.Children.Add(confirmarButton);

            var tarjeta = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.White,
                Padding = new Thickness(0)
            };
            tarjeta.Children.Add(marcador);
            tarjeta.Children.Add(contenido);

            var frame = new Frame
            {
                Margin = new Thickness(0, 10, 0, 0),
                Padding = new Thickness(0),
                Content = tarjeta
            };

            viewCell.View = frame;
            return viewCell;
        }

        /// <summary>
        /// Builds an icon, minus button, counter label and plus button in a horizontal row and
        /// registers the buttons and label in the card's scope under the given names.
        /// </summary>
        private StackLayout CreateContadorRow(INameScope nameScope, string imagen,
            string menosName, EventHandler onLess, string contadorName, string contadorPath,
            string masName, EventHandler onMore, Thickness margin)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = margin };

            var icono = new Image
            {
                Source = imagen,
                HeightRequest = 20,
                Margin = new Thickness(30, 0, 0, 0)
            };

            var menos = new ImageButton
            {
                Source = "menos.png",
                WidthRequest = 20,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(44, 0)
            };
            menos.Clicked += onLess;
            menos.SetBinding(ImageButton.CommandParameterProperty, ".");

            var contador = new Label { FontSize = 20, TextColor = Color.Gray };
            // The starting count comes from the rate's bound property; after that the plus and
            // minus handlers write the label text directly.
            contador.SetBinding(Label.TextProperty, contadorPath);

            var mas = new ImageButton
            {
                Source = "mas.png",
                WidthRequest = 20,
                HeightRequest = 15,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(44, 0)
            };
            mas.Clicked += onMore;
            mas.SetBinding(ImageButton.CommandParameterProperty, ".");

            // Registering in the cell's scope, not the row, lets FindByName from the confirm
            // button, which sits outside this row, still reach the label.
            nameScope.RegisterName(menosName, menos);
            nameScope.RegisterName(contadorName, contador);
            nameScope.RegisterName(masName, mas);

            row.Children.Add(icono);
            row.Children.Add(menos);
            row.Children.Add(contador);
            row.Children.Add(mas);
            return row;
        }

		/// <summary>
		/// FindByName from the button's parent resolves through the enclosing cell's name scope, so
		/// it returns the label of the same card.
		/// </summary>
		void OnLessAdults(object sender, System.EventArgs e)
		{
			var button = (ImageButton)sender;
            // Obtiene la etiqueta nAdults
            Label nAdults = (Label)button.Parent.FindByName("nAdultsText");

			// TryParse leaves the text untouched when it is not a number instead of throwing.
			bool convertedToIntegerValue = Int32.TryParse(nAdults.Text, out int intValueNadults);

			// Keeps the count at zero or above: "0" stays "0", "3" becomes "2".
			if (convertedToIntegerValue && intValueNadults > 0)
			{
                nAdults.Text = (intValueNadults - 1).ToString();
            }                
		}

        void OnMoreAdults(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;

            // Obtiene la etiqueta nAdults
            Label nAdults = (Label)button.Parent.FindByName("nAdultsText");

			// No upper limit is checked; "3" becomes "4".
			bool convertedToIntegerValue = Int32.TryParse(nAdults.Text, out int intValueNadults);

			if (convertedToIntegerValue)
			{
                nAdults.Text = (intValueNadults + 1).ToString();
            }                
        }

        /// <summary>
        /// Same floor-at-zero decrement as OnLessAdults, applied to the children counter.
        /// </summary>
        void OnLessKids(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;

            // Obtiene la etiqueta nKids
            Label nKids = (Label)button.Parent.FindByName("nKidsText");

			bool convertedToIntegerValue = Int32.TryParse(nKids.Text, out int intValueNadults);

			if (convertedToIntegerValue && intValueNadults > 0)
			{
                nKids.Text = (intValueNadults - 1).ToString();
            }                
        }

        /// <summary>
        /// Same increment as OnMoreAdults, applied to the children counter.
        /// </summary>
        void OnMoreKids(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;

            // Obtiene la etiqueta nKids
            Label nKids = (Label)button.Parent.FindByName("nKidsText");

			bool convertedToIntegerValue = Int32.TryParse(nKids.Text, out int intValueNadults);

			if (convertedToIntegerValue)
			{
                nKids.Text = (intValueNadults + 1).ToString();
            }              
        }

        /// <summary>
        /// Same floor-at-zero decrement as OnLessAdults, applied to the babies counter.
        /// </summary>
        void OnLessBabies(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;

            // Obtiene la etiqueta nBabies
            Label nBabies = (Label)button.Parent.FindByName("nBabiesText");

			bool convertedToIntegerValue = Int32.TryParse(nBabies.Text, out int intValueNadults);

			if (convertedToIntegerValue && intValueNadults > 0)
			{
                nBabies.Text = (intValueNadults - 1).ToString();
            }               
        }

        /// <summary>
        /// Same increment as OnMoreAdults, applied to the babies counter.
        /// </summary>
        void OnMoreBabies(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;

            // Obtiene la etiqueta nBabies
            Label nBabies = (Label)button.Parent.FindByName("nBabiesText");

			bool convertedToIntegerValue = Int32.TryParse(nBabies.Text, out int intValueNadults);

			if (convertedToIntegerValue)
			{
                nBabies.Text = (intValueNadults + 1).ToString();
            }               
        }

        /// <summary>
        /// Reads the three label counts of the clicked card and, if any is positive, animates the
        /// rate's NumeroClientes and then posts it and closes the page.
        /// </summary>
        void ConfirmarButton_Clicked(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var tarifa = (TarifaEntrada)button.CommandParameter;

            // Obtiene las etiquetas de los contadores
            Label nAdults = (Label)button.Parent.FindByName("nAdultsText");
            Label nKids = (Label)button.Parent.FindByName("nKidsText");
            Label nBabies = (Label)button.Parent.FindByName("nBabiesText");

            // The || short-circuits, so later labels are parsed only while the earlier ones are
            // zero; with all three at zero nothing is sent.
            if(int.Parse(nAdults.Text) > 0 || int.Parse(nKids.Text) > 0 || int.Parse(nBabies.Text) > 0)
			{
                var animation = new Animation();

                // Leaves NumeroClientes untouched; its completion callback is where the post to
                // the server and the page close happen.
                var PasoAtrasAfter = new Animation(d => { }, 1, 0, Easing.Linear, async () =>
                {
                    serverData.PostUpdateJornadaTarifaEntradaNumeroClientes(tarifa);
                    await Navigation.PopModalAsync();
                });
                // For adults 2, children 1, babies 0, the first third of the timeline sets
                // NumeroClientes through 0, 1 and 2, and the later segments add the children and
                // babies values on top of the earlier counts.
                var AvanceAdulto = new Animation(d => tarifa.NumeroClientes = (int)d, 0, int.Parse(nAdults.Text));
                var AvanceNIno = new Animation(d => tarifa.NumeroClientes = int.Parse(nAdults.Text) + (int)d, 0, int.Parse(nKids.Text));
                var AvanceBebe = new Animation(d => tarifa.NumeroClientes = int.Parse(nAdults.Text) + int.Parse(nKids.Text) + (int)d, 0, int.Parse(nBabies.Text));

                // Splits the timeline into thirds so adults, then children, then babies are
                // counted in sequence.
                animation.Add(0, 0.33, AvanceAdulto);
                animation.Add(0.33, 0.66, AvanceNIno);
                animation.Add(0.66, 1, AvanceBebe);
                // Starts at 0.60, so the reverse step overlaps the children segment's tail and the
                // whole babies segment rather than following them.
                animation.Add(0.60, 1, PasoAtrasAfter);

                // Runs on this page with a 16 ms frame interval for 2500 ms in total.
                animation.Commit(this, "Test", 16, 2500);
            }
            else
			{
                // With no customers counted, the page closes without contacting the server.
                Navigation.PopModalAsync();
            }            
        }
    }
}
