/*
 * Builds a driver's day-summary screen in code, fills it once from the header and day records that
 * ParteService reads from the local database, and keeps a connection icon in step with a messaging
 * event. The constructor builds the controls, subscribes to the event, loads both records and then
 * calls SetDatosUI, which needs the label fields that InitializeComponent assigns. The day record
 * takes priority over the header record when both exist. The menu icon opens MenuPage and the
 * button opens HojaControlPage.
 */
using SQLite;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.BBDD;
using XamarinApp.MAT;
using XamarinApp.Model;
using XamarinApp.Modulos;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HMDPage : ContentPage
    {

        public HMDPage()
        {
            InitializeComponent();

            // The int payload of the message is ignored; the icon is chosen only from the static
            // CallCenterSQLite.callCenterSQLiteInstance flag each time the message arrives.
            MessagingCenter.Subscribe<object, int>(this, "CallCenterSQLiteEvent", (a, e) =>
            {
                conexionIcon.Source = CallCenterSQLite.callCenterSQLiteInstance ? "connected.png" : "disconnected.png";
            });

            // Both records are read once here, so the screen shows what was stored when the page
            // was created and is not refreshed by this class afterwards.
            _ServicioCabeceraResponse = ParteService.GetDatosCabeceraBBDD();
            _ServicioDia = ParteService.GetDatosDiaBBDD();

            SetDatosUI();

        }

        /// <summary>
        /// Either record may be null; SetDatosUI picks its branch from which of the two are
        /// present.
        /// </summary>
        ServicioCabeceraResponse _ServicioCabeceraResponse;
        ServicioDia _ServicioDia;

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
        /// Chooses its source in this order: the day record when both records exist, then the
        /// header record alone, then placeholders. The header alone is not used when the day record
        /// is missing.
        /// </summary>
        private void SetDatosUI()
        {
            if (_ServicioCabeceraResponse != null && _ServicioDia != null)
            {
                labelInicioJornada.Text = _ServicioDia.FechaInicioServicio.ToString("HH:mm");
                labelFinJornada.Text = _ServicioDia.FechaFinServicio.ToString("HH:mm");
                // InicioDescanso and FinDescanso are nullable, and .Value throws
                // InvalidOperationException when no break was recorded, so this branch requires
                // both break times.
                labelInicioDescanso.Text = _ServicioDia.InicioDescanso.Value.ToString("HH:mm");
                labelFinDescanso.Text = _ServicioDia.FinDescanso.Value.ToString("HH:mm");
                labelHorasTrabajadas.Text = (_ServicioDia.FechaInicioServicio.Subtract(_ServicioDia.FechaInicioConduccion)).Add(_ServicioDia.FechaFinServicio.Subtract(_ServicioDia.FechaFinConduccion)).ToString();
                // Available hours are driving time minus the break. For example, driving 07:00 to
                // 13:00 with a break from 10:00 to 10:30 gives 3:00 plus 2:30, shown as 05:30:00.
                labelHorasDisponibilidad.Text = _ServicioDia.InicioDescanso.Value.Subtract(_ServicioDia.FechaInicioConduccion).Add(_ServicioDia.FechaFinConduccion.Subtract(_ServicioDia.FinDescanso.Value)).ToString();
                labelMinutosMantenimiento.Text = _ServicioDia.DuracionMantenimiento.ToString();
                labelMinutosFinalizacion.Text = _ServicioDia.DuracionFinalizacion.ToString();
                // TimeSpan.ToString gives hh:mm:ss, so a service from 06:00 to 14:30 shows
                // 08:30:00 rather than the HH:mm format used for the times above.
                labelTotalJornada.Text = _ServicioDia.FechaFinServicio.Subtract(_ServicioDia.FechaInicioServicio).ToString();

                labelBicicletas.Text = _ServicioDia.PlazasBici.ToString();
                labelMaletas.Text = _ServicioDia.PlazasMaletas.ToString();
                labelDietas.Text = _ServicioDia.PlazasDietas.ToString();
                labelSillasElevadores.Text = _ServicioDia.PlazasElevador.ToString();
                labelSillasPMR.Text = _ServicioDia.PlazasElevador.ToString();
                labelEquipajeEspecial.Text = _ServicioDia.PlazasEquipajeEspecial.ToString();
                labelKms.Text = _ServicioDia.Km.ToString();
            }
            else if (_ServicioCabeceraResponse != null && _ServicioDia == null)
            {
                // No break times exist in the header record, so the break labels keep whatever
                // text they already have.
                labelInicioJornada.Text = _ServicioCabeceraResponse.FechaInicioServicio.ToString("HH:mm");
                labelFinJornada.Text = _ServicioCabeceraResponse.FechaFinServicio.ToString("HH:mm");
                labelHorasTrabajadas.Text = (_ServicioCabeceraResponse.FechaInicioServicio.Subtract(_ServicioCabeceraResponse.FechaInicioConduccion)).Add(_ServicioCabeceraResponse.FechaFinServicio.Subtract(_ServicioCabeceraResponse.FechaFinConduccion)).ToString();
                // With no break to subtract, available hours are the whole driving span from
                // FechaInicioConduccion to FechaFinConduccion.
                labelHorasDisponibilidad.Text = _ServicioCabeceraResponse.FechaFinConduccion.Subtract(_ServicioCabeceraResponse.FechaInicioConduccion).ToString();
                labelMinutosMantenimiento.Text = _ServicioCabeceraResponse.DuracionMantenimiento.ToString();
                labelMinutosFinalizacion.Text = _ServicioCabeceraResponse.DuracionFinalizacion.ToString();
                labelTotalJornada.Text = _ServicioCabeceraResponse.FechaFinServicio.Subtract(_ServicioCabeceraResponse.FechaInicioServicio).ToString();

                labelBicicletas.Text = _ServicioCabeceraResponse.PlazasBici.ToString();
                labelMaletas.Text = _ServicioCabeceraResponse.PlazasMaletas.ToString();
                labelDietas.Text = _ServicioCabeceraResponse.PlazasDietas.ToString();
                labelSillasElevadores.Text = _ServicioCabeceraResponse.PlazasElevador.ToString();
                labelSillasPMR.Text = _ServicioCabeceraResponse.PlazasElevador.ToString();
                labelEquipajeEspecial.Text = _ServicioCabeceraResponse.PlazasEquipajeEspecial.ToString();
                labelKms.Text = _ServicioCabeceraResponse.Km.ToString();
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
        }

        private async void HojaControl_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new HojaControlPage());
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
        /// Wired to the menu icon in the header, so each tap pushes a new MenuPage.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Navigation.PushAsync(new MenuPage());
        }
    }
}
