using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DevExpress.XamarinForms.CollectionView;
using XamarinApp.Models.Logs;
using Xamarin.CommunityToolkit.Extensions;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.Services.Helpers;
using XamarinApp.Models;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntradasPage : ContentPage
    {
        /// <summary>
        /// Passed to the constructor; its Id selects the bookings and its IdConductor goes onto
        /// every record built here.
        /// </summary>
        private Service service;
        /// <summary>
        /// Every booking of the service returned by the latest load.
        /// </summary>
        private List<Desglose> desgloses;
        private List<Desglose> desglosesMostrar;
        /// <summary>
        /// Records matched to bookings by IdDesglose; CrearRegistros appends to it, and the totals,
        /// colours and stop-closing check all read it.
        /// </summary>
        List<RegistroDesglose> registroDesgloses = new List<RegistroDesglose>();

        /// <summary>
        /// Totals add up every booking; the confirmed counters add up only registered records, and
        /// the label shows the difference. Example: 10 adults booked, registered records holding 4,
        /// gives "Faltan : 6 Adultos".
        /// </summary>
        private  int totalAd, confirmadoAd, totalNi, confirmadoNi, totalBb, confirmadoBb;

        /// <summary>
        /// True while OnAppearing runs; every handler returns early while it is set, so checkbox
        /// and swipe events raised during a load are ignored.
        /// </summary>
        private Boolean cargando;
        public EntradasPage(Models.Service service)
        {
            this.service = service;
            InitializeComponent();
        }
        /// <summary>
        /// Runs on every appearance, including the return from NewStoppagePage and the direct call
        /// after a confirmation, so all counters and lists are rebuilt from scratch.
        /// </summary>
        protected override async void OnAppearing()
        {
            cargando = true;
            try
            {
                desgloses = await AppService.GetDesgloses(service.Id);
                desglosesMostrar = new List<Desglose>();
                registroDesgloses = new List<RegistroDesglose>();
                // Must follow the fetch above, because CrearRegistros walks the freshly loaded
                // bookings.
                await CrearRegistros();

                totalAd = 0; confirmadoAd = 0;
                totalNi = 0; confirmadoNi = 0;
                totalBb = 0; confirmadoBb = 0;
                lblObservaciones.Text = "";

                foreach (var desglose in desgloses)
                {
                    totalAd += desglose.PaxAdultos;
                    totalNi += desglose.PaxNinos;
                    totalBb += desglose.PaxBebes;

                    RegistroDesglose registro = null;

                    // The scan does not stop at the first match, so the last record with this
                    // IdDesglose is the one used.
                    foreach (var reg in registroDesgloses)
                    {
                        if (reg.IdDesglose == desglose.Id)
                        {
                            registro = reg;
                        }
                    }
                    if (registro.IsRegistrado)
                    {
                        confirmadoAd += registro.PaxAdultos;
                        confirmadoNi += registro.PaxNinos;
                        confirmadoBb += registro.PaxBebes;
                    }
                    if (!registro.IsRegistrado)
                    {
                        desglosesMostrar.Add(desglose);
                    }
                    // The observations label doubles as a buffer of distinct flight numbers;
                    // checking the accumulated text skips repeats. Example: flights A, A, B give
                    // "A , B , ".
                    if (!lblObservaciones.Text.Contains(desglose.NumVuelo))
                    {
                        lblObservaciones.Text += desglose.NumVuelo + " , ";
                    }
                }
                lblHoraServicio.Text = service.HoraMostrar;
                lblHoraVuelo.Text = service.HoraPrimerVuelo.ToShortTimeString();
                // With no service observations the flight list gathered above is cleared;
                // otherwise the observations are appended after it.
                if (service.Observaciones == null || service.Observaciones.Length == 0)
                {
                    lblObservaciones.Text = "";
                }
                else
                {
                    lblObservaciones.Text += service.Observaciones;
                }
                // The pending list is bound whatever the checkbox currently shows.
                listaHoteles.ItemsSource = desglosesMostrar;
                lblPaxPendiente.Text = $"Faltan : {totalAd - confirmadoAd} Adultos , {totalNi - confirmadoNi} Niños , {totalBb - confirmadoBb} Bebés ";
            }
            catch (Exception ex)
            {
                // Failures are only reported; the labels and list keep whatever they held before.
                AppService.EnviarError("Error al cargar página de entradas", $" Excepcion : {ex}");
            }
            finally
            {
                // Cleared in finally so the handlers work again even after a failed load.
                cargando = false;
            }
        }

        /// <summary>
        /// For each booking, loads the stored record; when none exists, builds an unsaved one that
        /// copies the passenger counts and extras and has IsRegistrado false. Stops are fetched per
        /// booking through its IdAlbaranCabecera.
        /// </summary>
        private async Task CrearRegistros()
        {
            foreach (var desglose in desgloses)
            {
                var stoppages = await AppService.GetAllStoppages(desglose.IdAlbaranCabecera);
                var registro = await AppService.GetRegistroByDesglose(desglose.Id);
                if (registro != null)
                {
                    registroDesgloses.Add(registro);
                }
                else
                {
                    RegistroDesglose registroNuevo = new RegistroDesglose();
                    registroNuevo.IdCabecera = desglose.IdAlbaranCabecera;
                    registroNuevo.IdConductor = service.IdConductor;
                    registroNuevo.IdDesglose = desglose.Id;
                    // The first stop with the booking's pickup code gives IdParada; if none
                    // matches, IdParada keeps its default value.
                    foreach (var stop in stoppages)
                    {
                        if (stop.CodigoPuntoRecogida == desglose.CodigoPuntoRecogida)
                        {
                            registroNuevo.IdParada = stop.Id;
                            break;
                        }
                    }

                    registroNuevo.PaxAdultos = desglose.PaxAdultos;
                    registroNuevo.PaxNinos = desglose.PaxNinos;
                    registroNuevo.PaxBebes = desglose.PaxBebes;
                    registroNuevo.Bicicletas = desglose.Bicicletas;
                    registroNuevo.Golf = desglose.Golf;
                    registroNuevo.SillaBebes = desglose.SillaBebes;
                    registroNuevo.SillaRuedas = desglose.SillaRuedas;
                    registroNuevo.NombreCliente = desglose.NombreCliente;
                    registroNuevo.CodigoPuntoRecogida = desglose.CodigoPuntoRecogida;
                    registroNuevo.SillaNinos = desglose.SillaNinos;
                    registroNuevo.Elevador = desglose.Elevador;
                    registroNuevo.ClienteAgencia = desglose.ClienteAgencia;
                    registroNuevo.IsRegistrado = false;
                    registroDesgloses.Add(registroNuevo);
                }
            }
        }
    
    
        /// <summary>
        /// Unchecked: removes registered bookings from the pending list and rebinds it. Checked:
        /// colours registered bookings and binds every booking.
        /// </summary>
        public void OnVerTodosChecked(object sender, CheckedChangedEventArgs e)
        {
            try
            {
                if (cargando)
                {
                    return;
                }

                if (!checkVerTodos.IsChecked)
                {
                    foreach (var desglose in desgloses)
                    {
                        RegistroDesglose registro = null;

                        foreach (var reg in registroDesgloses)
                        {
                            if (reg.IdDesglose == desglose.Id)
                            {
                                registro = reg;
                            }
                        }
                        if (registro.IsRegistrado)
                        {
                            if (desglosesMostrar.Contains(desglose))
                            {
                                desglosesMostrar.Remove(desglose);
                            }
                            // Copies the booking's agency text onto its record.
                            registro.ClienteAgencia = desglose.ClienteAgencia;
                        }
                    }
                    listaHoteles.ItemsSource = desglosesMostrar;
                    return;
                }
                foreach (var desglose in desgloses)
                {
                    RegistroDesglose registro = null;

                    foreach (var reg in registroDesgloses)
                    {
                        if (reg.IdDesglose == desglose.Id)
                        {
                            registro = reg;
                        }
                    }
                    if (registro.IsRegistrado)
                    {
                        // Registered bookings turn the same green as the Confirmar swipe item, or
                        // yellow when the record's adult count differs from the booking's;
                        // unregistered bookings keep their current ColorEstado.
                        desglose.ColorEstado = "#9BCD9B";
                        if (registro.PaxAdultos != desglose.PaxAdultos)
                        {
                            desglose.ColorEstado = "#d9d200";
                        }
                    }
                }
                // The full list stays bound until the box is unchecked, which binds the pending
                // list again.
                listaHoteles.ItemsSource = desgloses;
                
            }
            catch (Exception ex)
            {
              
                AppService.EnviarError("Error al seleccionar ver todos en EntradasPage", $"Excepción : {ex}");
            }
        }

        /// <summary>
        /// Opens NewStoppagePage for the swiped booking with the stops loaded by the service Id.
        /// </summary>
        async void ModificarClientes_Invoked(object sender, SwipeItemTapEventArgs e)
        {
            try
            {
                if (cargando)
                {
                    return;
                }

                var swipeItem = (DevExpress.XamarinForms.CollectionView.SwipeItem)sender;
                Desglose desglose = swipeItem.BindingContext as Desglose;
                var stoppages = await AppService.GetAllStoppages(service.Id);
                Stoppage stopage = null;
                // Without a break the last stop with a matching pickup code wins; stopage stays
                // null if none matches.
                foreach (var s in stoppages)
                {
                    if (s.CodigoPuntoRecogida == desglose.CodigoPuntoRecogida)
                    {
                        stopage = s;
                    }
                }

                List<Desglose> desglosesL = new List<Desglose>();
                desglosesL.Add(desglose);
                Page newPage = new NewStoppagePage(stoppages, stopage, service);
                await Navigation.PushAsync(newPage);
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al abrir página de modificar cliente", $"Excepción : {ex}");
            }
        }

        /// <summary>
        /// Confirms the swiped booking: updates or creates its record from the booking, stamps
        /// location and time, saves, syncs, then may close the stop and reloads the page.
        /// </summary>
        async void ConfirmarClientes_Invoked(object sender, SwipeItemTapEventArgs e)
        {
            if (cargando)
            {
                return;
            }

            // Created before the try so both the location failure path and the finally block can
            // close it.
            LoadingPopup loadingPopup = new LoadingPopup("Confirmando cliente...");
            try
            {
                Xamarin.Forms.Application.Current.MainPage.Navigation.ShowPopup(loadingPopup);

                var swipeItem = (DevExpress.XamarinForms.CollectionView.SwipeItem)sender;
                Desglose desglose = swipeItem.BindingContext as Desglose;

                // An existing record is reused, so a second confirmation updates the stored record
                // instead of adding another.
                RegistroDesglose registroNuevo = await AppService.GetRegistroByDesglose(desglose.Id);
                var registro = registroNuevo;
                var stoppages = await AppService.GetAllStoppages(desglose.IdAlbaranCabecera);

                if (registro == null)
                {
                    registro = new RegistroDesglose();
                }
                registro.IdCabecera = desglose.IdAlbaranCabecera;
                registro.IdConductor = service.IdConductor;
                registro.IdDesglose = desglose.Id;
                // No break here: the last matching stop sets IdParada, whereas CrearRegistros
                // keeps the first.
                foreach (var stop in stoppages)
                {
                    if (stop.CodigoPuntoRecogida == desglose.CodigoPuntoRecogida)
                    {
                        registro.IdParada = stop.Id;
                    }
                }
                registro.PaxAdultos = desglose.PaxAdultos;
                registro.PaxNinos = desglose.PaxNinos;
                registro.PaxBebes = desglose.PaxBebes;
                registro.Bicicletas = desglose.Bicicletas;
                registro.Golf = desglose.Golf;
                registro.SillaBebes = desglose.SillaBebes;
                registro.SillaRuedas = desglose.SillaRuedas;
                registro.NombreCliente = desglose.NombreCliente;
                registro.CodigoPuntoRecogida = desglose.CodigoPuntoRecogida;
                registro.SillaNinos = desglose.SillaNinos;
                registro.Elevador = desglose.Elevador;

                // Any geolocation exception shows an alert and returns before anything is saved or
                // pushed.
                try
                {
                    var location = await GeolocationService.GetCurrentLocation();
                    registro.LAT = location.Latitude.ToString();
                    registro.LON = location.Longitude.ToString();
                }
                catch (Exception)
                {
                    await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin la localización habilitada", "Cerrar");
                    loadingPopup.CloseThis();
                    return;
                }
                registro.FechaHora = DateTime.Now;

                // Already registered records are updated; new ones are marked registered, together
                // with the booking, and inserted.
                if (registro.IsRegistrado)
                {
                    await AppService.actualizarDesglose(registro);
                }
                else
                {
                    registro.IsRegistrado = true;
                    desglose.IsRegistrado = true;
                    await AppService.registrarDesglose(registro);
                }
                List<RegistroDesglose> registros = new List<RegistroDesglose> { registro };


                // The push is attempted only with a connection available.
                var internet = await ConnectivityService.IsConnectionAvailableAsync();
                if (internet)
                {
                    await AppService.pushRegistroDesglose(registros);
                }


               
                // Lower-case check on the service description, the same comparison CrearStoppageLog
                // uses.
                if (service.DescServicio.ToLower().Contains("salida"))
                {
                    var stop = stoppages.Where(s => s.Id == registro.IdParada).FirstOrDefault();
                    // The in-memory list is marked too, so the completeness check below counts
                    // this confirmation.
                    foreach (var r in registroDesgloses)
                    {
                        if (r.IdDesglose == registro.IdDesglose)
                        {
                            r.IsRegistrado = true;
                        }
                    }

                    bool todosRegistrados = true;

                    // The stop closes only when every record with the same IdParada is registered.
                    // Example: three bookings at a stop, two registered; confirming the third
                    // calls FinalizarParada.
                    var regsPorStoppage = registroDesgloses.Where(r => r.IdParada == registro.IdParada).ToList();

                    foreach (var r in regsPorStoppage)
                    {
                        if (r.IsRegistrado == false)
                        {
                            todosRegistrados = false;
                        }
                    }

                    if (stop != null && todosRegistrados )
                    {
                        await FinalizarParada(stop);
                    }
                }
                // Reloads everything; OnAppearing is async void and is not awaited, so the popup
                // can close before the reload ends.
                OnAppearing();

            }
            catch (Exception ex)
            {
              
                AppService.EnviarError("Error al confirmar cliente en EntradasPage", $"Exepción : {ex}");
            }
            finally
            {
                loadingPopup.CloseThis();
            }
            
        }


        /// <summary>
        /// Marks the stop done, builds its log, saves the optional image, writes the log and
        /// updates the stop; an update result other than 1 throws, and the caller reports it
        /// through EnviarError.
        /// </summary>
        private async Task FinalizarParada(Stoppage stoppage)
        {
            stoppage.IsStopaggeDone = true;

            StoppageLog log = await CrearStoppageLog(stoppage);

            Stream imageStream = null;
            if (stoppage.ImageStream != null)
            {
                imageStream = new System.IO.MemoryStream(stoppage.ImageStream);
            }

            if (imageStream != null)
            {
                imageStream.Position = 0;
                // The image is saved as "IdCabecera-IdParada.jpg" in the "FotosFirmas" folder
                // through the platform file service.
                var nombre_completo = log.IdCabecera.ToString() + "-" + log.IdParada.ToString() + ".jpg";
                DependencyService.Get<IFileService>().SavePicture(nombre_completo, imageStream, "FotosFirmas");
            }


            await AppService.logStoppage(log);

            int result = await AppService.updateStopagge(stoppage);
            if (result != 1)
            {
                throw new Exception("No se ha actualizado la parada después de finalizarse");
            }
        }
        /// <summary>
        /// Fills the log from the stop, the current driver and the summed passengers; location is
        /// added only when available, with no failure otherwise.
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
                    var location = await GeolocationService.GetCurrentLocation();

                    log.LAT = location.Latitude.ToString();
                    log.LON = location.Longitude.ToString();
                }

                log.DateCreated = DateTime.Now;

            // Only services with ApiBooking get an evento.
            if (!service.ApiBooking)
            {
                return log;
            }
            // A log totalling zero over adults, children, babies, golf and bikes is marked as a
            // no-show. Example: 0+0+0+0+0 gives CLIENTE_NO_PRESENTADO.
            if (log.Ad + log.Ni + log.Bb + log.Golf + log.Bici == 0)
                {
                    log.evento = Eventos.CLIENTE_NO_PRESENTADO;
                    return log;
                   }
            // Otherwise, services whose description contains "salida" get two events joined by a
            // comma.
            if (service.DescServicio.ToLower().Contains("salida"))
                {
                    log.evento = Eventos.LLEGADA_A_RECOGIDA + "," + Eventos.DIRGIENDOSE_A_DEJADA;
                }

            return log;
            
        }

        /// <summary>
        /// Adds every record sharing the log's IdParada onto the log, registered or not. Example:
        /// records of 2 and 3 adults give Ad 5.
        /// </summary>
        private StoppageLog ContabilizarPax(StoppageLog log)
        {
          
            var regs = registroDesgloses.Where(rd => rd.IdParada == log.IdParada).ToList();
         
            foreach (var reg in regs)
            {
                log.Ad += reg.PaxAdultos;
                log.Ni += reg.PaxNinos;
                log.Bb += reg.PaxBebes;
                log.Bici += reg.Bicicletas;
                log.Elevador += reg.Elevador;
                log.Golf += reg.Golf;
                log.SillaBebes += reg.SillaBebes;
                log.SillaNinos += reg.SillaNinos;
                log.SillaRuedas += reg.SillaRuedas;
            }

            return log;
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Returns to the previous page; the returned task is not awaited.
            Navigation.PopAsync();
        }
    }
}
