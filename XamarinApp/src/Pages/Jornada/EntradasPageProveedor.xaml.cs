using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.Services.Helpers;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntradasPageProveedor : ContentPage
    {
        /// <summary>
        /// One record per booking, rebuilt by CrearRegistros on each load;
        /// lookups scan the whole list and keep the last entry whose IdDesglose matches.
        /// </summary>
        List<RegistroDesglose> RegistroDesgloses = new List<RegistroDesglose>();
        Service Servicio;

        List<Desglose> Desgloses;
        /// <summary>
        /// Subset of Desgloses whose record is not yet registered; this is what listaHoteles shows
        /// by default.
        /// </summary>
        List<Desglose> DesglosesMostrar;

        /// <summary>
        /// Totals are summed from the bookings and the confirmed counts from registered records;
        /// their difference is the pending text, e.g. 5 adults booked and 3 confirmed gives "Faltan
        /// : 2 Adultos".
        /// </summary>
        int TotalAd;
        int ConfirmadoAd;
        int TotalNi;
        int ConfirmadoNi;
        int TotalBb;
        int ConfirmadoBb;
        /// <summary>
        /// Blocks the swipe and checkbox handlers while OnAppearing is loading data.
        /// </summary>
        bool Cargando = false;

        public EntradasPageProveedor(Service Servicio)
        {
            this.Servicio = Servicio;

            InitializeComponent();
        }

        /// <summary>
        /// Runs on every appearance and again after each confirmation, recomputing all counters and
        /// the shown list from scratch.
        /// </summary>
        protected override async void OnAppearing()
        {
            Cargando = true;
            try
            {

                Desgloses = await AppService.GetDesgloses(Servicio.Id); //Lista de desgloses
                //Carga lista de desgloses a mostrar
                DesglosesMostrar = new List<Desglose>();
                //Crea los registros de todos los desgloses si no existen
                await CrearRegistros();
                //inicializamos variables
                TotalAd = 0;
                // Counters are reset because this method runs repeatedly on the same page
                // instance.
                TotalNi = 0;
                TotalBb = 0;
                ConfirmadoAd = 0;
                ConfirmadoNi = 0;
                ConfirmadoBb = 0;
                lblObservaciones.Text = "";
                foreach (var desg in Desgloses)
                {
                    TotalAd += desg.PaxAdultos;
                    TotalNi += desg.PaxNinos;
                    TotalBb += desg.PaxBebes;
                    RegistroDesglose registroDesglose = null;
                    // Finds the record for this booking; CrearRegistros has just added one for
                    // every booking.
                    foreach (var des in RegistroDesgloses)
                    {
                        if (des.IdDesglose == desg.Id)
                        {
                            registroDesglose = des;
                        }
                    }
                    // Confirmed counts use the record's pax values, not the booking's, so an
                    // edited record changes the pending totals.
                    if (registroDesglose.IsRegistrado)
                    {
                        ConfirmadoAd += registroDesglose.PaxAdultos;
                        ConfirmadoNi += registroDesglose.PaxNinos;
                        ConfirmadoBb += registroDesglose.PaxBebes;
                    }
                    if (!registroDesglose.IsRegistrado) //Si no sale en la lista de confirmar el hotel
                    {
                        DesglosesMostrar.Add(desg);
                    }

                    //OBSERVACIONES
                    if (lblObservaciones.Text.Contains(desg.NumVuelo) == false)
                    {
                        // Contains is a substring test on the label text, so each flight number is
                        // appended once with a " , " separator, e.g. "X1" gives "X1 , ".
                        lblObservaciones.Text += desg.NumVuelo + " , ";
                    }

                }

                //HORAS Y OBSERVACIONES
                lblHoraServicio.Text = Servicio.HoraMostrar;
                lblHoraVuelo.Text = Servicio.HoraPrimerVuelo.ToShortTimeString();

                // With no service notes the label is cleared, dropping the flight numbers gathered
                // above; otherwise the notes follow them, e.g. "X1 , " plus "Late" gives "X1 ,
                // Late".
                if (Servicio.Observaciones == null || Servicio.Observaciones.Length == 0)
                {
                    lblObservaciones.Text = "";
                }
                else
                {
                    lblObservaciones.Text += Servicio.Observaciones;

                }

                //Comprueba hoteles confirmados
                listaHoteles.ItemsSource = DesglosesMostrar;
                // Shown only after the loop, so it reflects every booking, registered or not.
                lblPaxPendiente.Text = $"Faltan : {TotalAd - ConfirmadoAd} Adultos, {TotalNi - ConfirmadoNi} Niños , {TotalBb - ConfirmadoBb} Bebés";
            }
            catch (Exception e)
            {
                // Errors are only reported through AppService; the page stays with whatever was
                // set before the failure.
                AppService.EnviarError("Error al cargar página de entradas", $" Excepcion : {e}");
            }
            finally
            {

                Cargando = false;
            }
        }


        /// <summary>
        /// For each booking, uses the stored record when AppService has one, otherwise builds an
        /// in-memory record with IsRegistrado false that is not saved here. Stops are fetched per
        /// booking by its header id and matched on pickup code.
        /// </summary>
        async Task CrearRegistros()
        {
            RegistroDesgloses.Clear();
            foreach (var Desg in Desgloses)
            {
                List<Stoppage> Stoppages = await AppService.GetAllStoppages(Desg.IdAlbaranCabecera);

                RegistroDesglose Registro;

                var register = await AppService.GetRegistroByDesglose(Desg.Id);
                if (register != null)
                {
                    RegistroDesgloses.Add(register);
                }
                else
                {
                    Registro = new RegistroDesglose();
                    Registro.IdCabecera = Desg.IdAlbaranCabecera;
                    Registro.IdConductor = Servicio.IdConductor;
                    Registro.IdDesglose = Desg.Id;
                    //Obtiene el Id de la parada
                    foreach (Stoppage stop in Stoppages)
                    {
                        // The first stop with the same pickup code supplies IdParada; if none
                        // matches, IdParada keeps its default.
                        if (stop.CodigoPuntoRecogida == Desg.CodigoPuntoRecogida)
                        {
                            Registro.IdParada = stop.Id;
                            break;
                        }
                    }
                    Registro.PaxAdultos = Desg.PaxAdultos;
                    Registro.PaxNinos = Desg.PaxNinos;
                    Registro.PaxBebes = Desg.PaxBebes;
                    Registro.Bicicletas = Desg.Bicicletas;
                    Registro.Golf = Desg.Golf;
                    Registro.SillaBebes = Desg.SillaBebes;
                    Registro.SillaRuedas = Desg.SillaRuedas;
                    Registro.NombreCliente = Desg.NombreCliente;
                    Registro.CodigoPuntoRecogida = Desg.CodigoPuntoRecogida;
                    Registro.SillaNinos = Desg.SillaNinos;
                    Registro.Elevador = Desg.Elevador;
                    Registro.ClienteAgencia = Desg.ClienteAgencia;
                    // Unconfirmed, so OnAppearing keeps this booking in the shown list.
                    Registro.IsRegistrado = false;
                    RegistroDesgloses.Add(Registro);
                }

            }
        }

        /// <summary>
        /// Back image returns to the previous page.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        /// <summary>
        /// Confirms one booking from its swipe item: refreshes or creates its record, requires a
        /// location, saves locally, pushes online and may finish the stop.
        /// </summary>
        async void ConfirmarCliente_Invoked(object sender, DevExpress.XamarinForms.CollectionView.SwipeItemTapEventArgs e)
        {
            //Bloquea el boton para que no se pulse dos veces
            if (Cargando)
            {
                return;
            }
            LoadingPopup loading = new LoadingPopup("Confirmando cliente...");
            try
            {

                Navigation.ShowPopup(loading);

                // The swipe item's BindingContext is the Desglose of the swiped row.
                var sendNote = (DevExpress.XamarinForms.CollectionView.SwipeItem)sender;
                if (sendNote == null)
                {
                    return;
                }
                Desglose Desg = sendNote.BindingContext as Desglose;
                if (Desg == null)
                {
                    return;
                }
                // An existing stored record is updated in place so its IsRegistrado state decides
                // between update and insert below.
                var Registro = await AppService.GetRegistroByDesglose(Desg.Id);
                //Guardando paradas en lista
                List<Stoppage> Stoppages = await AppService.GetAllStoppages(Desg.IdAlbaranCabecera);
                if (Registro == null)
                {
                    Registro = new RegistroDesglose();
                }

                //Crea el registro del desglose en local
                Registro.IdCabecera = Desg.IdAlbaranCabecera;
                Registro.IdConductor = Servicio.IdConductor;
                Registro.IdDesglose = Desg.Id;
                //Obtiene el Id de la parada
                foreach (Stoppage stop in Stoppages)
                {
                    if (stop.CodigoPuntoRecogida == Desg.CodigoPuntoRecogida)
                    {
                        Registro.IdParada = stop.Id;
                    }
                }
                Registro.PaxAdultos = Desg.PaxAdultos;
                Registro.PaxNinos = Desg.PaxNinos;
                Registro.PaxBebes = Desg.PaxBebes;
                Registro.Bicicletas = Desg.Bicicletas;
                Registro.Golf = Desg.Golf;
                Registro.SillaBebes = Desg.SillaBebes;
                Registro.SillaRuedas = Desg.SillaRuedas;
                Registro.NombreCliente = Desg.NombreCliente;
                Registro.CodigoPuntoRecogida = Desg.CodigoPuntoRecogida;
                Registro.SillaNinos = Desg.SillaNinos;
                Registro.Elevador = Desg.Elevador;
                try
                {

                    // Location is mandatory for confirming; on failure the alert is shown and the
                    // method returns before anything is saved or pushed.
                    var Geoloc = await GeolocationService.GetCurrentLocation();
                    Registro.LAT = Geoloc.Latitude.ToString();
                    Registro.LON = Geoloc.Longitude.ToString();
                }
                catch (Exception)
                {
                    await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin la localización habilitada", "Cerrar");
                    loading.CloseThis();
                    return;
                }
                // Timestamp of the confirmation, taken after the location is obtained.
                Registro.FechaHora = DateTime.Now;

                // A record already registered is updated; a new one is flagged on both record and
                // booking and inserted locally.
                if (Registro.IsRegistrado)
                {
                    await AppService.actualizarDesglose(Registro);
                }
                else
                {
                    Registro.IsRegistrado = true;
                    Desg.IsRegistrado = true;
                    await AppService.registrarDesglose(Registro);
                }
                List<RegistroDesglose> desgloses = new List<RegistroDesglose>
            {
                Registro
            };
                // The push takes a list, so the single record is wrapped in one.
                await AppService.pushRegistroDesgloseProveedor(desgloses); //Haciendo el update en online

                // Only services whose description contains "salida", in any letter case, try to
                // close the stop.
                if (Servicio.DescServicio.ToLower().Contains("salida"))
                {
                    var stoppage = Stoppages.Where(s => s.Id == Registro.IdParada).FirstOrDefault();
                    //Buscar si ya esta confirmado el hotel de ida y vuelta en caso de que ya haya un registrado con esa parada se confirma la entrada y si es todo profesional actualiza
                    foreach (var RegComprobar in RegistroDesgloses)
                    {
                        if (RegComprobar.IdDesglose == Registro.IdDesglose)
                        {
                            RegComprobar.IsRegistrado = true;
                        }
                    }
                    bool Confirmado = true;
                    //Comprueba que no quede ningun cliente sin confirmar
                    var RegistrosComprobar = RegistroDesgloses.Where(r => r.IdParada == Registro.IdParada).ToList();
                    foreach (var RegistroComprobado in RegistrosComprobar)
                    {
                        if (RegistroComprobado.IsRegistrado == false)
                        {
                            Confirmado = false;
                        }
                    }
                    // The stop is finished only if it exists among the fetched stops and all its
                    // records are confirmed.
                    if (stoppage != null && Confirmado)
                    {
                        await FinalizarParada(stoppage);
                    }
                }
                // Reloads list and counters; called without await, so the finally block can run
                // before the reload ends.
                OnAppearing();
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al confirmar cliente en EntradasPage", $"Exepción : {ex}");
            }
            finally
            {
                // Closes the popup; OnAppearing clears its own load flag when it ends.
                loading.CloseThis();
            }
        }

        /// <summary>
        /// Marks the stop done, builds its log, saves any signature image as
        /// "{IdCabecera}-{IdParada}.jpg" in the FotosFirmas folder, then stores the log and the
        /// updated stop, in that order.
        /// </summary>
        private async Task FinalizarParada(Stoppage stoppage)
        {

            stoppage.IsStopaggeDone = true;

            var log = await CrearStoppageLog(stoppage);

            Stream photoStream = null;
            if (stoppage.ImageStream != null)
            {
                photoStream = new MemoryStream(stoppage.ImageStream);
            }
            if (photoStream != null)
            {
                // Rewinds the stream before it is handed to the file service.
                photoStream.Position = 0;

                var fileService = DependencyService.Get<IFileService>();
                fileService.SavePicture($"{log.IdCabecera}-{log.IdParada}.jpg", photoStream, "FotosFirmas");
            }
            await AppService.logStoppage(log);
            await AppService.updateStopagge(stoppage);
        }

        /// <summary>
        /// Fills a stop log with ids, the driver, summed pax from ContabilizarPax and, when
        /// available, the location; unlike confirming, a missing location does not stop it. Event
        /// codes are set only when the service has ApiBooking.
        /// </summary>
        private async Task<StoppageLog> CrearStoppageLog(Stoppage stoppage)
        {
            StoppageLog log = new StoppageLog();
            log.IdCabecera = stoppage.IdAlbaranCabecera;
            log.IdParada = stoppage.Id;
            log.IdConductor = AppService.GetConductor().IDconductor;
            log.FechaHora = DateTime.Now;

            log = ContabilizarPax(log);
            if (stoppage.ImageStream != null)
            {
                log.ImageStream = stoppage.ImageStream;
            }
            log.Notas = "";
            if (GeolocationService.IsLocationAvailable())
            {
                var locationLog = await GeolocationService.GetCurrentLocation();
                log.LAT = locationLog.Latitude.ToString();
                log.LON = locationLog.Longitude.ToString();
            }

            log.DateCreated = DateTime.Now;
            //Eventos
            if (Servicio.ApiBooking == true)
            {

                // Only adults, children, babies, golf and bikes count here; if they sum to zero
                // the stop is logged as a no-show and returned at once.
                if (log.Ad + log.Ni + log.Bb + log.Golf + log.Bici == 0)
                {
                    log.evento = Eventos.CLIENTE_NO_PRESENTADO;
                    return log;
                }
                //Eventos de fin de parada
                //Si es entrada la parada de ida osea de salida osea: el recogida del proveedor

                if (Servicio.DescServicio.ToLower().Contains("salida"))
                {
                    // "salida" services get two events joined with a comma.
                    log.evento = $"{Eventos.LLEGADA_A_RECOGIDA},{Eventos.DIRGIENDOSE_A_DEJADA}";
                }
            }

            return log;
        }

        /// <summary>
        /// Adds the counts of every in-memory record with the log's stop id, registered or not, to
        /// the log and returns the same object.
        /// </summary>
        StoppageLog ContabilizarPax(StoppageLog log)
        {
            List<RegistroDesglose> Registros = RegistroDesgloses.Where(rd => rd.IdParada == log.IdParada).ToList();
            foreach (var RegistroDesglose in Registros)
            {
                log.Ad += RegistroDesglose.PaxAdultos;
                log.Ni += RegistroDesglose.PaxNinos;
                log.Bb += RegistroDesglose.PaxBebes;
                log.Bici += RegistroDesglose.Bicicletas;
                log.Elevador += RegistroDesglose.Elevador;
                log.Golf += RegistroDesglose.Golf;
                log.SillaBebes += RegistroDesglose.SillaBebes;
                log.SillaNinos += RegistroDesglose.SillaNinos;
                log.SillaRuedas += RegistroDesglose.SillaRuedas;
            }
            return log;
        }

        /// <summary>
        /// Opens the stop editor for the swiped booking, passing all stops of the service and the
        /// stop matching its pickup code.
        /// </summary>
        private async void ModificarCliente_Invoked(object sender, DevExpress.XamarinForms.CollectionView.SwipeItemTapEventArgs e)
        {
            try
            {

                if (Cargando)
                {
                    return;
                }

                var sendNote = (DevExpress.XamarinForms.CollectionView.SwipeItem)sender;
                Desglose desglose = sendNote.BindingContext as Desglose;

                // Stops are fetched by the service id here, not by the booking's header id as in
                // the other handlers.
                List<Stoppage> Stoppages = await AppService.GetAllStoppages(Servicio.Id);

                Stoppage StoppageDesglose = null;
                foreach (Stoppage Stoppage in Stoppages)
                {
                    // Last matching stop wins; StoppageDesglose stays null when none matches.
                    if (Stoppage.CodigoPuntoRecogida == desglose.CodigoPuntoRecogida)
                    {
                        StoppageDesglose = Stoppage;
                    }
                }
                List<Desglose> Desglosess = new List<Desglose>
            {
                desglose
            };
                //Pasar los datos a la página de nueva parada
                NewStoppagePageProveedor parada = new NewStoppagePageProveedor(Stoppages, StoppageDesglose, Servicio);
                await Navigation.PushAsync(parada);
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al abrir página de modificar cliente", $"Excepción : {ex}");
            }
        }

        /// <summary>
        /// Switches listaHoteles between the unregistered subset and the full list.
        /// </summary>
        private void checkVerTodos_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            try
            {
                if (Cargando)
                {
                    return;
                }

                // Unchecking removes registered bookings from DesglosesMostrar; bookings confirmed
                // since the last load also drop out.
                if (!checkVerTodos.IsChecked) //Al desmarcar ver todos
                {
                    foreach (var Desg in Desgloses)
                    {
                        RegistroDesglose registroDesglose = null;
                        foreach (var des in RegistroDesgloses)
                        {
                            if (des.IdDesglose == Desg.Id)
                            {
                                registroDesglose = des;
                            }
                        }
                        if (registroDesglose.IsRegistrado)
                        {

                            if (DesglosesMostrar.Contains(Desg))
                            {
                                DesglosesMostrar.Remove(Desg);
                            }
                            // Copies the booking's agency text onto its record.
                            registroDesglose.ClienteAgencia = Desg.ClienteAgencia;
                        }
                    }
                    // Reassigned so the collection view picks up the changed list.
                    listaHoteles.ItemsSource = DesglosesMostrar;

                }
                else //Al seleccionar ver todos
                {
                    foreach (var Desg in Desgloses)
                    {
                        RegistroDesglose registroDesglose = null;
                        foreach (var des in RegistroDesgloses)
                        {
                            if (des.IdDesglose == Desg.Id)
                            {
                                registroDesglose = des;
                            }
                        }
                        // Registered bookings turn green, or yellow when the record's adult count
                        // differs from the booking's, e.g. 4 booked and 3 recorded; unregistered
                        // ones keep their current colour.
                        if (registroDesglose.IsRegistrado)
                        {
                            Desg.ColorEstado = "#9BCD9B"; //Verde
                            if (registroDesglose.PaxAdultos != Desg.PaxAdultos)
                            {
                                Desg.ColorEstado = "#d9d200"; //Amarillo
                            }
                        }


                    }
                    // The full list includes confirmed bookings, shown with their status colours.
                    listaHoteles.ItemsSource = Desgloses;
                }
            }
            catch (Exception ex)
            {
                // Errors are only reported; the list keeps its previous source.
                AppService.EnviarError("Error al seleccionar ver todos en EntradasPage", $"Excepción : {ex}");
                return;
            }

        }
    }
}
