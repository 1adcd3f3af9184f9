/*
 * Lets staff record how many adults, children and babies come with a client and send those counts
 * to the server. Three page-level counters are raised and lowered by the plus and minus handlers,
 * which also rewrite the matching named labels from the XAML. CreateClienteCell builds one card
 * per client, binding its name, pickup code and count labels to the item's properties, and
 * CreateCounterRow builds each plus and minus row inside it. Confirming a card reads the client
 * from the button's CommandParameter, pairs it with the current page counts, awaits the update
 * call, shows an alert and then moves to the next page.
 */
using System;
using System.Collections.Generic;
using XamarinApp.Models.Request;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using XamarinApp.Models.Response;
using XamarinApp.Pages.Controls;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConteoEntradasPage : ContentPage
    {
        public List<ClientOptionModel> Clientes { get; set; }
        /// <summary>
        /// One set of counts serves the whole page, so confirming any client sends whatever these
        /// three hold at that moment.
        /// </summary>
        public int Adultos { get; set; }
        public int Ninos { get; set; }
        public int Bebes { get; set; }
        public ConteoEntradasPage()
        {
            // InitializeComponent assigns the named XAML labels, so the label writes below must
            // come after it or they would hit null fields.
            InitializeComponent();

            Adultos = 0;
            Ninos = 0;
            Bebes = 0;

            // Writes the starting zeros so the labels show 0 before the first tap.
            nAdultsText.Text = Adultos.ToString();
            nKidsText.Text = Ninos.ToString();
            nBabiesText.Text = Bebes.ToString();
        }

        /// <summary>
        /// Builds the template for one client card; every binding here resolves against the card's
        /// BindingContext, which is the client item.
        /// </summary>
        private ViewCell CreateClienteCell()
        {
            var marcador = new BoxView
            {
                BackgroundColor = Color.FromHex("#FF9A31"),
                HeightRequest = 15,
                WidthRequest = 15
            };

            var nombreLabel = new Label
            {
                FontSize = 25,
                TextColor = Color.Gray
            };
            nombreLabel.SetBinding(Label.TextProperty, "NombreCliente");

            var puntoRecogida = new ExpandParagraphControl
            {
                TextFontSize = 25,
                TextColor = Color.Gray
            };
            puntoRecogida.SetBinding(ExpandParagraphControl.TextProperty, "CodigoPuntoRecogida");
            // The pickup code is bound, but the visible-lines property is set directly to 1 on
            // every card.
            puntoRecogida.SetValue(ExpandParagraphControl.DefaultVisibleLinesProperty, 1);

            // The paths Ad, Ni and Bb bind each row's count label to the item, while the handlers
            // change the page counters, so the label in a card and the page count are separate
            // values; the later two rows get a 10-unit top gap.
            var filaAdultos = CreateCounterRow("adultos.png", "Ad", OnLessAdults, OnMoreAdults, new Thickness(0));
            var filaNinos = CreateCounterRow("ninos.png", "Ni", OnLessKids, OnMoreKids, new Thickness(0, 10, 0, 0));
            var filaBebes = CreateCounterRow("bebe.png", "Bb", OnLessBabies, OnMoreBabies, new Thickness(0, 10, 0, 0));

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
            // Binding to "." hands the whole client item to the click handler, which casts it back
            // to read the client's ids.
            confirmarButton.SetBinding(Button.CommandParameterProperty, ".");

            var contenido = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.White,
                Padding = new Thickness(0)
            };
            contenido.Children.Add(nombreLabel);
            contenido.Children.Add(puntoRecogida);
            contenido.Children.Add(filaAdultos);
            contenido.Children.Add(filaNinos);
            contenido.Children.Add(filaBebes);
            contenido.Children.Add(confirmarButton);

            var fila = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.White,
                Padding = new Thickness(0)
            };
            fila.Children.Add(marcador);
            fila.Children.Add(contenido);

            var frame = new Frame
            {
                Margin = new Thickness(0, 10, 0, 0),
                Padding = new Thickness(0),
                Content = fila
            };

            return new ViewCell { View = frame };
        }

        /// <summary>
        /// Lays out icon, minus button, count label and plus button from left to right; each button
        /// carries the item as CommandParameter, although the counter handlers passed in never read
        /// their sender.
        /// </summary>
        private StackLayout CreateCounterRow(string imagen, string rutaCantidad, EventHandler onLess, EventHandler onMore, Thickness margen)
        {
            var row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = margen
            };

            row.Children.Add(new Image
            {
                Source = imagen,
                HeightRequest = 20,
                Margin = new Thickness(30, 0, 0, 0)
            });

            var menos = new ImageButton
            {
                Source = "menos.png",
                WidthRequest = 20,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(44, 0)
            };
            menos.Clicked += onLess;
            menos.SetBinding(ImageButton.CommandParameterProperty, ".");
            row.Children.Add(menos);

            var cantidad = new Label
            {
                FontSize = 20,
                TextColor = Color.Gray
            };
            cantidad.SetBinding(Label.TextProperty, rutaCantidad);
            row.Children.Add(cantidad);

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
            row.Children.Add(mas);

            return row;
        }

        public void OnLessAdults(object sender, EventArgs e)
        {
            // The count never goes below zero: from 0 a tap leaves 0 and rewrites "0", from 2 it
            // shows 1.
            if (Adultos > 0)
            {
                Adultos -= 1;
            }

            nAdultsText.Text = Adultos.ToString();
        }
        public void OnMoreAdults(object sender, EventArgs e)
        {
            // There is no upper limit on increments, so each tap adds one.
            Adultos += 1;
            nAdultsText.Text = Adultos.ToString();
        }
        public void OnLessKids(object sender, EventArgs e)
        {
            // Same zero floor as the adult counter.
            if (Ninos > 0)
            {
                Ninos -= 1;
            }
            nKidsText.Text = Ninos.ToString();
        }
        public void OnMoreKids(object sender, EventArgs e)
        {
            Ninos += 1;
            nKidsText.Text = Ninos.ToString();
        }
        public void OnLessBabies(object sender, EventArgs e)
        {
            if (Bebes > 0)
            {
                Bebes -= 1;
            }
            nBabiesText.Text = Bebes.ToString();
        }
        public void OnMoreBabies(object sender, EventArgs e)
        {
            Bebes += 1;
            nBabiesText.Text = Bebes.ToString();
        }

        /// <summary>
        /// Counts come from the page counters, not from the card, so they go with whichever
        /// client's button is pressed.
        /// </summary>
        public async void ConfirmarButton_Clicked(object sender, EventArgs e)
        {
            // The cast requires sender to be a Button whose CommandParameter is a
            // ClientOptionModel; anything else throws here.
            ClientOptionModel clientOptionModel = (ClientOptionModel)((Button)sender).CommandParameter;
            Client clientData = new Client(Adultos, Ninos, Bebes);

            clientData.Fk_IdEntrada = clientOptionModel.IdEntrada;

            clientData.IdCliente = clientOptionModel.IdCliente;
            clientData.CodigoCliente = clientOptionModel.CodigoCliente;
            clientData.Fk_IdPuesto = clientOptionModel.Fk_IdPuesto;

            // The alert and the redirection wait for this call; its returned value is not read, so
            // the success message appears whenever the call returns without throwing.
            var result = await App.GenericViewModel.UpdateClientDataAsync(clientData);

            await DisplayAlert("Completado", "Los datos se han cargado correctamente en el sistema", "Ok");
            // Runs only after the user dismisses the alert, because DisplayAlert's task completes
            // on dismissal.
            Redirection.goNextPage();
            
        }
    }
}
