/*
 * Builds a driver's view of one stop: when the page appears it loads the stop's booking lines,
 * turns each into a registration row, and then decides from the service and stop state which
 * lists, buttons and fields are usable. ConfigurarDesgloses fills RegistroDesgloses and the
 * running totals, and CargarLayout relies on that list already existing. Both list views are bound
 * to that same list, so the plus/minus handlers change the counts on the shared row objects and
 * keep the matching total in step. The Cargando flag blocks every tap handler until loading has
 * finished.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using XamarinApp.Services;
using XamarinApp.Pages.Jornada;
using System.Linq;
using XamarinApp.Models;
using System.Threading.Tasks;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewStoppagePageProveedor : ContentPage
    {
        /// <summary>
        /// True only while OnAppearing runs; each tap handler returns immediately while it is set,
        /// so no count or navigation change can race the load.
        /// </summary>
        bool Cargando;
        Stoppage Stoppage;
        /// <summary>
        /// The stops in this run. IsAnotherStoppageBefore compares Stoppage against its position in
        /// this list, so the list order decides which stops count as earlier.
        /// </summary>
        List<Stoppage> Stoppages;
        List<Desglose> Desgloses;
        List<RegistroDesglose> RegistroDesgloses;
        Service Servicio;
        /// <summary>
        /// Running sums over all rows, per passenger type and extra item. They are reset in
        /// ConfigurarDesgloses, added to in ContabilizarRegistro and moved by one in each
        /// plus/minus handler.
        /// </summary>
        int TotalAd, TotalNi, TotalBb, TotalBici, TotalGolf, TotalSillaRuedas, TotalSillaBebe, TotalSillaNinos, TotalElevadores;
        /// <summary>
        /// When false, each supplement field of a row is shown only if its count is above zero;
        /// when true, every supplement field is shown.
        /// </summary>
        bool MostrarSuplementos;
        /// <summary>
        /// Chooses which of the sign and photo buttons CargarLayout shows when the stop already has
        /// an image.
        /// </summary>
        internal bool Firmado;

        public NewStoppagePageProveedor(List<Stoppage> Stoppages, Stoppage Stoppage, Service Service)
        {
            InitializeComponent();

            this.Stoppages = Stoppages;
            this.Stoppage = Stoppage;
            Servicio = Service;
        }

        /// <summary>
        /// async void, so callers cannot await the load. Any exception is logged with the driver's
        /// id and never reaches the UI. Both early returns still pass through finally, so Cargando
        /// is cleared even when the page has nothing to show.
        /// </summary>
        protected override async void OnAppearing()
        {
            Cargando = true;
            try
            {
                // With either value missing, base.OnAppearing is never reached and the lists keep
                // no items source.
                if (Servicio == null)
                    return;
                if (Stoppage == null)
                    return;

                // Booking lines are fetched for this pickup point and delivery header before
                // anything else, because ConfigurarDesgloses iterates them.
                Desgloses = await AppService.GetDesglosesByParada(Stoppage.CodigoPuntoRecogida, Stoppage.IdAlbaranCabecera);
                base.OnAppearing();

                // Order matters: CargarLayout loops over RegistroDesgloses, which only exists
                // after ConfigurarDesgloses has run.
                await ConfigurarDesgloses();
                await CargarLayout();
                // The editable and read-only lists share one list instance, so a count changed in
                // one is the value the other shows.
                desgloseListView.ItemsSource = RegistroDesgloses;
                disabledDesgloseListView.ItemsSource = RegistroDesgloses;
            }
            catch (Exception e)
            {
                AppService.EnviarError($"Error al cargar NewStoppagePageProveedor del conductor {AppService.GetConductor().IDconductor}", $"Exception:{e}");
            }
            finally
            {
                Cargando = false;
            }
        }

        /// <summary>
        /// Fills the header labels, then decides visibility in layers where later blocks override
        /// earlier ones. The booking row is hidden only when both the flight number and the booking
        /// are null or empty: a flight of "" with a null booking hides it, while a booking "R1"
        /// with no flight shows it. isServiceStarted is awaited three times with the same id, one
        /// per block.
        /// </summary>
        async Task CargarLayout()
        {
            // Both times are shown as 24-hour hour and minute, for example 07:05.
            FechaHoraRecogidaLabel.Text = Stoppage.FechaHoraRecogida.ToString("HH:mm");
            FechaHoraVueloLabel.Text = Stoppage.FechaHoraVuelo.ToString("HH:mm");
            ReservaLabel.Text = Stoppage.Reserva;
            NumeroVueloLabel.Text = Stoppage.NumVuelo;
            DescripcionPuntoRecogidaLabel.Text = Stoppage.DescPuntoRecogida;
            ObservacionesLabel.Text = Stoppage.Observaciones;

            // Any service whose description contains "salida", in any letter case, gets the
            // departure icon; every other service gets the arrival icon.
            if (Servicio.DescServicio.ToLower().Contains("salida"))
            {
                vueloImage.Source = "vuelo_salida.png";
            }
            else
            {
                vueloImage.Source = "vuelo_entrada.png";
            }
            if (Stoppage.IsStopaggeDone)
            {
                navTitle.Text = "Parada Finalizada";
            }
            else
            {
                navTitle.Text = "Parada";
            }

            // The connectivity icon reflects the state at load time only; nothing on this page
            // refreshes it afterwards.
            bool connected = await ConnectivityService.IsConnectionAvailableAsync();

            if (connected)
                conexionIcon.Source = "connected.png";
            else
                conexionIcon.Source = "notConnected.png";

            //LOCALIZADOR-RESERVA
            if (Stoppage.NumVuelo == null && Stoppage.Reserva == null)
                ReservaLayout.IsVisible = false;
            else if (string.IsNullOrEmpty(Stoppage.NumVuelo) && string.IsNullOrEmpty(Stoppage.Reserva))
                ReservaLayout.IsVisible = false;
            else
                ReservaLayout.IsVisible = true;

            //Botones de firma y foto
            if (Stoppage.ImageStream != null && !Firmado)
            {
                // With an image and no signature, only the sign button is turned on; this branch
                // leaves the photo button as it was.
                SignButton.IsVisible = true;
                SignButton.IsEnabled = true;
            }
            else if (Stoppage.ImageStream != null && Firmado)
            {
                // With an image and a signature, the photo button is turned on instead; this
                // branch leaves the sign button as it was.
                PhotoButton.IsVisible = true;
                PhotoButton.IsEnabled = true;
            }
            else
            {
                // Without an image, both buttons are hidden, whatever Firmado holds.
                SignButton.IsVisible = false;
                SignButton.IsEnabled = false;
                PhotoButton.IsVisible = false;
                PhotoButton.IsEnabled = false;
            }


            //Por defecto se bloquean los campos y los botones fin
            bool isStarted = await AppService.isServiceStarted(Stoppage.IdAlbaranCabecera);
            // Locks the page if the service has not started, if an earlier stop is still pending,
            // or if this stop is done. The notes entry is only ever made read-only here; otherwise
            // it keeps its markup setting.
            if (!isStarted || IsAnotherStoppageBefore() || Stoppage.IsStopaggeDone)
            {
                PhotoButton.IsVisible = false;
                PhotoButton.IsEnabled = false;
                FinalizarParadaButton.IsVisible = false;
                FinalizarParadaButton.IsEnabled = false;
                notasEntry.IsReadOnly = true;
                SignButton.IsVisible = false;
                SignButton.IsEnabled = false;
            }

            bool startService = await AppService.isServiceStarted(Stoppage.IdAlbaranCabecera);
            // Unlike the block above, this condition does not check IsStopaggeDone, so a finished
            // stop inside a running service that is not done gets the photo button back.
            if (startService && !IsAnotherStoppageBefore() && !Servicio.IsServiceDone)
            {
                PhotoButton.IsVisible = true;
                PhotoButton.IsEnabled = true;
            }

            //Se activan los desgloses, los botones y el campo de notas
            bool isStarted2 = await AppService.isServiceStarted(Stoppage.IdAlbaranCabecera);
            // In a started, unfinished service the editable list and finish button are offered.
            // The exception is a departure service with a pending earlier stop: pickups must then
            // go in order, so only the read-only list is shown. An arrival service does not wait
            // for earlier stops here.
            if (isStarted2 && !Servicio.IsServiceDone)
            {

                if (IsAnotherStoppageBefore() && Servicio.DescServicio.ToLower().Contains("salida"))
                {
                    disabledDesgloseListView.IsVisible = true;
                    desgloseListView.IsVisible = false;
                }
                else
                {
                    disabledDesgloseListView.IsVisible = false;
                    desgloseListView.IsVisible = true;
                    FinalizarParadaButton.IsVisible = true;
                    FinalizarParadaButton.IsEnabled = true;
                }
            }
            else
            {
                // A service that has not started, or is already done, always shows the read-only
                // list.
                disabledDesgloseListView.IsVisible = true;
                desgloseListView.IsVisible = false;
            }

            // A finished stop never shows the finish button, even when the block above turned it
            // on.
            if (Stoppage.IsStopaggeDone)
            {
                FinalizarParadaButton.IsVisible = false;
                FinalizarParadaButton.IsEnabled = false;
            }


            //Al cargar comprueba si hay algún pax sin registar y si es así deshabilitará el botón pasar parada
            foreach (RegistroDesglose registro in RegistroDesgloses)
                if (!registro.IsRegistrado)
                {
                    // One row not yet registered is enough to hide the finish button. With no rows
                    // at all, the loop does nothing and the button keeps the state set above.
                    FinalizarParadaButton.IsVisible = false;
                    FinalizarParadaButton.IsEnabled = false;
                    break;
                }
        }

        /// <summary>
        /// Returns true when a stop placed before this one in Stoppages is not done. Example: list
        /// [A Orden 1 done, B Orden 2 pending, C Orden 3]; for C the position is 2, B is pending,
        /// so the result is true; for A it is false at once, because A holds the lowest Orden.
        /// </summary>
        bool IsAnotherStoppageBefore()
        {
            long OrderFirstStoppage;
            // First throws on an empty list. CargarLayout calls this method after its own try has
            // started, so that exception is logged by OnAppearing's catch.
            OrderFirstStoppage = Stoppages.OrderBy(s => s.Orden).First().Orden;

            // IndexOf returns -1 when this stop is not in the list, so the loop below is skipped
            // and the result is false.
            int posicion = Stoppages.IndexOf(Stoppage);

            if (Stoppage.Orden == OrderFirstStoppage)
                return false;

            for (int i = 0; i < posicion; i++)
            {
                Stoppage element = Stoppages[i];
                if (!element.IsStopaggeDone)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the rows from scratch on every appearance, so totals and rows never carry over
        /// from an earlier visit. Each booking line costs one awaited lookup, done one after
        /// another in the order of Desgloses.
        /// </summary>
        async Task ConfigurarDesgloses()
        {
            RegistroDesgloses = new List<RegistroDesglose>();
            TotalAd = 0; TotalNi = 0; TotalBb = 0; TotalBici = 0; TotalGolf = 0; TotalSillaRuedas = 0; TotalSillaBebe = 0; TotalSillaNinos = 0; TotalElevadores = 0;
            foreach (Desglose desglose in Desgloses)
            {
                RegistroDesglose registro = await AppService.GetRegistroByDesglose(desglose.Id);
                // A booking line with no stored row gets a fresh row built from the line's own
                // counts.
                if (registro == null)
                {
                    NuevoRegistro(desglose);
                }
                else
                {
                    // Stored rows that are registered are coloured green and take the current
                    // agency text from the booking line. Unregistered stored rows keep their
                    // stored colour and agency text.
                    if (registro.IsRegistrado)
                    {
                        registro.ColorEstado = "#9BCD9B";
                        registro.ClienteAgencia = desglose.ClienteAgencia;
                    }
                    ContabilizarRegistro(registro);
                }
            }
        }

        /// <summary>
        /// Copies counts, names and ids from the booking line into a new row marked as not
        /// registered. The method only adds the row to the in-memory list; it does not save it.
        /// </summary>
        void NuevoRegistro(Desglose desglose)
        {
            RegistroDesglose registro = new RegistroDesglose();
            //Rellenamos campos
            registro.IdCabecera = desglose.IdAlbaranCabecera;
            registro.IdDesglose = desglose.Id;
            registro.IdConductor = AppService.GetConductor().IDconductor;
            registro.IdParada = Stoppage.Id;
            registro.PaxAdultos = desglose.PaxAdultos;
            registro.PaxNinos = desglose.PaxNinos;
            registro.PaxBebes = desglose.PaxBebes;
            registro.Bicicletas = desglose.Bicicletas;
            registro.Golf = desglose.Golf;
            registro.SillaBebes = desglose.SillaBebes;
            registro.SillaRuedas = desglose.SillaRuedas;
            registro.SillaNinos = desglose.SillaNinos;
            registro.NombreCliente = desglose.NombreCliente;
            registro.CodigoPuntoRecogida = desglose.CodigoPuntoRecogida;
            registro.Elevador = desglose.Elevador;
            registro.IsRegistrado = false;
            registro.ColorEstado = desglose.ColorEstado;
            registro.ClienteAgencia = desglose.ClienteAgencia;

            // The new row is counted and listed exactly like a stored one.
            ContabilizarRegistro(registro);
        }

        /// <summary>
        /// Adds the row's counts to the totals, sets which supplement fields the row shows, and
        /// appends the row. Example with MostrarSuplementos false: SillaBebes 2 and Golf 0 give
        /// SillaBebesMostrar true and GolfMostrar false. It needs RegistroDesgloses to have been
        /// created by ConfigurarDesgloses first.
        /// </summary>
        void ContabilizarRegistro(RegistroDesglose registro)
        {
            TotalAd += registro.PaxAdultos;
            TotalNi += registro.PaxNinos;
            TotalBb += registro.PaxBebes;
            TotalBici += registro.Bicicletas;
            TotalGolf += registro.Golf;
            TotalSillaBebe += registro.SillaBebes;
            TotalSillaRuedas += registro.SillaRuedas;
            TotalSillaNinos += registro.SillaNinos;
            TotalElevadores += registro.Elevador;

            if (!MostrarSuplementos)
            {
                registro.SillaBebesMostrar = registro.SillaBebes > 0 ? true : false;
                registro.SillaRuedasMostrar = registro.SillaRuedas > 0 ? true : false;
                registro.SillaNinosMostrar = registro.SillaNinos > 0 ? true : false;
                registro.BicicletasMostrar = registro.Bicicletas > 0 ? true : false;
                registro.ElevadorMostrar = registro.Elevador > 0 ? true : false;
                registro.GolfMostrar = registro.Golf > 0 ? true : false;
            }
            else
            {
                registro.SillaBebesMostrar = MostrarSuplementos;
                registro.SillaRuedasMostrar = MostrarSuplementos;
                registro.SillaNinosMostrar = MostrarSuplementos;
                registro.BicicletasMostrar = MostrarSuplementos;
                registro.ElevadorMostrar = MostrarSuplementos;
                registro.GolfMostrar = MostrarSuplementos;
            }


            this.RegistroDesgloses.Add(registro);


        }

        /// <summary>
        /// Taps during loading are ignored. PopAsync is not awaited, so a navigation failure is not
        /// caught here.
        /// </summary>
        void Back_Tapped(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            Navigation.PopAsync();
        }

        /// <summary>
        /// Only exceptions that AbrirMapa throws before returning reach this catch; they are logged
        /// with the driver's id.
        /// </summary>
        void Location_Tapped(object sender, EventArgs e)
        {
            try
            {
                if (Cargando)
                    return;
                AbrirMapa();
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al abrir localización del conductor {AppService.GetConductor().IDconductor}", $"Exception:{exception}");
            }
        }

        /// <summary>
        /// Each count handler follows one pattern: the tapped button's binding context is its row,
        /// the row's count changes by one, the row's label is updated directly from the new value,
        /// and the matching total moves by the same amount.
        /// </summary>
        void menosAdultos_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                // A direct cast: a sender of another type throws, and the exception is caught and
                // logged below. The null check only covers a null sender.
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                // Counts never go below zero. A tap at zero changes neither the row nor the total.
                if (desglose.PaxAdultos == 0)
                    return;

                desglose.PaxAdultos--;
                // The label is looked up by name from the button's own name scope, meaning the
                // template of the tapped row, so only that row's text changes.
                item.FindByName<Label>("nAdultsText").Text = desglose.PaxAdultos.ToString();
                TotalAd--;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al restar adultos a la parada", $"Exception: {exception}");
            }
        }

        void masAdultos_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                // Increments have no upper limit; the count is taken exactly as the driver enters
                // it.
                desglose.PaxAdultos++;
                item.FindByName<Label>("nAdultsText").Text = desglose.PaxAdultos.ToString();
                TotalAd++;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al añadir adultos a la parada", $"Exception: {exception}");
            }
        }

        void menosNinos_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                // Same floor at zero as for adults, so TotalNi cannot fall because of a row that
                // is already empty.
                if (desglose.PaxNinos == 0)
                    return;

                desglose.PaxNinos--;
                item.FindByName<Label>("nKidsText").Text = desglose.PaxNinos.ToString();
                TotalNi--;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al restar niños a la parada", $"Exception: {exception}");
            }
        }

        void masNinos_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                // Child count and TotalNi rise together, so the total stays the sum of the
                // children in all rows.
                desglose.PaxNinos++;
                item.FindByName<Label>("nKidsText").Text = desglose.PaxNinos.ToString();
                TotalNi++;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al añadir niños a la parada", $"Exception: {exception}");
            }
        }

        void menosBebes_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                // Babies also stop at zero.
                if (desglose.PaxBebes == 0)
                    return;

                desglose.PaxBebes--;
                item.FindByName<Label>("nBabiesText").Text = desglose.PaxBebes.ToString();
                TotalBb--;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al restar bebes a la parada", $"Exception: {exception}");
            }
        }

        void masBebes_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                desglose.PaxBebes++;
                item.FindByName<Label>("nBabiesText").Text = desglose.PaxBebes.ToString();
                TotalBb++;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al añadir bebés a la parada", $"Exception: {exception}");
            }
        }

        void menosGolf_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                // Golf bags stop at zero, like the passenger counts.
                if (desglose.Golf == 0)
                    return;

                desglose.Golf--;
                item.FindByName<Label>("nGolfText").Text = desglose.Golf.ToString();
                TotalGolf--;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al restar Golf a la parada", $"Exception: {exception}");
            }
        }

        void masGolf_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                desglose.Golf++;
                item.FindByName<Label>("nGolfText").Text = desglose.Golf.ToString();
                TotalGolf++;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al añadir Golf a la parada", $"Exception: {exception}");
            }
        }

        void menosBici_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                // Bicycles stop at zero.
                if (desglose.Bicicletas == 0)
                    return;

                desglose.Bicicletas--;
                item.FindByName<Label>("nBikesText").Text = desglose.Bicicletas.ToString();
                TotalBici--;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al restar Bicis a la parada", $"Exception: {exception}");
            }
        }

        void masBicis_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                // Note the method name masBicis, plural, unlike menosBici; the markup's Clicked
                // handlers must use these exact names.
                desglose.Bicicletas++;
                item.FindByName<Label>("nBikesText").Text = desglose.Bicicletas.ToString();
                TotalBici++;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al añadir Bicis a la parada", $"Exception: {exception}");
            }
        }

        void menosSillaRuedas_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                // Wheelchairs stop at zero.
                if (desglose.SillaRuedas == 0)
                    return;

                desglose.SillaRuedas--;
                item.FindByName<Label>("nRuedasText").Text = desglose.SillaRuedas.ToString();
                TotalSillaRuedas--;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al restar silla ruedas a la parada", $"Exception: {exception}");
            }
        }

        void masSillaRuedas_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                // Raising a wheelchair count does not change SillaRuedasMostrar; the visibility
                // flags are set only while the rows are built.
                desglose.SillaRuedas++;
                item.FindByName<Label>("nRuedasText").Text = desglose.SillaRuedas.ToString();
                TotalSillaRuedas++;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al añadir silla ruedas a la parada", $"Exception: {exception}");
            }
        }

        /// <summary>
        /// Same pattern for baby seats: no change at zero, otherwise the row count, its label and
        /// TotalSillaBebe all drop by one.
        /// </summary>
        void menosSillaBebes_Clicked(object sender, EventArgs e)
        {
            if (Cargando)
                return;
            try
            {
                var item = (ImageButton)sender;
                if (item == null)
                    return;
                var desglose = item.BindingContext as RegistroDesglose;
                if (desglose == null)
                    return;

                if (desglose.SillaBebes == 0)
                    return;

                desglose.SillaBebes--;
                item.FindByName<Label>("nSillaBebesText").Text = desglose.SillaBebes.ToString();
                TotalSillaBebe--;
            }
            catch (Exception exception)
            {
                AppService.EnviarError($"Error al restar silla bebes a la parada", $"Exception: {exception}");
            }
        }
    }
}
