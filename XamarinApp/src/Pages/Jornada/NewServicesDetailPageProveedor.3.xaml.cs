/*
 * Builds a driver's route-sheet page in code and loads the stop list for one service from the
 * remote API when the page is constructed. The parameterised constructor also keeps the ticket,
 * segment, stop detail and driver it receives. It caches the passenger's pickup coordinates in
 * Preferences, which GetGeolocationPasajero then reads back into puntoInicial. The end-of-service
 * button uses the stop detail's route code, a cached JSON setting and local stores to choose
 * between opening an entries page and sending the passenger location. Local stores also supply the
 * outsource code and the entries roadmap, and drag-and-drop on the stop list toggles a shuffle
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using DevExpress.XamarinForms.CollectionView;
using Matcha.BackgroundService;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using XamarinApp.Constants;
using XamarinApp.Models;
using XamarinApp.Pages.Parkings;
using XamarinApp.Services;
using XamarinApp.Stores;
using XamarinApp.Views;
using Constants = XamarinApp.Pages.Encuestas.CuestionarioTicket.Constants;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XamarinApp.ViewModels;


namespace XamarinApp.Pages.Jornada
{
	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class NewServicesDetailPageProveedor : ContentPage
	{

		private List<Parking> parkings= new List<Parking>();

		/// <summary>
		/// Because this is async void, the constructors and Info_Clicked start it without waiting.
		/// It fetches the route sheet for the view model's pasajeroTicketID, binds copies of each
		/// row to the collection view, and then runs the pending-counter check. A fetch exception
		/// is written to the debug output rather than escaping to the synchronization context.
		/// </summary>
		private async void setStoppages()
        {
			try
			{
				var results = await ServiceApi.Instance.RestGetHojaRutaAsync(newServicesDetailProveedorViewModel.pasajeroTicketID);
				if (results.Any())
				{
					// Select is lazy, so ItemsSource receives a deferred query. The field-by-field
					// copies are built when the collection view enumerates it, and a new set is
					// built on each enumeration.
					stoppagesListView.ItemsSource = results
						.Select(s => new DoPickUpTascSitios_Get()
						{
						    Tasc_ID = s.Tasc_ID,
					        REN_Servicio = s.REN_Servicio,
							Tasc_Hora = s.Tasc_Hora,
							RUTP_DesRuta = s.RUTP_DesRuta,
							desCompletaOrigen = s.desCompletaOrigen,
							desCompletaDestino = s.desCompletaDestino,
							PROGRAMACION = s.PROGRAMACION,
							CIAB_NomCia = s.CIAB_NomCia,
							TIPS_DesTipServ = s.TIPS_DesTipServ,
							REN_Pax = s.REN_Pax,
							REN_PaxLisFin = s.REN_PaxLisFin,
							REN_ObsFinal = s.REN_ObsFinal,
							VD_CodHojaRuta = s.VD_CodHojaRuta,
							VD_DesHojaRuta = s.VD_DesHojaRuta,
							REN_ObsGeneral = s.REN_ObsGeneral,
							TasaDolares = s.TasaDolares,
							RUTP_Correlativo = s.RUTP_Correlativo,
							REN_Correlativo = s.REN_Correlativo,
							CIAB_Codigo = s.CIAB_Codigo,
							desAgencia = s.desAgencia,
							sitioTaxi = s.sitioTaxi,
							tieneLetreros = s.tieneLetreros,
							cantSmbTip = s.cantSmbTip,
							colorBackground = s.colorBackground,
							colorBorder = s.colorBorder,
							colorFont = s.colorFont,
							TIPS_DesTipServAcortado = s.TIPS_DesTipServAcortado,
							horaMostrar = s.horaMostrar,
							REN_MovilLetrero = s.REN_MovilLetrero,
							REN_OTV_ID_New = s.REN_OTV_ID_New,
							REN_Referencia = s.REN_Referencia,
							TotalPax = s.TotalPax,
							NroLetreros = s.NroLetreros,
							REN_CGB_ID = s.REN_CGB_ID,
							Vuelos = s.Vuelos,
							REN_Motivo = s.REN_Motivo,
							TIPS_Codigo = s.TIPS_Codigo,
							Estado = s.Estado,
							HasStoppages = s.HasStoppages

						});

				}
				else
				{
					// Clearing the source on an empty result keeps stops from an earlier load from
					// staying on screen.
					stoppagesListView.ItemsSource = null;
				}

			}
			catch (Exception ex)
			{
				// The exception is written to the debug output as text, and the two steps below
				// are skipped.
				System.Diagnostics.Debug.WriteLine("Error al intentar obtener los datos " + ex);
				return;

			}
			// The flag is cleared before the pause, so the 4-second block happens at most once per
			// page. Both constructors set isFirst to false before calling this method.
			if (this.isFirst == true)
			{
				this.isFirst = false;
				Thread.Sleep(4000);
			}
			await this.ValidarContadorPendiente();
			// This is reset only after the pending-counter check completes without throwing.
			this.ValidateGettingHojaRuta = false;
		}

		/// <summary>
		/// Unlike the other constructor, this one leaves OD, Segmentos, DetalleSegmento and
		/// Conductor unset and writes no passenger coordinates. GetGeolocationPasajero therefore
		/// reads whatever values Preferences already holds, or 0.0.
		/// </summary>
		public NewServicesDetailPageProveedor()
        {
			this.prueba = 0;
			Preferences.Set("PRUEBA", 0);


			// Every control is created here, so the control accesses below must come after this
			// call.
			this.InitializeComponent();

			conexionIcon.StyleId = "conexionIcon";

			this.isFirst = false;
			// This call is not awaited, so the constructor goes on while the fetch is still
			// running.
			setStoppages();
			LoadCurrentLocationGetJornada();
			this.getGeolocation = true;
			GetGeolocationPasajero();
			lblLugarPresentacion.Text = "Lugar";
			// The container check gets this page's Navigation and the view model's terminado
			// value, and it starts without being awaited.
			ContenedorDatos isValidContenedor = new ContenedorDatos(this.Navigation, newServicesDetailProveedorViewModel.terminado);
			isValidContenedor.isValidContenedorAsync();
			this.isValidContenedor = true;
		}
		public ContenedorDatos cd;

		public NewServicesDetailPageProveedor(Ticket otp, TicketSegPas ticketSegPasajeros, DoPickUpTascSitios_Get doPickUpTascSitios_Get_Dto, Conductor conductorDto)
		{
			OD = otp;
			Segmentos = new List<TicketSegPas>();
			Segmentos.Add(ticketSegPasajeros);
			DetalleSegmento = doPickUpTascSitios_Get_Dto;
			Conductor = conductorDto;

			this.InitializeComponent();

			// A blank REN_PaxLisFin empties the label. For example, "12" with REN_ObsFinal "2
			// bajan antes" shows "Personas Finales: 12" on one line and the observation on the
			// next.
			if (DetalleSegmento.REN_PaxLisFin == null || DetalleSegmento.REN_PaxLisFin.Trim() == "")
			{
				totalPax.StyleId = "totalPax";
				totalPax.Text = "";
			}
			else
			{
				totalPax.StyleId = "totalPax";
				totalPax.Text = "Personas Finales: " + DetalleSegmento.REN_PaxLisFin + Environment.NewLine;
				totalPax.Text += DetalleSegmento.REN_ObsFinal;
			}
			// Segmentos[0] is the ticketSegPasajeros argument. double.Parse reads the strings
			// using the invariant culture, and null or empty strings store 0.0 instead.
			if (!string.IsNullOrEmpty(Segmentos[0].PUP_Longitud) && !string.IsNullOrEmpty(Segmentos[0].PUP_Latitud))
			{
				Xamarin.Essentials.Preferences.Set("PASAJEROLONGITUD", double.Parse(Segmentos[0].PUP_Longitud, CultureInfo.InvariantCulture));
				Xamarin.Essentials.Preferences.Set("PASAJEROLATITUD", double.Parse(Segmentos[0].PUP_Latitud, CultureInfo.InvariantCulture));
			}
			else
			{
				Xamarin.Essentials.Preferences.Set("PASAJEROLONGITUD", (double)0.0);
				Xamarin.Essentials.Preferences.Set("PASAJEROLATITUD", (double)0.0);
			}


			this.prueba = 0;
			// The counter is reset both on the field and under the "PRUEBA" key in Preferences.
			Preferences.Set("PRUEBA", 0);

			EndRoadEstado();

			conexionIcon.StyleId = "conexionIcon";

			this.isFirst = false;
			setStoppages();
			LoadCurrentLocationGetJornada();
			this.getGeolocation = true;
			GetGeolocationPasajero();
			lblLugarPresentacion.Text = "Lugar";
			ContenedorDatos isValidContenedor = new ContenedorDatos(this.Navigation, newServicesDetailProveedorViewModel.terminado);
			isValidContenedor.isValidContenedorAsync();
			this.isValidContenedor = true;
		}

		Location puntoInicial = null;

		/// <summary>
		/// This must run after the constructor writes the PASAJERO keys, otherwise it reads stale
		/// or 0.0 values. Clearing getGeolocation stops GetLocationChanged from forwarding
		/// positions, so the constructor's preceding assignment to true has no lasting effect.
		/// </summary>
		private async void GetGeolocationPasajero()
		{
			var locator = CrossGeolocator.Current;

			puntoInicial = new Location();

			puntoInicial.Latitude = Preferences.Get("PASAJEROLATITUD", 0.0);

			puntoInicial.Longitude = Preferences.Get("PASAJEROLONGITUD", 0.0);

			this.getGeolocation = false;

		}

		public async void Volver_Tapped(object sender, EventArgs args)
		{
			// Handle the tap
			await Navigation.PopAsync();
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			System.Diagnostics.Debug.WriteLine($"OnSizeAllocated: width = {width}, height = {height}");
		}

		public async void showAlert()
		{
			await this.DisplayAlert("Cannot perform operation",
			      "Close to your destination to complete the service :(",
			 "Ok");
		}

		public async void showEntradasAlert()
		{
			await this.DisplayAlert("Entradas",
				  "No tiene Entradas.",
			 "Ok");
		}

		public async void showAlert(string texto, string titulo)
		{
			await this.DisplayAlert(titulo,
				  texto,
			 "Ok");
		}

		/// <summary>
		/// The call to SendLocationPasajero is not awaited, so the handler returns before the
		/// location is sent.
		/// </summary>
		public async void StartServiceButton_Clicked(object sender, EventArgs e)
		{
			this.SendLocationPasajero();
		}

		/// <summary>
		/// The segment id comes from OD.REN_ID when OD is set, otherwise from
		/// DetalleSegmento.REN_ID. The method returns the matching local Jornada's RENOSP_Codigo,
		/// or "" when there is no match.
		/// </summary>
		public string descargarServicio()
		{
			string codigoOutSource = "";
			string ticketSegmentoId = "";
			if(OD != null)
			{
				ticketSegmentoId = OD.REN_ID;
			}
			else
			{
				ticketSegmentoId = DetalleSegmento.REN_ID;
			}
			if (ReadJornadaLocal(ticketSegmentoId) != null)
			{
				Jornadum jornadum = ReadJornadaLocal(ticketSegmentoId);
				codigoOutSource = jornadum.RENOSP_Codigo;
			}

			return codigoOutSource;
		}

		/// <summary>
		/// Only a non-null DetalleSegmento whose VD_CodHojaRuta contains "CAE", compared after
		/// ToUpper, reaches the entries logic; for example, "xcae01" becomes "XCAE01" and matches.
		/// Every other case goes straight to SendLocationPasajero.
		/// </summary>
		public async void EndServiceButton_Clicked(object sender, EventArgs e)
		{
			if (DetalleSegmento != null)
			{
				if (DetalleSegmento.VD_CodHojaRuta != null)
				{
					if (DetalleSegmento.VD_CodHojaRuta.ToUpper().Contains("CAE"))
					{
						var storesEntradas = await this.storeEntradas.FindAll();



						// Both the default "No" and an empty string mean no setting is cached.
						string setting = Preferences.Get("SETTINGJSONLISTADOENTRADASLOCAL", "No");
						if (setting == "" || setting == "No")
						{

						}
						else
						{
							var settings = Newtonsoft.Json.JsonConvert.DeserializeObject<List<listadoEntradasSetting>>(setting);
							// Only the device manufacturer is trimmed; each Empresa value is only
							// uppercased.
							if (settings.Where(x => x.Empresa.ToUpper() == CrossDeviceInfo.Current.manufacturer.ToUpper().Trim()).Any())
							{
								this.nuevasEntradasPage = new NuevasEntradasPage(Segmentos, this.descargarServicio(), DetalleSegmento, Conductor, "");
								this.nuevasEntradasPage.Title = "Entradas";
								await this.Navigation.PushModalAsync(this.nuevasEntradasPage);

								// A manufacturer match opens the entries page without checking the
								// local entries store below.
								return;
							}
						}
						if (storesEntradas.Any())
						{
							this.nuevasEntradasPage = new NuevasEntradasPage(Segmentos, this.descargarServicio(), DetalleSegmento, Conductor, "");
							this.nuevasEntradasPage.Title = "Entradas";
							await this.Navigation.PushModalAsync(this.nuevasEntradasPage);
						}
						else
						{
							await this.SendLocationPasajero();
						}
					}
					else
					{
						await this.SendLocationPasajero();
					}
				}
				else
				{
					await this.SendLocationPasajero();
				}
			}
			else
			{
				await this.SendLocationPasajero();
			}
		}
		public async void SetParkingButton_Clicked(object sender, EventArgs e)
		{
			await this.SendLocationParking();
		}

		/// <summary>
		/// The shared view model is passed to the farewell page, which is pushed modally.
		/// </summary>
		public async void DespedirButton_Clicked(object sender, EventArgs e)
        {
			DespedirPasajeroPage despedirPasajeroPage = new DespedirPasajeroPage(newServicesDetailProveedorViewModel);
			despedirPasajeroPage.Title = "Despedir";
			await this.Navigation.PushModalAsync(despedirPasajeroPage);
		}

		private Boolean ejecutado = false;

		/// <summary>
		/// Both branches behave the same way: they open the roadmap page when a local roadmap
		/// record exists and show the "No tiene Entradas" alert otherwise.
		/// </summary>
		public async void EntradasButton_Clicked(object sender, EventArgs e)
		{
			if (DetalleSegmento != null)
			{
				var storeStoppages = await this.store.FindStoppagesAsync();
				if (ReadEntradasRoadmapLocal() != null)
				{
					EntradasRoadmapPage entradasRoadmapPage = new EntradasRoadmapPage();
					entradasRoadmapPage.Title = "Entradas";
					await this.Navigation.PushModalAsync(entradasRoadmapPage);
				}
				else
				{
					showEntradasAlert();
				}
			}
			else
			{
				if ((ReadEntradasRoadmapLocal() != null))
				{
					EntradasRoadmapPage entradasRoadmapPage = new EntradasRoadmapPage();
					entradasRoadmapPage.Title = "Entradas";
					await this.Navigation.PushModalAsync(entradasRoadmapPage);
				}
				else
				{
					showEntradasAlert();
				}
			}

		}

		private async void LoadCurrentLocationGetJornada()
		{
			var locator = CrossGeolocator.Current;
		}
		/// <summary>
		/// This is a linear scan that returns the first Jornada whose TicketPasajeroId matches, or
		/// null when the store is empty or nothing matches.
		/// </summary>
		private Jornadum ReadJornadaLocal(string getTicketPasajeroId)
		{
			Jornadum jornadumreturn = null;
			var storesJ = _mrvp_DataBase.ReadAllJornada();
			if (storesJ.Any())
			{
				foreach (var x in storesJ)
				{
					if (x.TicketPasajeroId == getTicketPasajeroId)
					{
						jornadumreturn = x;
						break;
					}
					else
					{
						jornadumreturn = null;
					}
				}


			}
			return jornadumreturn;
		}

		/// <summary>
		/// Returns true when any setting's CAE equals the origin description after both are
		/// uppercased, and false for an empty settings list.
		/// </summary>
		private Boolean ReadEntradasLocal()
		{
			Boolean retorno = false;
			var entradasetting = this.listadoEntradasSettingStore;
			if (entradasetting.Any())
			{
				var result = entradasetting.Where(s => s.CAE.ToUpper() == DetalleSegmento.desCompletaOrigen.ToUpper()).Select(s => new listadoEntradasSetting());
				if (result.Any())
				{
					retorno = true;
				}
				else
				{
					retorno = false;
				}
			}
			else
			{
				retorno = false;
			}
			return retorno;
		}

		/// <summary>
		/// The loop copies only the first stored record and then breaks, so the result is null only
		/// when the store is empty.
		/// </summary>
		private EntradasRoadmapLocal ReadEntradasRoadmapLocal()
		{
			EntradasRoadmapLocal entradasRoadmapLocallst = null;
			var storesEntradasStoreRoadmap = this.storeEntradasRoadmap.FindAll();
			if (storesEntradasStoreRoadmap.Any())
			{
				foreach (var s in storesEntradasStoreRoadmap)
				{
					entradasRoadmapLocallst = new EntradasRoadmapLocal();
					entradasRoadmapLocallst.SiNoUsaProveedor = s.SiNoUsaProveedor;
					entradasRoadmapLocallst.TerminalTBS = s.TerminalTBS;
					entradasRoadmapLocallst.SerieApp = s.SerieApp;
					entradasRoadmapLocallst.ServiceCodeApp = s.ServiceCodeApp;
					entradasRoadmapLocallst.FlightNumberWSC = s.FlightNumberWSC;
					entradasRoadmapLocallst.residenceTransferIdWSC = s.residenceTransferIdWSC;
					break;
				}
			}
			else
			{
				entradasRoadmapLocallst = null;
			}
			return entradasRoadmapLocallst;
		}

		public void Recargar_Tapped(object sender, EventArgs args)
		{
			this.Func_Recargar_Tapped();
		}

		/// <summary>
		/// Gates GetLocationChanged. GetGeolocationPasajero sets it to false during construction.
		/// </summary>
		private bool getGeolocation = true;

		/// <summary>
		/// Each position update is passed to the platform INotificacion service as a Location, but
		/// only while getGeolocation is true.
		/// </summary>
		public void GetLocationChanged(object sender, PositionEventArgs e)
		{

			if (getGeolocation == true)
			{
				var position = e.Position;

				var location = new Location();
				location.Latitude = position.Latitude;
				location.Longitude = position.Longitude;

				DependencyService.Get<INotificacion>().locationPoints(location);
			}

		}

		/// <summary>
		/// GetServices is awaited, but setStoppages is not, so the loading indicator can hide
		/// before the stop list has been refreshed.
		/// </summary>
		public async void Info_Clicked(object sender, EventArgs args)
		{
			// Handle the tap
			UserDialogs.Instance.LoadingOfAction("Actualizando Servicios");
			UserDialogs.Instance.ShowLoading("Actualizando Servicios");

			await this.GetServices(false);
			setStoppages();
			await this.SpendMemory();
			UserDialogs.Instance.HideLoading();

		}

		public void stoppagesListView_Tap(object sender, DevExpress.XamarinForms.CollectionView.CollectionViewGestureEventArgs e)
		{
			DoPickUpTascSitios_Get R = null;

			if (sender != null)
			{
				try
				{
					R = e.Item as DoPickUpTascSitios_Get;
				}
				catch (Exception)
				{

				}

			}

		}

		/// <summary>
		/// Set to true at drag start and back to false when an item is dropped.
		/// </summary>
		private bool getShuffle = false;

		public bool GetShuffle()
		{
			return this.getShuffle;
		}

		public void SetShuffle(bool getShuffle)
		{
			this.getShuffle = getShuffle;
		}

		public void stoppagesListView_DragStart(object sender, DevExpress.XamarinForms.CollectionView.DragDropItemEventArgs args)
		{
			this.SetShuffle(true);
		}

		public void stoppagesListView_DropItem(object sender, DevExpress.XamarinForms.CollectionView.DropItemEventArgs args)
		{
			this.SetShuffle(false);
		}

		/// <summary>
		/// These fields stay null until InitializeComponent assigns them.
		/// </summary>
		private Label navTitle;
		private Image conexionIcon;
		private Image reloadIcon;
		private BoxView colorServicioHeader;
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
		private DXCollectionView stoppagesListView;
		private Label totalPax;
		private Button DespedirButton;
		private Button SetParkingButton;
		private Button EntradasButton;
		private Button StartServiceButton;
		private Button EndServiceButton;

		/// <summary>
		/// Lays out the page as a vertical stack: a blue header with back, connection, reload and
		/// info icons, then an expander with the service details, the stop collection with
		/// drag-and-drop enabled, the passenger total, and three button rows. Every action button
		/// is created hidden and disabled, so it stays unusable until other code sets IsVisible and
		/// IsEnabled. On iOS alone, the page gets 40 units of top padding and 20 of bottom padding.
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

			Label DetalleLabel() => new Label
			{
				FontSize = 15,
				VerticalOptions = LayoutOptions.Start,
				TextColor = Color.Gray
			};

			Image DetalleIcon(string source) => new Image
			{
				Source = source,
				HeightRequest = 20,
				VerticalOptions = LayoutOptions.Start
			};

			Label DetalleTitulo(string text) => new Label
			{
				Text = text,
				FontAttributes = FontAttributes.Bold,
				TextColor = Color.Gray
			};

			var volverTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			volverTap.Tapped += Volver_Tapped;
			var backIcon = new Image
			{
				Source = "back.png",
				WidthRequest = 30,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};
			backIcon.GestureRecognizers.Add(volverTap);

			navTitle = new Label
			{
				Text = "Hoja de Ruta",
				TextColor = Color.White,
				FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};

			conexionIcon = new Image
			{
				Source = "connected.png",
				WidthRequest = 30,
				HorizontalOptions = LayoutOptions.EndAndExpand
			};

			var recargarTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			recargarTap.Tapped += Recargar_Tapped;
			reloadIcon = new Image
			{
				Source = "arrowdown.png",
				WidthRequest = 30,
				HorizontalOptions = LayoutOptions.EndAndExpand
			};
			reloadIcon.GestureRecognizers.Add(recargarTap);

			var infoTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			infoTap.Tapped += Info_Clicked;
			var infoIcon = new Image
			{
				Source = "info_white.png",
				WidthRequest = 30,
				HorizontalOptions = LayoutOptions.End,
				Margin = new Thickness(5, 0, -10, 0)
			};
			infoIcon.GestureRecognizers.Add(infoTap);

			var header = new StackLayout
			{
				BackgroundColor = Color.DodgerBlue,
				Padding = new Thickness(20, 5),
				Orientation = StackOrientation.Horizontal,
				Spacing = 0,
				Margin = new Thickness(-10, 0),
				Children = { backIcon, navTitle, conexionIcon, reloadIcon, infoIcon }
			};

			colorServicioHeader = new BoxView
			{
				BackgroundColor = Color.FromRgba(0, 0, 0, 80),
				WidthRequest = 15,
				HeightRequest = 15
			};

			lblDescServicio = new Label
			{
				FontSize = 30,
				VerticalOptions = LayoutOptions.Start,
				TextColor = Color.Black
			};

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

			var expanderHeader = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				WidthRequest = 1000,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children =
				{
					lblDescServicio,
					new Image { Source = "calendar.png", HeightRequest = 20, HorizontalOptions = LayoutOptions.EndAndExpand },
					horaMostrar,
					new Image { Source = "arrow_down.png", HeightRequest = 20, HorizontalOptions = LayoutOptions.EndAndExpand }
				}
			};

			lblLugarPresentacion = DetalleLabel();
			lugarPresentacion = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { DetalleIcon("location.png"), lblLugarPresentacion }
			};

			lblDescOrigenDestino = DetalleLabel();
			descOrigenDestino = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { DetalleIcon("flag.png"), lblDescOrigenDestino }
			};

			lblBus = DetalleLabel();
			Bus = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { DetalleIcon("bus.png"), lblBus }
			};

			lblVuelos = DetalleLabel();
			Vuelos = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { DetalleIcon("avion.png"), lblVuelos }
			};

			lblObservaciones = DetalleLabel();
			Observaciones = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { DetalleTitulo("Observaciones : "), lblObservaciones }
			};

			lblReferencia = DetalleLabel();
			Referencia = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { DetalleTitulo("Referencia : "), lblReferencia }
			};

			lblLetreros = DetalleLabel();
			Letreros = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { new Image { Source = "letreros.png", WidthRequest = 20 }, lblLetreros }
			};

			expander = new Xamarin.CommunityToolkit.UI.Views.Expander
			{
				Header = expanderHeader,
				Content = new StackLayout
				{
					Children = { lugarPresentacion, descOrigenDestino, Bus, Vuelos, Observaciones, Referencia, Letreros }
				}
			};

			var servicio = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				MinimumHeightRequest = 2000,
				BackgroundColor = Color.White,
				Children = { colorServicioHeader, expander }
			};

			stoppagesListView = new DXCollectionView
			{
				AllowDragDropItems = true,
				ItemTemplate = new DataTemplate(LoadStoppageItemTemplate)
			};
			stoppagesListView.Tap += stoppagesListView_Tap;
			stoppagesListView.DragItem += (s, a) => this.SetShuffle(true);
			stoppagesListView.DropItem += stoppagesListView_DropItem;

			totalPax = new Label
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				FontSize = 16,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				FontAttributes = FontAttributes.Bold,
				TextColor = Color.Black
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
			DespedirButton.Clicked += DespedirButton_Clicked;

			var despedirLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 0, 0, 10),
				Children = { DespedirButton }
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
			SetParkingButton.Clicked += SetParkingButton_Clicked;

			EntradasButton = new Button
			{
				WidthRequest = 90,
				Text = "Vista",
				IsVisible = false,
				IsEnabled = false,
				TextColor = Color.Black,
				BackgroundColor = Color.FromRgb(178, 237, 237)
			};
			EntradasButton.Clicked += EntradasButton_Clicked;

			var parkingEntradasLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 0, 0, 10),
				Children = { SetParkingButton, EntradasButton }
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
			StartServiceButton.Clicked += StartServiceButton_Clicked;

			EndServiceButton = new Button
			{
				WidthRequest = 120,
				Text = "Fin Servicio",
				IsVisible = false,
				IsEnabled = false,
				TextColor = Color.Black,
				BackgroundColor = Color.FromRgba(255, 0, 0, 80)
			};
			EndServiceButton.Clicked += EndServiceButton_Clicked;

			var servicioButtonsLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 0, 0, 10),
				Children = { StartServiceButton, EndServiceButton }
			};

			Content = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				BackgroundColor = Color.FromRgb(235, 226, 226),
				Padding = new Thickness(10, 0),
				Children =
				{
					header,
					servicio,
					stoppagesListView,
					totalPax,
					despedirLayout,
					parkingEntradasLayout,
					servicioButtonsLayout
				}
			};
		}
	}
}
