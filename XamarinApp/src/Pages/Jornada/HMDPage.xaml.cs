/*
 * Builds a driver's day-summary screen in code and fills it from the day's HMD values that
 * AppService.GetHMD fetches, each time the page appears; the connection icon is set then too.
 * The constructor builds the controls and calls SetDatosUI, which needs the label fields that
 * InitializeComponent assigns, so placeholders show until the values arrive. The menu icon opens
 * the side menu and the button downloads the day's control sheet.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Services;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HMDPage : ContentPage
    {

        public HMDPage()
        {
            InitializeComponent();

            SetDatosUI();

        }

        public HMDPage(DateTime fecha) : this()
        {
            this.fecha = fecha;
        }

        /// <summary>
        /// The day shown; without one, it is the structure date of the loaded services.
        /// </summary>
        DateTime? fecha;

        /// <summary>
        /// The day's HMD values by key, or null when that day has none; SetDatosUI picks its
        /// branch from it.
        /// </summary>
        Dictionary<string, string> _HMD;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            conexionIcon.Source = await ConnectivityService.IsConnectionAvailableAsync() ? "connected.png" : "notConnected.png";
            try
            {
                if (fecha == null)
                {
                    var servicios = await AppService.GetAllServices();
                    fecha = servicios.Count > 0 ? servicios[0].FechaEstructura : DateTime.Today;
                }
                _HMD = await AppService.GetHMD(fecha.Value);
            }
            catch (Exception)
            {
                // The server answers 404 for a day without HMD, which shows the placeholders.
                _HMD = null;
            }
            SetDatosUI();
        }

        private Label lblTitle;
        private Image conexionIcon;
        private StackLayout layoutConDescanso;
        private Label labelInicioJornadaDesc;
        private Label labelInicioDescanso;
        private Label labelFinDescanso;
        private Label labelFinJornadaDesc;
        private StackLayout layoutSinDescanso;
        private Label labelInicioJornada;
        private Label labelFinJornada;
        private Label lblHorasTrabajadas;
        private Label labelHorasTrabajadas;
        private Label lblHorasDisponibilidad;
        private Label labelHorasDisponibilidad;
        private Label lblMinutosMantenimiento;
        private Label labelMinutosMantenimiento;
        private Label lblMinutosFinalizacion;
        private Label labelMinutosFinalizacion;
        private Label lblTotalJornada;
        private Label labelTotalJornada;
        private Label lblBicicletas;
        private Label labelBicicletas;
        private Label labelMaletas;
        private Label labelDietas;
        private Label lblSillasElevadores;
        private Label labelSillasElevadores;
        private Label lblSillasPmr;
        private Label labelSillasPMR;
        private Label lblEquipajeEspecial;
        private Label labelEquipajeEspecial;
        private Label lblKms;
        private Label labelKms;
        private Button HojaControlButton;

        /// <summary>
        /// Builds the whole view tree in code and assigns every label, layout and button field that
        /// SetDatosUI writes to, so it must run first. Fields created with visible false start
        /// hidden, but SetDatosUI still fills their text. On iOS only, the page gets 40 units of
        /// top padding and 20 of bottom padding.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "Horas Maletas Dietas";
            NavigationPage.SetHasNavigationBar(this, false);
            Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 40, 0, 20) : default(Thickness);

            var contenido = new StackLayout { BackgroundColor = Color.White };

            // Cabecera
            var cabecera = new StackLayout
            {
                BackgroundColor = Color.DodgerBlue,
                Padding = new Thickness(20, 10),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            var menuIcon = new Image
            {
                Source = "menus.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            var menuTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            menuTap.Tapped += TapGestureRecognizer_Tapped;
            menuIcon.GestureRecognizers.Add(menuTap);
            cabecera.Children.Add(menuIcon);

            lblTitle = new Label
            {
                Text = "HMD",
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End
            };
            cabecera.Children.Add(lblTitle);

            conexionIcon = new Image
            {
                Source = "connected.png",
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            cabecera.Children.Add(conexionIcon);

            contenido.Children.Add(cabecera);

            // Jornada con descanso
            layoutConDescanso = new StackLayout { IsVisible = false };
            layoutConDescanso.Children.Add(CrearLabel("Primer Corte : ", true));

            var primerCorte = new StackLayout { Orientation = StackOrientation.Horizontal };
            primerCorte.Children.Add(CrearLabel("Desde : "));
            labelInicioJornadaDesc = CrearLabel(null);
            primerCorte.Children.Add(labelInicioJornadaDesc);
            primerCorte.Children.Add(CrearLabel("Hasta : "));
            labelInicioDescanso = CrearLabel(null);
            primerCorte.Children.Add(labelInicioDescanso);
            layoutConDescanso.Children.Add(primerCorte);

            layoutConDescanso.Children.Add(CrearLabel("Segundo Corte : ", true));

            var segundoCorte = new StackLayout { Orientation = StackOrientation.Horizontal };
            segundoCorte.Children.Add(CrearLabel("Desde : "));
            labelFinDescanso = CrearLabel(null);
            segundoCorte.Children.Add(labelFinDescanso);
            segundoCorte.Children.Add(CrearLabel("Hasta : "));
            labelFinJornadaDesc = CrearLabel(null);
            segundoCorte.Children.Add(labelFinJornadaDesc);
            layoutConDescanso.Children.Add(segundoCorte);

            contenido.Children.Add(layoutConDescanso);

            // Jornada sin descanso
            layoutSinDescanso = new StackLayout { IsVisible = false };
            layoutSinDescanso.Children.Add(CrearLabel("Primer Corte : ", true));

            var corteUnico = new StackLayout { Orientation = StackOrientation.Horizontal };
            corteUnico.Children.Add(CrearLabel("Desde : "));
            labelInicioJornada = CrearLabel(null);
            corteUnico.Children.Add(labelInicioJornada);
            corteUnico.Children.Add(CrearLabel("Hasta : "));
            labelFinJornada = CrearLabel(null);
            corteUnico.Children.Add(labelFinJornada);
            layoutSinDescanso.Children.Add(corteUnico);

            contenido.Children.Add(layoutSinDescanso);

            // Resumen
            lblHorasTrabajadas = CrearLabel("Horas Trabajadas : ", true);
            contenido.Children.Add(lblHorasTrabajadas);
            labelHorasTrabajadas = CrearLabel(null);
            contenido.Children.Add(labelHorasTrabajadas);

            lblHorasDisponibilidad = CrearLabel("Horas Disponibilidad : ", true, false);
            contenido.Children.Add(lblHorasDisponibilidad);
            labelHorasDisponibilidad = CrearLabel(null, false, false);
            contenido.Children.Add(labelHorasDisponibilidad);

            lblMinutosMantenimiento = CrearLabel("Minutos Mantenimiento : ", true);
            contenido.Children.Add(lblMinutosMantenimiento);
            labelMinutosMantenimiento = CrearLabel(null);
            contenido.Children.Add(labelMinutosMantenimiento);

            lblMinutosFinalizacion = CrearLabel("Minutos Finalizacion : ", true);
            contenido.Children.Add(lblMinutosFinalizacion);
            labelMinutosFinalizacion = CrearLabel(null);
            contenido.Children.Add(labelMinutosFinalizacion);

            lblTotalJornada = CrearLabel("Horas Jornada : ", true);
            contenido.Children.Add(lblTotalJornada);
            labelTotalJornada = CrearLabel(null);
            contenido.Children.Add(labelTotalJornada);

            lblBicicletas = CrearLabel("Bicicletas : ", true);
            contenido.Children.Add(lblBicicletas);
            labelBicicletas = CrearLabel(null);
            contenido.Children.Add(labelBicicletas);

            contenido.Children.Add(CrearLabel("Maletas : ", true));
            labelMaletas = CrearLabel(null);
            contenido.Children.Add(labelMaletas);

            contenido.Children.Add(CrearLabel("Dietas : ", true));
            labelDietas = CrearLabel(null);
            contenido.Children.Add(labelDietas);

            lblSillasElevadores = CrearLabel("Sillas / Elevadores : ", true, false);
            contenido.Children.Add(lblSillasElevadores);
            labelSillasElevadores = CrearLabel(null, false, false);
            contenido.Children.Add(labelSillasElevadores);

            lblSillasPmr = CrearLabel("Sillas PMR : ", true, false);
            contenido.Children.Add(lblSillasPmr);
            labelSillasPMR = CrearLabel(null, false, false);
            contenido.Children.Add(labelSillasPMR);

            lblEquipajeEspecial = CrearLabel("Equipaje Especial : ", true, false);
            contenido.Children.Add(lblEquipajeEspecial);
            labelEquipajeEspecial = CrearLabel(null, false, false);
            contenido.Children.Add(labelEquipajeEspecial);

            lblKms = CrearLabel("Kms : ", true, false);
            contenido.Children.Add(lblKms);
            labelKms = CrearLabel(null, false, false);
            contenido.Children.Add(labelKms);

            HojaControlButton = new Button
            {
                Text = "Descargar Hoja Control",
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(20, 5),
                Padding = new Thickness(1),
                BackgroundColor = Color.Black,
                TextColor = Color.White,
                HeightRequest = 40,
                IsVisible = true
            };
            HojaControlButton.Clicked += HojaControl_Clicked;
            contenido.Children.Add(HojaControlButton);

            Content = new ScrollView { Content = contenido };
        }

        /// <summary>
        /// With text null, the label keeps the default Label text until SetDatosUI assigns it.
        /// Every label shares 20-point gray text and a left and top margin of 10; for example,
        /// CrearLabel("Kms : ", true, false) returns a bold label that is hidden.
        /// </summary>
        private static Label CrearLabel(string text, bool negrita = false, bool visible = true)
        {
            var label = new Label
            {
                FontSize = 20,
                TextColor = Color.Gray,
                Margin = new Thickness(10, 10, 0, 0)
            };
            if (text != null)
                label.Text = text;
            if (negrita)
                label.FontAttributes = FontAttributes.Bold;
            if (!visible)
                label.IsVisible = false;
            return label;
        }

        /// <summary>
        /// Shows the day's HMD values when there are any, else placeholders. The totals go by the
        /// names of the month's totals (see HistoricoHMD) and the times by those of the day's
        /// register (RegistroHMD), shown as HH:mm; a value the day lacks shows its placeholder.
        /// </summary>
        private void SetDatosUI()
        {
            if (_HMD != null)
            {
                labelInicioJornada.Text = Hora("FechaInicioJornada");
                labelFinJornada.Text = Hora("FechaFinJornada");
                labelInicioDescanso.Text = Hora("FechaInicioDescanso");
                labelFinDescanso.Text = Hora("FechaFinDescanso");
                labelHorasTrabajadas.Text = Dato("TotalHoras", "--:--");
                labelHorasDisponibilidad.Text = Dato("TotalHorasDisponibilidad", "--:--");
                labelMinutosMantenimiento.Text = Dato("TotalMantenimiento", "--:--");
                labelMinutosFinalizacion.Text = Dato("TotalFinalizacion", "--:--");
                labelTotalJornada.Text = Dato("TotalHorasJornada", "--:--");

                labelBicicletas.Text = Dato("TotalBicicletas", "0");
                labelMaletas.Text = Dato("TotalMaletas", "0");
                labelDietas.Text = Dato("TotalDietas", "0");
                labelSillasElevadores.Text = Dato("TotalSillasElevadores", "0");
                labelSillasPMR.Text = Dato("TotalSillaPMR", "0");
                labelEquipajeEspecial.Text = Dato("TotalEquipajeEspecial", "0");
                labelKms.Text = Dato("TotalKms", "0");
            }
            else
            {
                // With no record at all, time fields show "--:--" and counters show "0".
                labelInicioJornada.Text = "--:--";
                labelFinJornada.Text = "--:--";
                labelInicioDescanso.Text = "--:--";
                labelFinDescanso.Text = "--:--";
                labelHorasTrabajadas.Text = "--:--";
                labelHorasDisponibilidad.Text = "--:--";
                labelMinutosMantenimiento.Text = "--:--";
                labelMinutosFinalizacion.Text = "--:--";
                labelTotalJornada.Text = "--:--";

                labelBicicletas.Text = "0";
                labelMaletas.Text = "0";
                labelDietas.Text = "0";
                labelSillasElevadores.Text = "0";
                labelSillasPMR.Text = "0";
                labelEquipajeEspecial.Text = "0";
                labelKms.Text = "0";
            }
            // A day with a break shows its two spans, any other day its single span.
            layoutConDescanso.IsVisible = labelInicioDescanso.Text != "--:--";
            layoutSinDescanso.IsVisible = !layoutConDescanso.IsVisible;
            labelInicioJornadaDesc.Text = labelInicioJornada.Text;
            labelFinJornadaDesc.Text = labelFinJornada.Text;
        }

        private string Dato(string clave, string vacio)
        {
            return _HMD.TryGetValue(clave, out string valor) && valor != null ? valor : vacio;
        }

        private string Hora(string clave)
        {
            return DateTime.TryParse(Dato(clave, null), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime hora) ? hora.ToString("HH:mm") : "--:--";
        }

        private async void HojaControl_Clicked(object sender, EventArgs e)
        {
            try
            {
                string path = await AppService.GetHojaControl(fecha ?? DateTime.Today);
                await Navigation.PushAsync(new PdfPage(path));
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al descargar hoja de control", "Exception:" + ex);
                await DisplayAlert("Error", "Error al intentar conseguir el PDF", "Ok");
            }
        }

        private void DetalleTrabajo_Tapped(object sender, EventArgs e)
        {
        }

        private void HMD_Tapped(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns to the previous page on the navigation stack. The PopAsync call is not awaited.
        /// </summary>
        private void JornadaLaboral_Tapped(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        /// <summary>
        /// Wired to the menu icon in the header, so each tap opens the side menu.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            App.masterDetail.IsPresented = true;
        }
    }
}
