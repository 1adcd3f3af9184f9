/*
 * Shows one transport service to the driver and lets them act on it. The view tree is built in
 * code: a header bar, an expander with the service details, a draggable stop list, a passenger
 * total and rows of hidden action buttons. RefreshDetail reads the service and the current-service
 * list from NewServicios, then decides from the service date and Serv_Flag which buttons to show,
 * or shows a message or navigates away. The start, end and dismiss handlers first ask the driver
 * to confirm. They then call the service layer with ids kept in Preferences ("idCompany",
 * "IdChofer", "idCurrentService"), toggle the buttons and move on through Shell routes. Each long
 * action sets isBusy and runs the waiting animation around its work, and any failure fills
 * dialogoAlert with a timestamp, the exception message and the serialized service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Refit;

using XamarinApp.DAO;
using XamarinApp.Helpers;
using XamarinApp.Models;
using XamarinApp.ViewModels;

using DevExpress.XamarinForms.CollectionView;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.CommunityToolkit.Helpers;
using System.Windows.Input;

namespace XamarinApp.Pages.Jornada
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewServicesDetailPage : ContentPage
	{
    private Label navTitle;
    private Image conexionIcon;
    private Image reloadIcon;
    private BoxView colorServicioHeader;
    /// <summary>
    /// Holds the service details; OnOrientationChanged sets its HeightRequest by orientation and
    /// idiom.
    /// </summary>
    private Xamarin.CommunityToolkit.UI.Views.Expander expander;
    private Label lblDescServicio;
    private Label horaMostrar;
    private StackLayout lugarPresentacion;
    private Label lblLugarPresentacion;
    private StackLayout descOrigenDestino;
    private Label lblDescOrigenDestino;
    private StackLayout Bus;
    private Label lblBus;
    private StackLayout Vuelos;
    private Label lblVuelos;
    private StackLayout Observaciones;
    private Label lblObservaciones;
    private StackLayout Referencia;
    private Label lblReferencia;
    private StackLayout Letreros;
    private Label lblLetreros;
    /// <summary>
    /// Stop list with drag and drop enabled; InitializeComponent wires its Tap and DropItem events
    /// to the handlers at the end of this class.
    /// </summary>
    private DXCollectionView stoppagesListView;
    private Label totalPax;
    /// <summary>
    /// These five buttons are created hidden and disabled; they appear only when state-dependent
    /// code turns them on.
    /// </summary>
    private Button DespedirButton;
    private Button SetParkingButton;
    private Button EntradasButton;
    private Button StartServiceButton;
    private Button EndServiceButton;

		public NewServicesDetailPage ()
		{
			InitializeComponent ();

      // Must run after InitializeComponent, because OnOrientationChanged writes to the labels and
      // the expander that it creates, and those fields are null before.
      OnOrientationChanged();
    }

    /// <summary>
    /// Builds the whole layout and assigns it to Content at the end; every field above is set here.
    /// On iOS a 40-point top and 20-point bottom padding is added. The header's -10 horizontal
    /// margin cancels the root's 10-point padding, so the blue bar spans the full width. Icon taps
    /// go to Volver_Tapped, Recargar_Clicked and Info_Clicked, and each button's Clicked event goes
    /// to its matching handler.
    /// </summary>
    private void InitializeComponent()
    {
      Title = "Hoja de Ruta";
      NavigationPage.SetHasNavigationBar(this, false);
      NavigationPage.SetHasBackButton(this, false);
      if (Device.RuntimePlatform == Device.iOS)
      {
        Padding = new Thickness(0, 40, 0, 20);
      }

      var root = new StackLayout
      {
        Orientation = StackOrientation.Vertical,
        BackgroundColor = Color.FromRgb(235, 226, 226),
        Padding = new Thickness(10, 0)
      };

      // Barra de navegacion
      var header = new StackLayout
      {
        BackgroundColor = Color.DodgerBlue,
        Padding = new Thickness(20, 5),
        Orientation = StackOrientation.Horizontal,
        Spacing = 0,
        Margin = new Thickness(-10, 0)
      };

      var backIcon = new Image { Source = "back.png", WidthRequest = 30, HorizontalOptions = LayoutOptions.StartAndExpand };
      var backTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
      backTap.Tapped += Volver_Tapped;
      backIcon.GestureRecognizers.Add(backTap);
      header.Children.Add(backIcon);

      navTitle = new Label
      {
        Text = "Hoja de Ruta",
        TextColor = Color.White,
        FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
        HorizontalOptions = LayoutOptions.CenterAndExpand
      };
      header.Children.Add(navTitle);

      conexionIcon = new Image { Source = "connected.png", WidthRequest = 30, HorizontalOptions = LayoutOptions.EndAndExpand };
      header.Children.Add(conexionIcon);

      reloadIcon = new Image { Source = "arrowdown.png", WidthRequest = 30, HorizontalOptions = LayoutOptions.EndAndExpand };
      var reloadTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
      reloadTap.Tapped += Recargar_Clicked;
      reloadIcon.GestureRecognizers.Add(reloadTap);
      header.Children.Add(reloadIcon);

      var infoIcon = new Image
      {
        Source = "info_white.png",
        WidthRequest = 30,
        HorizontalOptions = LayoutOptions.End,
        Margin = new Thickness(5, 0, -10, 0)
      };
      var infoTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
      infoTap.Tapped += Info_Clicked;
      infoIcon.GestureRecognizers.Add(infoTap);
      header.Children.Add(infoIcon);

      root.Children.Add(header);

      // Datos del servicio
      var serviceInfo = new StackLayout
      {
        Orientation = StackOrientation.Horizontal,
        MinimumHeightRequest = 2000,
        BackgroundColor = Color.White
      };

      colorServicioHeader = new BoxView
      {
        BackgroundColor = Color.FromRgba(0, 0, 0, 80),
        WidthRequest = 15,
        HeightRequest = 15
      };
      serviceInfo.Children.Add(colorServicioHeader);

      var expanderHeader = new StackLayout
      {
        Orientation = StackOrientation.Horizontal,
        WidthRequest = 1000,
        HorizontalOptions = LayoutOptions.FillAndExpand
      };
      lblDescServicio = new Label { FontSize = 30, VerticalOptions = LayoutOptions.Start, TextColor = Color.Black };
      expanderHeader.Children.Add(lblDescServicio);
      expanderHeader.Children.Add(new Image { Source = "calendar.png", HeightRequest = 20, HorizontalOptions = LayoutOptions.EndAndExpand });
      horaMostrar = new Label
      {
        Text = "09:00",
        FontSize = 15,
        VerticalOptions = LayoutOptions.Center,
        TextColor = Color.Gray,
        MinimumWidthRequest = 50,
        MaxLines = 1,
        LineBreakMode = LineBreakMode.NoWrap
      };
      expanderHeader.Children.Add(horaMostrar);
      expanderHeader.Children.Add(new Image { Source = "arrow_down.png", HeightRequest = 20, HorizontalOptions = LayoutOptions.EndAndExpand });

      var expanderContent = new StackLayout();

      lugarPresentacion = new StackLayout { Orientation = StackOrientation.Horizontal };
      lugarPresentacion.Children.Add(new Image { Source = "location.png", HeightRequest = 20, VerticalOptions = LayoutOptions.Start });
      lblLugarPresentacion = new Label { FontSize = 15, VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray };
      lugarPresentacion.Children.Add(lblLugarPresentacion);
      expanderContent.Children.Add(lugarPresentacion);

      descOrigenDestino = new StackLayout { Orientation = StackOrientation.Horizontal };
      descOrigenDestino.Children.Add(new Image { Source = "flag.png", HeightRequest = 20, VerticalOptions = LayoutOptions.Start });
      lblDescOrigenDestino = new Label { FontSize = 15, VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray };
      descOrigenDestino.Children.Add(lblDescOrigenDestino);
      expanderContent.Children.Add(descOrigenDestino);

      Bus = new StackLayout { Orientation = StackOrientation.Horizontal };
      Bus.Children.Add(new Image { Source = "bus.png", HeightRequest = 20, VerticalOptions = LayoutOptions.Start });
      lblBus = new Label { FontSize = 15, VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray };
      Bus.Children.Add(lblBus);
      expanderContent.Children.Add(Bus);

      Vuelos = new StackLayout { Orientation = StackOrientation.Horizontal };
      Vuelos.Children.Add(new Image { Source = "avion.png", HeightRequest = 20, VerticalOptions = LayoutOptions.Start });
      lblVuelos = new Label { FontSize = 15, VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray };
      Vuelos.Children.Add(lblVuelos);
      expanderContent.Children.Add(Vuelos);

      Observaciones = new StackLayout { Orientation = StackOrientation.Horizontal };
      Observaciones.Children.Add(new Label { Text = "Observaciones : ", FontAttributes = FontAttributes.Bold, TextColor = Color.Gray });
      lblObservaciones = new Label { FontSize = 15, VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray };
      Observaciones.Children.Add(lblObservaciones);
      expanderContent.Children.Add(Observaciones);

      Referencia = new StackLayout { Orientation = StackOrientation.Horizontal };
      Referencia.Children.Add(new Label { Text = "Referencia : ", FontAttributes = FontAttributes.Bold, TextColor = Color.Gray });
      lblReferencia = new Label { FontSize = 15, VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray };
      Referencia.Children.Add(lblReferencia);
      expanderContent.Children.Add(Referencia);

      Letreros = new StackLayout { Orientation = StackOrientation.Horizontal };
      Letreros.Children.Add(new Image { Source = "letreros.png", WidthRequest = 20 });
      lblLetreros = new Label { FontSize = 15, VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray };
      Letreros.Children.Add(lblLetreros);
      expanderContent.Children.Add(Letreros);

      expander = new Xamarin.CommunityToolkit.UI.Views.Expander
      {
        Header = expanderHeader,
        Content = expanderContent
      };
      serviceInfo.Children.Add(expander);

      root.Children.Add(serviceInfo);

      // Paradas
      stoppagesListView = new DXCollectionView { AllowDragDropItems = true };
      stoppagesListView.Tap += stoppagesListView_Tapped;
      stoppagesListView.DropItem += stoppagesListView_Drop;
      root.Children.Add(stoppagesListView);

      totalPax = new Label
      {
        VerticalOptions = LayoutOptions.CenterAndExpand,
        FontSize = 16,
        HorizontalOptions = LayoutOptions.CenterAndExpand,
        FontAttributes = FontAttributes.Bold,
        TextColor = Color.Black
      };
      root.Children.Add(totalPax);

      // Botones
      var despedirRow = new StackLayout
      {
        Orientation = StackOrientation.Horizontal,
        HorizontalOptions = LayoutOptions.Center,
        Margin = new Thickness(0, 0, 0, 10)
      };
      DespedirButton = new Button
      {
        WidthRequest = 90,
        Text = "Despedir",
        IsVisible = false,
        IsEnabled = false,
        TextColor = Color.White,
        Background = new SolidColorBrush(Color.Gray)
      };
      DespedirButton.Clicked += OnDespedir;
      despedirRow.Children.Add(DespedirButton);
      root.Children.Add(despedirRow);

      var parkingRow = new StackLayout
      {
        Orientation = StackOrientation.Horizontal,
        HorizontalOptions = LayoutOptions.Center,
        Margin = new Thickness(0, 0, 0, 10)
      };
      SetParkingButton = new Button
      {
        WidthRequest = 90,
        Text = "Parking",
        IsVisible = false,
        IsEnabled = false,
        TextColor = Color.Black,
        BackgroundColor = Color.FromRgb(178, 237, 237)
      };
      SetParkingButton.Clicked += OnParking;
      parkingRow.Children.Add(SetParkingButton);
      EntradasButton = new Button
      {
        WidthRequest = 90,
        Text = "Vista",
        IsVisible = false,
        IsEnabled = false,
        TextColor = Color.Black,
        BackgroundColor = Color.FromRgb(178, 237, 237)
      };
      EntradasButton.Clicked += OnEntradas;
      parkingRow.Children.Add(EntradasButton);
      root.Children.Add(parkingRow);

      var serviceRow = new StackLayout
      {
        Orientation = StackOrientation.Horizontal,
        HorizontalOptions = LayoutOptions.Center,
        Margin = new Thickness(0, 0, 0, 10)
      };
      StartServiceButton = new Button
      {
        WidthRequest = 120,
        Text = "Inicio Servicio",
        IsVisible = false,
        IsEnabled = false,
        TextColor = Color.Black,
        BackgroundColor = Color.FromRgb(155, 205, 155)
      };
      StartServiceButton.Clicked += OnStartService;
      serviceRow.Children.Add(StartServiceButton);
      EndServiceButton = new Button
      {
        WidthRequest = 120,
        Text = "Fin Servicio",
        IsVisible = false,
        IsEnabled = false,
        TextColor = Color.Black,
        BackgroundColor = Color.FromRgba(255, 0, 0, 80)
      };
      EndServiceButton.Clicked += OnEndService;
      serviceRow.Children.Add(EndServiceButton);
      root.Children.Add(serviceRow);

      Content = root;
    }

		/// <summary>
		/// Declared async void, so a caller cannot await it and goes on running while the alert is
		/// open.
		/// </summary>
		private async void DisplayMessage(string title, string Message){
            await DisplayAlert(title, Message, "Ok");
		}

    /// <summary>
    /// Sets font sizes, wrap modes and the expander height from DeviceOrientations.Instance and
    /// Device.Idiom, choosing between four cases: landscape or portrait, each on a tablet or a
    /// phone.
    /// </summary>
    private void OnOrientationChanged()
    {
      // Either landscape direction counts as landscape; every other value, including unknown ones,
      // takes the portrait branch.
      if (DeviceOrientations.Instance.CurrentOrientation == DeviceOrientations.Orientations.LandscapeLeft ||
        DeviceOrientations.Instance.CurrentOrientation == DeviceOrientations.Orientations.LandscapeRight)
      {
        lblDescServicio.FontSize = 25;
        // Landscape tablet: the detail labels use 20 and the expander 400. horaMostrar keeps the
        // 15 set in InitializeComponent, because this branch does not change it.
        if (Device.Idiom == TargetIdiom.Tablet)
        {
          expander.HeightRequest = 400;
          lblDescOrigenDestino.FontSize = 20;

          lblLugarPresentacion.FontSize = 20;
          lblObservaciones.FontSize = 20;
          lblVuelos.FontSize = 20;
          lblBus.FontSize = 20;
          lblReferencia.FontSize = 20;
          lblLetreros.FontSize = 20;
        } else
        {
          // Landscape phone: the expander shrinks to 200 while the detail labels, the description
          // and the time grow to 25.
          expander.HeightRequest = 200;
          lblDescOrigenDestino.FontSize = 25;

          lblLugarPresentacion.FontSize = 25;
          lblObservaciones.FontSize = 25;
          lblVuelos.FontSize = 25;
          lblBus.FontSize = 25;
          lblReferencia.FontSize = 25;
          lblLetreros.FontSize = 25;

          lblDescServicio.FontSize = 25;
          horaMostrar.FontSize = 25;
        }
        // Applies to both idioms in landscape: character wrapping lets long values break mid-word
        // instead of being cut off.
        lblDescServicio.LineBreakMode = LineBreakMode.CharacterWrap;
        horaMostrar.LineBreakMode = LineBreakMode.CharacterWrap;
        lblDescOrigenDestino.LineBreakMode = LineBreakMode.CharacterWrap;
        lblObservaciones.LineBreakMode = LineBreakMode.CharacterWrap;
        lblVuelos.LineBreakMode = LineBreakMode.CharacterWrap;
        lblBus.LineBreakMode = LineBreakMode.CharacterWrap;
        lblReferencia.LineBreakMode = LineBreakMode.CharacterWrap;
        lblLetreros.LineBreakMode = LineBreakMode.CharacterWrap;
        lblLugarPresentacion.LineBreakMode = LineBreakMode.CharacterWrap;
      }
      else
      {
        // Portrait tablet: the description uses 20, the details 15 and the expander 350, with word
        // wrapping on every label.
        if (Device.Idiom == TargetIdiom.Tablet)
        {
          lblDescServicio.FontSize = 20;
          expander.HeightRequest = 350;
          lblLugarPresentacion.FontSize = 15;
          lblObservaciones.FontSize = 15;
          lblVuelos.FontSize = 15;
          lblBus.FontSize = 15;
          lblReferencia.FontSize = 15;
          lblLetreros.FontSize = 15;
          lblDescOrigenDestino.FontSize = 15;

          lblDescServicio.LineBreakMode = LineBreakMode.WordWrap;
          horaMostrar.LineBreakMode = LineBreakMode.WordWrap;
          lblDescOrigenDestino.LineBreakMode = LineBreakMode.WordWrap;
          lblObservaciones.LineBreakMode = LineBreakMode.WordWrap;
          lblVuelos.LineBreakMode = LineBreakMode.WordWrap;
          lblBus.LineBreakMode = LineBreakMode.WordWrap;
          lblReferencia.LineBreakMode = LineBreakMode.WordWrap;
          lblLetreros.LineBreakMode = LineBreakMode.WordWrap;
          lblLugarPresentacion.LineBreakMode = LineBreakMode.WordWrap;
        } else
        {
          // Portrait phone: details and time use 30. Line-break modes are not touched here, so the
          // labels keep whatever mode they already have.
          lblDescServicio.FontSize = 20;
          lblDescOrigenDestino.FontSize = 30;

          lblLugarPresentacion.FontSize = 30;
          lblObservaciones.FontSize = 30;
          lblVuelos.FontSize = 30;
          lblBus.FontSize = 30;
          lblReferencia.FontSize = 30;
          lblLetreros.FontSize = 30;

          horaMostrar.FontSize = 30;
        }
      }
    }

		/// <summary>
		/// Async void; a null service returns at once without touching the busy state or the
		/// animation. The busy state is set at the start and cleared at the end of the method.
		/// </summary>
		public async void RefreshDetail(Models.Service newService) {
      if (newService == null) {
        return;
      }

      ServiceWaitingAnimation.IsVisible = true;
      ServiceWaitingAnimation.IsPlaying = true;
      isBusy = true;

      try
      {
        // Looks up the service by its id. If that fails, it falls back to the first entry of the
        // current-service list. When neither lookup finds one, mdServicio stays null and the
        // exception raised below is handled by the catch block.
        var mdServicio = NewServicios.MostrarServicio(newService.IdServicio);
        var mdServicioActual = NewServicios.MostrarServicioActual();
        if (mdServicio == null && mdServicioActual.Count > 0) {
          mdServicio = mdServicioActual[0];
        }

        // Compares dates only, so a service dated today still counts. DateTime.Parse uses the
        // device culture. Services dated earlier than today hide all five buttons in the outer
        // else branch.
        if (DateTime.Parse(mdServicio.Serv_Fecha).Date >= DateTime.Now.Date)
        { 
          // douHabilitado starts true and becomes false when this service is already in the
          // current list. The message then changes from the dismiss-first notice to a wait notice
          // that includes Serv_Hora.
          bool douHabilitado = true;
          string mensaje = "El servicio actual debe ser despedido para iniciar este servicio";
          if (mdServicioActual.Count > 0)
          {
            foreach (var item in mdServicioActual)
            {
              if (item.Serv_ID == mdServicio.Serv_ID)
              {
                douHabilitado = false;
                mensaje = "Este servicio se inicia a las " + mdServicio.Serv_Hora + ". Debe esperar su inicio programado";
                break;
              }
            }
          }
          // Branch order matters. Flag "6" or "8" with douHabilitado shows only the start button.
          // Flag "6" with douHabilitado false reaches the next branch and shows "Servicio
          // despedido.". Flag "8" with douHabilitado false skips every branch down to the final
          // else and shows mensaje.
          if (douHabilitado && (mdServicio.Serv_Flag == "6" || mdServicio.Serv_Flag == "8"))
          {
            startServiceButton.IsEnabled = true;
            startServiceButton.IsVisible = true;
            endServiceButton.IsEnabled = false;
            endServiceButton.IsVisible = false;
            despedirServicioButton.IsEnabled = false;
            despedirServicioButton.IsVisible = false;
            eventosButton.IsEnabled = false;
            eventosButton.IsVisible = false;
            parkingButton.IsEnabled = false;
            parkingButton.IsVisible = false;
          }
          else if (mdServicio.Serv_Flag == "6")
          {
            startServiceButton.IsEnabled = false;
            startServiceButton.IsVisible = false;
            endServiceButton.IsEnabled = false;
            endServiceButton.IsVisible = false;
            despedirServicioButton.IsEnabled = false;
            despedirServicioButton.IsVisible = false;
            eventosButton.IsEnabled = false;
            eventosButton.IsVisible = false;
            parkingButton.IsEnabled = false;
            parkingButton.IsVisible = false;

            figuraInfo.IsVisible = true;
            figuraInfo.FigureText = "Servicio despedido.";
            figuraInfo.IsEnabled = true;
          }
          else if (douHabilitado && mdServicio.Serv_Flag == "5")
          {
            startServiceButton.IsEnabled = false;
            startServiceButton.IsVisible = false;
            endServiceButton.IsEnabled = true;
            endServiceButton.IsVisible = true;
            despedirServicioButton.IsEnabled = true;
            despedirServicioButton.IsVisible = true;
            eventosButton.IsEnabled = true;
            eventosButton.IsVisible = true;
            parkingButton.IsEnabled = true;
            parkingButton.IsVisible = true;
            Servicios1.CheckParking(mdServicio);
          }
          else if (douHabilitado && mdServicio.Serv_Flag == "2")
          {
            startServiceButton.IsEnabled = false;
            startServiceButton.IsVisible = false;
            endServiceButton.IsEnabled = false;
            endServiceButton.IsVisible = false;
            despedirServicioButton.IsEnabled = false;
            despedirServicioButton.IsVisible = false;
            eventosButton.IsEnabled = false;
            eventosButton.IsVisible = false;
            parkingButton.IsEnabled = false;
            parkingButton.IsVisible = false;

            await DisplayAlert("Servicio Finalizado", mdServicio.Serv_Mensaje, "Ok");

            await Shell.Current.GoToAsync("//despedirServicios");
          }
          else
          {
            startServiceButton.IsEnabled = false;
            startServiceButton.IsVisible = false;
            endServiceButton.IsEnabled = false;
            endServiceButton.IsVisible = false;
            despedirServicioButton.IsEnabled = false;
            despedirServicioButton.IsVisible = false;
            eventosButton.IsEnabled = false;
            eventosButton.IsVisible = false;
            parkingButton.IsEnabled = false;
            parkingButton.IsVisible = false;

            figuraInfo.IsVisible = true;
            figuraInfo.FigureText = mensaje;
            figuraInfo.IsEnabled = true;
          }
        }
        else
        {
          startServiceButton.IsEnabled = false;
          startServiceButton.IsVisible = false;
          endServiceButton.IsEnabled = false;
          endServiceButton.IsVisible = false;
          despedirServicioButton.IsEnabled = false;
          despedirServicioButton.IsVisible = false;
          eventosButton.IsEnabled = false;
          eventosButton.IsVisible = false;
          parkingButton.IsEnabled = false;
          parkingButton.IsVisible = false;
        }
      }
      catch (Exception e)
      {
        figuraInfo.IsVisible = true;
        figuraInfo.FigureText = e.Message;

        System.Diagnostics.Debug.WriteLine("Error Refresh:" + e.Message);

        ServiceWaitingAnimation.IsVisible = false;
        ServiceWaitingAnimation.IsPlaying = false;
        isBusy = false;

        dialogoAlert.ProceedText = "Inicio Servicio - Catch";
        dialogoAlert.Message = DateTime.Now + " Excepcion - RefreshDetail: " + e.Message;
        // Has its own try block so that a serialization failure still leaves the exception message
        // in the report. Parsing into a JObject and calling ToString produces indented JSON.
        try
        {
          string serializado = JObject.Parse(JsonConvert.SerializeObject(newService)).ToString();
          dialogoAlert.Message += " - RefreshDetail_NewService: " + serializado;
        }
        catch { }
        await dialogoAlert.ShowAsync();

      }

      ServiceWaitingAnimation.IsVisible = false;
      ServiceWaitingAnimation.IsPlaying = false;
      isBusy = false;
		}

		/// <summary>
		/// Static popup shared by all instances of the page, holding the text for a notice that
		/// another device is editing the same data.
		/// </summary>
		public static ShowPopUp edicionDoble = new ShowPopUp() {
			Title = "Edicion Doble",
			Description = "Otro Dispositivo está editando los datos.",
			CancelText = "Cerrar"
		};

        /// <summary>
        /// The back icon never navigates; it only warns the driver to stay on this screen.
        /// </summary>
        private async void Volver_Tapped(object sender, EventArgs e)
        {
            await DisplayAlert("Atención", "Por ningún motivo abandone esta pantalla.", "Aceptar");
            return;
        }

    /// <summary>
    /// The info icon toggles: if figuraInfo is visible, a tap hides it; otherwise the tap shows the
    /// help text about tapping and holding stops.
    /// </summary>
    async private void Info_Clicked(object sender, EventArgs e)
    {
      if (figuraInfo.IsVisible)
        figuraInfo.IsVisible = false;
      else
      {
        await DisplayAlert("Información", @"Presionar en un punto de parada para Despedir o llamar al pasajero.
Mantener presionado el punto para reordenar las paradas.", "Ok");
      }
    }

    /// <summary>
    /// Dismisses the current service after confirmation. A non-null result from DespachoServicio
    /// counts as success: it hides all buttons and navigates to //despedirServicios. A null result
    /// only shows an error alert.
    /// </summary>
    public async void OnDespedir(object sender, EventArgs args)
    {
      bool retorno = await DisplayAlert("Atención", "Se despedirá el servicio actual. ¿Seguro de despedir este servicio? No podrá modificarlo.", "Si", "Cancelar");
      if (retorno)
      {
        ServiceWaitingAnimation.IsVisible = true;
        ServiceWaitingAnimation.IsPlaying = true;
        isBusy = true;
        try
        {
          Models.Service currentServ = Servicios1.DespachoServicio();
          if (currentServ != null)
          {
            await DisplayAlert("Exito", "Despedido Correcto", "Ok");
            startServiceButton.IsVisible = false;
            startServiceButton.IsEnabled = false;
            despedirServicioButton.IsVisible = false;
            despedirServicioButton.IsEnabled = false;
            eventosButton.IsVisible = false;
            eventosButton.IsEnabled = false;
            endServiceButton.IsVisible = false;
            endServiceButton.IsEnabled = false;
            parkingButton.IsVisible = false;
            parkingButton.IsEnabled = false;
            await Shell.Current.GoToAsync("//despedirServicios");
          }
          else
          {
            await DisplayAlert("Error", "Fallo al Despedir", "Ok");
          }
        }
        catch (Exception se)
        {
          dialogoAlert.ProceedText = "Despedir Servicio - Catch";
          dialogoAlert.Message = DateTime.Now + " Excepcion - OnDespedir: " + se.Message;
          try
          {
            // Preferences.Get returns 0 when "idCurrentService" is unset, so the report then holds
            // whatever GetSavedService returns for id 0.
            var forSave = Servicios.GetSavedService(Preferences.Get("idCurrentService", 0));
            string serializado = JObject.Parse(JsonConvert.SerializeObject(forSave)).ToString();
            dialogoAlert.Message += " - OnDespedir_savedService: " + serializado;
          }
          catch { }
          await dialogoAlert.ShowAsync();
        }

        ServiceWaitingAnimation.IsVisible = false;
        ServiceWaitingAnimation.IsPlaying = false;
        isBusy = false;
      }
    }

    /// <summary>
    /// Opens the parking flow through NewAdvertenciaParking, which handles iOS separately.
    /// </summary>
    public async void OnParking(object sender, EventArgs args)
    {
      await NewAdvertenciaParking();
    }

    /// <summary>
    /// A route without the leading slashes is relative, so Shell pushes the entries page onto the
    /// current navigation stack.
    /// </summary>
    public async void OnEntradas(object sender, EventArgs args)
    {
      await Shell.Current.GoToAsync("DisponibilidadEntradaPage");
    }

    /// <summary>
    /// Starts the service after confirmation. Company, driver and service ids come from Preferences
    /// and default to 0 when missing. On success the buttons switch to the same in-progress set
    /// that RefreshDetail uses for flag "5", then Shell moves to //ServicioIniciado.
    /// </summary>
    async public void OnStartService(object sender, EventArgs args)
    {
      bool retorno = await DisplayAlert("Atención", "¿Iniciar este servicio? No se podrá modificar.", "Si", "Cancelar");
      if (retorno)
      {
        ServiceWaitingAnimation.IsVisible = true;
        ServiceWaitingAnimation.IsPlaying = true;
        isBusy = true;
        try
        {
          var resultado = await NewServicios.InicioServicioAsync(Preferences.Get("idCompany", 0), Preferences.Get("IdChofer", 0), Preferences.Get("idCurrentService", 0));
          if (resultado)
          {
            startServiceButton.IsVisible = false;
            startServiceButton.IsEnabled = false;
            despedirServicioButton.IsVisible = true;
            despedirServicioButton.IsEnabled = true;
            eventosButton.IsVisible = true;
            eventosButton.IsEnabled = true;
            endServiceButton.IsVisible = true;
            endServiceButton.IsEnabled = true;
            parkingButton.IsVisible = true;
            parkingButton.IsEnabled = true;

            await Shell.Current.GoToAsync("//ServicioIniciado");
          } else { 
            // x problemas no pudo iniciar el servicio
            await DisplayAlert("Información", "Error al tratar de iniciar el servicio.", "Ok");
          }


        }
        catch (Exception se)
        {
          dialogoAlert.ProceedText = "Inicio Servicio - Catch";
          dialogoAlert.Message = DateTime.Now + " Excepcion - OnStartService: " + se.Message;
          try
          {
            var forSave = Servicios.GetSavedService(Preferences.Get("idCurrentService", 0));
            string serializado = JObject.Parse(JsonConvert.SerializeObject(forSave)).ToString();
            dialogoAlert.Message += " - OnStartService_savedService: " + serializado;
          }
          catch { }
          await dialogoAlert.ShowAsync();
        }

        ServiceWaitingAnimation.IsVisible = false;
        ServiceWaitingAnimation.IsPlaying = false;
        isBusy = false;
      }
    }

    /// <summary>
    /// Ends the service after confirmation. It checks the local record for "idCurrentService"
    /// first, and only when that record exists does it ask the server to finish the service.
    /// </summary>
    async public void OnEndService(object sender, EventArgs args)
    {
      bool answer = await DisplayAlert("Atención", "¿Terminar este servicio? No se podrá modificar.", "Si", "Cancelar");
      if (answer)
      {
        ServiceWaitingAnimation.IsVisible = true;
        ServiceWaitingAnimation.IsPlaying = true;
        isBusy = true;
        try
        {
          var mdServicioActual = NewServicios.MostrarServicio(Preferences.Get("idCurrentService", 0));
          if (mdServicioActual != null)
          {
            // A true result hides all buttons and moves to //despedirServicios; a false result
            // leaves the buttons as they are and shows a notice.
            var resultado = await NewServicios.FinalizaServicioAsync(Preferences.Get("idCompany", 0), Preferences.Get("IdChofer", 0), Preferences.Get("idCurrentService", 0));

            if (resultado)
            {
              startServiceButton.IsVisible = false;
              startServiceButton.IsEnabled = false;
              despedirServicioButton.IsVisible = false;
              despedirServicioButton.IsEnabled = false;
              eventosButton.IsVisible = false;
              eventosButton.IsEnabled = false;
              endServiceButton.IsVisible = false;
              endServiceButton.IsEnabled = false;
              parkingButton.IsVisible = false;
              parkingButton.IsEnabled = false;
              // Sale aviso del resultado en la pantalla de servicios
              await Shell.Current.GoToAsync("//despedirServicios");
            } else {
              await DisplayAlert("Información", "No se pudo finalizar el Servicio.", "Ok");
            }


          }
          // integracion de verificacion
          else { 
            await DisplayAlert("Información", "No se tiene un servicio actual asignado. Deberia ir a detalle y verificar. PortalWeb - Servicios Reservados.", "Ok");
          }
        }
        catch (Exception se)
        {
          dialogoAlert.ProceedText = "Fin Servicio - Catch";
          dialogoAlert.Message = DateTime.Now + " Excepcion - OnEndService: " + se.Message;
          try
          {
            var forSave = Servicios.GetSavedService(Preferences.Get("idCurrentService", 0));
            string serializado = JObject.Parse(JsonConvert.SerializeObject(forSave)).ToString();
            dialogoAlert.Message += " - OnEndService_savedService: " + serializado;
          }
          catch { }
          await dialogoAlert.ShowAsync();
        }

        ServiceWaitingAnimation.IsVisible = false;
        ServiceWaitingAnimation.IsPlaying = false;
        isBusy = false;
      }
    }

    /// <summary>
    /// Compares the platform name as a string: "iOS" gets a not-implemented notice, and every other
    /// platform awaits NewDisponibilidadParkingPage.NewShowAndGet.
    /// </summary>
    public async Task NewAdvertenciaParking()
    {
      switch (DeviceInfo.Platform.ToString())
      {
        // ios
        case "iOS":
          await DisplayAlert("Información", "No implementado en plataforma IOS", "CANCELAR");
          break;
        default:
          await NewDisponibilidadParkingPage.NewShowAndGet();
          break;
      }
    }

		/// <summary>
		/// Reloads from the server only when isBusy is false, so repeated taps cannot start
		/// overlapping syncs. It sends the stored IdSync with an empty pending list.
		/// </summary>
		private async void Recargar_Clicked(object sender, EventArgs args) {
      if (!isBusy) {
        isBusy = true;
        ServiceWaitingAnimation.IsVisible = true;
        ServiceWaitingAnimation.IsPlaying = true;
        List<Service> List = new List<Service>();
        var sync = new { IdSync = Preferences.Get("IdSync", 0),
                        serviciosPendientes = List
        };
        try
        {
          var myresult = Servicios.getServicesAndCompanies(sync);
          // Picks the returned service whose IdServicio matches "idCurrentService". When none
          // matches, nothing is stored and the detail is not refreshed.
          Models.Service newService = myresult.servicios.Where(rs => { return rs.IdServicio == Preferences.Get("idCurrentService", 0); }).FirstOrDefault();
          if (newService != null)
          {
            // Stores the service detail as JSON together with the new IdSync and Log, so the next
            // sync starts from this point.
            Preferences.Set("currentServiceDetail", JsonConvert.SerializeObject(newService));
            Preferences.Set("IdSync", myresult.IdSync);
            Preferences.Set("Log", myresult.Log);

            // RefreshDetail is not awaited. It runs synchronously until its first await, so on a
            // branch that awaits a dialog it returns here early, and the lines below clear the
            // busy state and the animation while that dialog is still open.
            RefreshDetail(newService);
          }

        }
        catch (Exception er)
        {
          await DisplayAlert("Ocurrio un Error", er.Message, "Ok");
        }
        ServiceWaitingAnimation.IsVisible = false;
        ServiceWaitingAnimation.IsPlaying = false;
        isBusy = false;
      }
		}

    private bool _isBusyFlag = false;
    /// <summary>
    /// Setting isBusy also sets IsEnabled on the start and end buttons to its inverse. Clearing it
    /// therefore enables both buttons, even ones an earlier branch left hidden.
    /// </summary>
    public bool isBusy { get { return _isBusyFlag; } set { _isBusyFlag = value; startServiceButton.IsEnabled = endServiceButton.IsEnabled = !_isBusyFlag; } }

		private static bool _useIndicator = false;

    /// <summary>
    /// Static switch for a modal indicator page. Setting it to true pushes indicator modally, and
    /// false pops the top modal page, each guarded by a ModalStack.Contains check on
    /// indicator. Neither push nor pop is awaited.
    /// </summary>
    public static bool useIndicator
    {
			get { return _useIndicator; }
			set { _useIndicator = value;
				if (value) {
					if (!_currentUserInterface.Navigation.ModalStack.Contains(indicator))
					{
						_currentUserInterface.Navigation.PushModalAsync(indicator, true);
					}
				}
				else {
					if (_currentUserInterface.Navigation.ModalStack.Contains(indicator))
					{
						_currentUserInterface.Navigation.PopModalAsync(true);
					}
				}
				
			}
		}

    /// <summary>
    /// Ignores taps on empty space. The cast uses as, so an item of another type becomes null, and
    /// reading SC_Stop_Type then throws into the catch block, which reports the error.
    /// </summary>
    async private void stoppagesListView_Tapped(Object sender, CollectionViewGestureEventArgs e)
    {
      if (e.Item != null)
      {
        var item = e.Item as StopServiceList;
        try
        {
          // inficar que esta haciendo algo en espera la respuesta.
          ServiceWaitingAnimation.IsVisible = true;
          ServiceWaitingAnimation.IsPlaying = true;
          isBusy = true;

          switch (item.SC_Stop_Type)
          {
            // Lugar de origen
            case "2":
              // Type "2" is the origin stop: tapping it calls the passenger's phone, and an empty
              // number only shows a warning.
              string telef = item.SC_Stop_Telef;
              if (!string.IsNullOrEmpty(telef))
              {
                // Strips spaces, parentheses and hyphens before dialing; for example "(55)
                // 123-4567" becomes "551234567".
                telef = telef.Replace(" ", "");
                telef = telef.Replace("(", "");
                telef = telef.Replace(")", "");
                telef = telef.Replace("-", "");

                // iOS opens a tel: URI, Android uses the Essentials PhoneDialer with specific
                // alerts for its errors, and any other platform does nothing.
                if (DeviceInfo.Platform.ToString() == "iOS")
                {
                  Device.OpenUri(new Uri(string.Format("tel:{0}", telef)));
                }
                else if (DeviceInfo.Platform.ToString() == "Android")
                {
                  try
                  {
                    PhoneDialer.Open(telef);
                  }
                  catch (ArgumentNullException anEx)
                  {
                    // Number was null or white space
                    await DisplayAlert("Precaución", "No Existe numero telefonico para llamar.", "OK");
                  }
                  catch (FeatureNotSupportedException ex)
                  {
                    // Phone Dialer is not supported on this device.
                    await DisplayAlert("Precaución", "Marcación de llamada no se permite en este dispositivo.", "OK");


                  }
                  catch (Exception ex)
                  {
                    // Other error has occurred.
                    await DisplayAlert("Precaución", "Error desconocido:" + ex.ToString(), "OK");
                  }
                }
              }
              else
              {
                await DisplayAlert("Precaución", "No Existe teléfono para el pasajero. ", "OK");

              }

              break;
            // Paradas intermedias
            default:
              // Every other stop type shows ConfirmaDialog with relabeled buttons, so its Cancel
              // result carries the "Marcar Parada Manualmente" text.
              ConfirmaDialog.ProceedText = "Cancelar";
              ConfirmaDialog.CancelText = "Marcar Parada Manualmente";
              var myRsp = await ConfirmaDialog.ShowAsync();
              // Choosing that option navigates to NewEstadoServicioPage with the stop's SC_Stop_ID
              // as the id query parameter.
              if (myRsp == ShowPopUp.ButtonOptions.Cancel)
              {
                await Shell.Current.GoToAsync($"{nameof(NewEstadoServicioPage)}?id={item.SC_Stop_ID}");
              }
              break;
          }
        }
        catch (Exception er)
        {

          dialogoAlert.ProceedText = "Stoppage ListView";
          dialogoAlert.Message = DateTime.Now + " Excepcion - stoppagesListView_Tapped: " + er.Message;
          try
          {
            dialogoAlert.Message += " - stoppagesListView_Tapped_item: " + JsonConvert.SerializeObject(item).ToString();
          }
          catch { }
          await dialogoAlert.ShowAsync();
        }
        ServiceWaitingAnimation.IsVisible = false;
        ServiceWaitingAnimation.IsPlaying = false;
        isBusy = false;
      }
    }

    //Evento de arrastre de ListView debido a límite de DX.
    private void stoppagesListView_Drop(object sender, DevExpress.XamarinForms.CollectionView.DropItemEventArgs e) {
      // Converts the drop location into a visible index so it can be compared with the index of
      // the dragged item.
      var destiny = this.stoppagesListView.GetVisibleIndex(e.DropLocation);

      System.Diagnostics.Debug.WriteLine($"From {e.DragItemPosition.ItemIndex},{e.DragItemPosition.GroupIndex}, to: {destiny.ItemIndex}, {destiny.GroupIndex}");

      // Swaps the two entries instead of moving one. For example, dragging index 0 onto index 2 in
      // A,B,C,D gives C,B,A,D. Only ItemIndex is used; GroupIndex appears only in the debug line
      // above.
      var forReorder = item.stopServices;
      var newValue = forReorder[e.DragItemPosition.ItemIndex];
      var oldValue = forReorder[destiny.ItemIndex];
      forReorder[e.DragItemPosition.ItemIndex] = oldValue;
      forReorder[destiny.ItemIndex] = newValue;

      item.stopServices = forReorder;

      // Sends the reordered stops for myServicio through Servicios1 without awaiting the call, so
      // the drop handler returns before the update finishes.
      Servicios1.ActualizarParadasAsync(myServicio, item.stopServices);
    }
	}

}
