/*
 * Loads one Service's stops from AppService, tags each Stoppage with booked-versus-registered
 * counts and a status colour, and binds them to the DevExpress list. It then fills the header
 * labels and shows only the action buttons the service's state allows. OnAppearing runs the load
 * in a fixed order: CargarParadas first, because it sets allStoppageDone, which CargarBotones
 * reads; then ConfigurarExpander, CargarBotones and CargarTimer. The cargando flag is shared by
 * the tap handlers, which return at once while a load or reorder is running. A
 * System.Timers.Timer, armed only for a started and unfinished service, triggers Refrescar, which
 * syncs and reruns OnAppearing.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Timers;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Xamarin.CommunityToolkit.Extensions;

using Plugin.SimpleAudioPlayer;

using DevExpress.XamarinForms.CollectionView;

using XamarinApp.Utils;
using XamarinApp.Models;
using XamarinApp.Services;
using XamarinApp.Pages.PopUps;

using XamarinApp.Models.Logs;
using XamarinApp.Models.Requests;
using Xamarin.CommunityToolkit.UI.Views;
using XamarinApp.Pages.Jornada;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewServicesDetailPageProveedor : ContentPage
    {
        /// <summary>
        /// Service shown by the page. It is set once in the constructor and read by most loaders
        /// and handlers.
        /// </summary>
        Service service;
        /// <summary>
        /// Overwritten for each stop inside the CargarParadas loop, so after a load it holds only
        /// the last stop's Desglose list.
        /// </summary>
        List<Desglose> desgloses;
        /// <summary>
        /// Stops sorted by Orden. The list binding, GetNextStoppage and the drag-and-drop reorder
        /// all use this list, and it is passed whole to the stop page opened on tap.
        /// </summary>
        List<Stoppage> stoppages;
        /// <summary>
        /// Recomputed by every CargarParadas: it starts true and turns false if any stop is not
        /// done, so an empty stop list leaves it true. CargarBotones shows the end button only
        /// while it is true.
        /// </summary>
        bool allStoppageDone = true;
        /// <summary>
        /// Parking record for this service's Parte. It is handed to the parking popup as the
        /// current value and replaced after a new one is saved.
        /// </summary>
        PlazaParkingRequest plazaParking;

        /// <summary>
        /// Busy flag set during OnAppearing, Refrescar and the reorder. The tap handlers return
        /// early while it is true, so navigation and edits do not run in the middle of a load.
        /// </summary>
        bool cargando;

        /// <summary>
        /// Refresh timer, where null means none is held. TimerElapsed sets it to null before
        /// refreshing, so the reload path through CargarTimer can arm a new one.
        /// </summary>
        internal Timer timer;
        /// <summary>
        /// Only stores the service. All data loading is left to OnAppearing, so it repeats each
        /// time the page is shown.
        /// </summary>
        public NewServicesDetailPageProveedor(Service service)
        {
            this.service = service;
            InitializeComponent();
            stoppagesListView.ItemTemplate = new DataTemplate(new StoppageRowTemplate().LoadDataTemplate);

        }

        /// <summary>
        /// The finally clears cargando on every exit, including the early returns. A null service
        /// or a failed CargarParadas stops before the header, buttons and timer are set up.
        /// Refrescar also calls this method directly, so it is the single reload path.
        /// </summary>
        protected override async void OnAppearing()
        {
            cargando = true;
            try
            {
                if (service == null)
                {
                    return;
                }
                bool res = await CargarParadas();
                if (!res)
                {
                    return;
                }

                ConfigurarExpander();
                await CargarBotones();

                await CargarTimer();

            }
            catch (Exception e)
            {
                AppService.EnviarError($"Error al cargar paradas del servicio del conductor {AppService.GetConductor().IDconductor}", $"Exception:{e}");
            }
            finally
            {
                cargando = false;
            }
        }

        /// <summary>
        /// Mostly turns buttons on, and turns parking off for a finished service. It never hides
        /// the start, end or entries buttons, so their hidden state comes from the page layout. In
        /// READ_ONLY mode it returns before touching any button.
        /// </summary>
        private async Task CargarBotones()
        {
            try
            {
                if (AppService.READ_ONLY)
                {
                    return;
                }
                string StrDesc = General.ConvertObject<string>(service.DescServicio, "");
                // Parking is shown only for a started service whose description contains "entrada"
                // in any letter case. The button is enabled regardless of that test.
                if (StrDesc.ToLower().Contains("entrada") && service.IsServiceStarted)
                {
                    SetParkingButton.IsVisible = true;
                }
                SetParkingButton.IsEnabled = true;


                if (service.IsServiceStarted)
                {
                    EntradasButton.IsVisible = true;
                    EntradasButton.IsEnabled = true;
                }

                // A finished service overrides the choice above and hides parking even for an
                // entry service.
                if (service.IsServiceDone)
                {
                    SetParkingButton.IsEnabled = false;
                    SetParkingButton.IsVisible = false;
                }


                // End is offered only once every stop is done, as counted by CargarParadas.
                if (service.IsServiceStarted && !service.IsServiceDone && allStoppageDone)
                {
                    EndServiceButton.IsVisible = true;
                    EndServiceButton.IsEnabled = true;

                }

                if (!service.IsServiceStarted && !service.IsServiceDone)
                {
                    StartServiceButton.IsVisible = true;
                    StartServiceButton.IsEnabled = true;
                }


                // The despedido check asks AppService. It runs only for a running service, with a
                // connection available and DATOS_DE equal to 1.
                if (!service.IsServiceDone && service.IsServiceStarted)
                {
                    bool internetAvailable = await ConnectivityService.IsConnectionAvailableAsync();

                    if (internetAvailable && AppService.DATOS_DE == 1)
                    {
                        // sacar el chivato de despedido  
                        bool despedido = await AppService.IsDespedido(service.Id);
                        if (despedido)
                        {
                            DespedirButton.IsVisible = true;
                            DespedirButton.IsEnabled = true;
                            // vibrar y mostrar que tiene que despedir
                            Vibration.Vibrate(200);
                            // The tone is an embedded resource in the App assembly. It is loaded
                            // into the shared player each time the check returns true, so it can
                            // sound again on each reload while the flag stays set.
                            var assembly = typeof(App).GetTypeInfo().Assembly;
                            var stream = assembly.GetManifestResourceStream("XamarinApp.Sonido.gta_tone.mp3");
                            var player = CrossSimpleAudioPlayer.Current;
                            player.Load(stream);
                            player.Play();
                        }
                    }
                }

            }
            catch (Exception e)
            {
                AppService.EnviarError($"Error al cargar paradas del servicio del conductor {AppService.GetConductor().IDconductor}",
                   $"Exception:{e}");
            }


        }

        /// <summary>
        /// Arms the refresh timer only if every gate passes, in this order: service started and not
        /// done, connection available, shuttle state A or P, REFRESH_TIME not zero, and no timer
        /// already held.
        /// </summary>
        private async Task CargarTimer()
        {
            try
            {
                if (service.IsServiceDone || !service.IsServiceStarted)
                {
                    return;
                }

                bool internetAvailable = await ConnectivityService.IsConnectionAvailableAsync();
                if (!internetAvailable)
                {
                    return;
                }

                var estadoS = await AppService.GetEstadoShuttle(service.Id);
                // Quotes and backslashes are stripped before comparing, so a JSON-quoted "A"
                // becomes A.
                var estado = estadoS.ToString().Replace("\"", "").Replace("\\", ""); ;
                if (estado != "A" && estado != "P")
                {
                    return;
                }

                if (AppService.REFRESH_TIME == 0)
                {
                    return;
                }
                if (timer != null)
                {
                    return;
                }

                this.timer = new Timer();
                // REFRESH_TIME is in seconds, so a value of 30 gives an Interval of 30000 ms.
                this.timer.Interval = TimeSpan.FromSeconds(AppService.REFRESH_TIME).TotalMilliseconds;
                // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
                // TimerElapsed moves its work to the main thread.
                this.timer.Elapsed += TimerElapsed;
                this.timer.Start();
            }
            catch (Exception e)
            {
                AppService.EnviarError($"Error al cargar paradas del servicio del conductor {AppService.GetConductor().IDconductor}",
                   $"Exception:{e}");
            }


        }

        /// <summary>
        /// Runs on the UI thread and decides whether to refresh by looking at the top of the
        /// navigation stack. If this page type is on top, the timer is stopped and dropped, and
        /// Refrescar reloads and arms a new one through OnAppearing. If another page is on top, the
        /// timer is closed and disposed.
        /// </summary>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The match is by type name, so any instance of this page class on top counts,
                    // not just this one.
                    var page = Navigation.NavigationStack.LastOrDefault();
                    if (page == null)
                    {
                        // With an empty stack, Stop followed by Start restarts the interval
                        // countdown.
                        timer.Stop();
                        timer.Start();
                        return;
                    }
                    else
                    {
                        if (page.GetType().Name == "NewServicesDetailPageProveedor")
                        {
                            this.timer.Stop();
                            this.timer = null;
                            Refrescar();
                        }
                        else
                        {
                            this.timer.Close();
                            this.timer.Dispose();
                            this.timer = null;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Ha habido un error al recargar el servicio con parte : " + service.Parte,
                    $"Exception:{ex}");
            }

        }
        /// <summary>
        /// Pushes local changes and reloads the local data when online, then clears the list and
        /// reruns OnAppearing. The finally in OnAppearing clears cargando; the catch here resets it
        /// only when this method itself fails.
        /// </summary>
        private async void Refrescar()
        {
            cargando = true;
            try
            {
                var conectionInternet = await ConnectivityService.IsConnectionAvailableAsync();
                if (conectionInternet)
                {
                    await AppService.pushChangesAndReloadDbProveedor(true, true);
                }

                // The list stays empty until CargarParadas binds the reloaded stops.
                this.stoppagesListView.ItemsSource = null;
                OnAppearing();
            }
            catch (Exception ex)
            {
                cargando = false;
                AppService.EnviarError("Ha habido un error al recargar el servicio con parte : " + service.Parte,
                    $"Exception:{ex}");
                OnAppearing();
            }
        }


        /// <summary>
        /// Closes and disposes any held timer when the page leaves, so Elapsed no longer fires for
        /// this page.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (timer != null)
            {
                this.timer.Close();
                this.timer.Dispose();
                this.timer = null;
            }
        }

        /// <summary>
        /// Fills the header from the service. The background is one of three colours for done,
        /// started or neither, and the labels take description, start time as HH:mm, place,
        /// vehicle, flights, notes, client reference and signs.
        /// </summary>
        private void ConfigurarExpander()
        {
            try
            {
                if (service.IsServiceDone)
                {
                    colorServicioHeader.BackgroundColor = Color.FromHex("#50FF0000");
                }
                else if (service.IsServiceStarted)
                {
                    colorServicioHeader.BackgroundColor = Color.FromHex("#9BCD9B");
                }
                else
                {
                    colorServicioHeader.BackgroundColor = Color.FromHex("#50000000");
                }


                var desc = service.DescServicio;
                lblDescServicio.Text = desc;

                horaMostrar.Text = service.HoraInicio.ToString("HH:mm");

                lblLugarPresentacion.Text = service.LugarPresentacion;


                // Which destination text is shown depends on the driver's OrigenComoDestino
                // setting, not on the service.
                if (AppService.GetConductor().OrigenComoDestino)
                {
                    lblDescOrigenDestino.Text = service.DescOrigenDestino;
                }
                else
                {
                    lblDescOrigenDestino.Text = service.DescFinalizacion;
                }



                lblBus.Text = service.InfoVehiculo;

                lblVuelos.Text = service.Vuelos;

                lblObservaciones.Text = service.Observaciones;

                lblReferencia.Text = service.ReferenciaCliente;

                lblLetreros.Text = service.Letreros;


                // Descriptions containing "salida" in any letter case get a different text colour;
                // others keep the layout colour.
                if (desc.ToLower().Contains("salida"))
                {
                    lblDescServicio.TextColor = Color.FromHex("#FFD36D");
                }

                // Empty notes hide the notes row. The row is never set visible here, so otherwise
                // it keeps its layout state.
                if (service.Observaciones.Length == 0)
                {
                    Observaciones.IsVisible = false;
                }

                // IdEmpresa 62 opens the details expander at once; other companies keep its layout
                // state.
                if (service.IdEmpresa == 62)
                {
                    expander.IsExpanded = true;
                }

                Referencia.IsVisible = service.ReferenciaCliente.Length > 0;
                Letreros.IsVisible = service.VerLetreros;

            }
            catch (Exception e)
            {
                AppService.EnviarError($"Error al cargar paradas del servicio del conductor {AppService.GetConductor().IDconductor}",
                        $"Exception:{e}");
            }


        }

        /// <summary>
        /// Reports any exception and returns false, which makes OnAppearing skip the header,
        /// buttons and timer. For every stop it adds booked pax to the totals. Only when the stop's
        /// Desglose list is not null does it also set the status colour, the booked/(registered)
        /// strings and the registered totals.
        /// </summary>
        private async Task<bool> CargarParadas()
        {


            try
            {
                var pax = await AppService.GetAllStoppages(service.Id);
                // Sorting by Orden here is what the reorder handler's index arithmetic relies on.
                stoppages = pax.OrderBy(s => s.Orden).ToList();

                plazaParking = await AppService.GetPlazaParking(service.Parte);

                // Booked totals include every stop. The confirmed totals below include only stops
                // whose Desglose list is not null.
                long TotalAd = 0;
                long TotalNi = 0;
                long TotalBb = 0;

                long AdConfirmadosTotal = 0;
                long NiConfirmadosTotal = 0;
                long BbConfirmadosTotal = 0;
                allStoppageDone = true;
                foreach (Stoppage st in stoppages)
                {
                    // Colour precedence: start with this default. Use #9BCD9B when the registro
                    // and desglose counts match. Otherwise use #d9d200 when any registro
                    // IsRegistrado and there is more than one desglose. A StoppageLog for the stop
                    // overrides all of these with #50FF0000.
                    var color = "#50000000";
                    if (!st.IsStopaggeDone)
                    {
                        allStoppageDone = false;
                    }

                    TotalAd = TotalAd + st.PaxAdultos;
                    TotalNi = TotalNi + st.PaxNinos;
                    TotalBb = TotalBb + st.PaxBebes;

                    desgloses = await AppService.GetDesglosesByParada(st.CodigoPuntoRecogida, service.Id);

                    if (desgloses != null)
                    {
                        StoppageLog stLog = await AppService.getStoppageLog(st.Id);

                        // Registros are looked up by pickup point and IdAlbaranCabecera, while
                        // desgloses use pickup point and service id.
                        var regsitros = await AppService.GetRegistrosByParada(st.CodigoPuntoRecogida, st.IdAlbaranCabecera);
                        {
                            if (regsitros.Count == desgloses.Count)
                            {
                                color = "#9BCD9B";
                            }
                            else
                            {
                                foreach (RegistroDesglose r in regsitros)
                                {
                                    if (r.IsRegistrado && desgloses.Count > 1)
                                    {
                                        color = "#d9d200";
                                        break;
                                    }
                                }
                            }

                        }

                        if (stLog != null)
                        {
                            color = "#50FF0000";
                        }
                        long adRegistro = 0;
                        long niRegistro = 0;
                        long bbRegistro = 0;

                        long bicisRegistro = 0;
                        long golfRegistro = 0;

                        long sillitasRegistro = 0;
                        long ruedasRegistro = 0;

                        long sillaninoRegistro = 0;
                        long elevadorRegistro = 0;
                        foreach (RegistroDesglose regs in regsitros)
                        {
                            adRegistro = adRegistro + regs.PaxAdultos;
                            niRegistro = niRegistro + regs.PaxNinos;
                            bbRegistro = bbRegistro + regs.PaxBebes;

                            bicisRegistro = bicisRegistro + regs.Bicicletas;
                            golfRegistro = golfRegistro + regs.Golf;

                            sillitasRegistro = sillitasRegistro + regs.SillaBebes;
                            ruedasRegistro = ruedasRegistro + regs.SillaRuedas;

                            sillaninoRegistro = sillaninoRegistro + regs.SillaNinos;
                            elevadorRegistro = elevadorRegistro + regs.Elevador;
                        }

                        // Each figure reads booked/(registered). For example, PaxAdultos 3 with
                        // registros of 1 and 1 adult gives "3/(2)".
                        st.AdultosMostrar = $"{st.PaxAdultos}/({adRegistro})";
                        st.NinosMostrar = $"{st.PaxNinos}/({niRegistro})";
                        st.BebesMostrar = $"{st.PaxBebes}/({bbRegistro})";

                        st.BicisMostrar = $"{st.Bicicletas}/({bicisRegistro})";
                        st.GolfMostrar = $"{st.Golf}/({golfRegistro})";

                        st.SillitasMostrar = $"{st.SillaBebes}/({sillitasRegistro})";
                        st.RuedasMostrar = $"{st.SillaRuedas}/({ruedasRegistro})";

                        st.SillaNinoMostrar = $"{st.SillaNinos}/({sillaninoRegistro})";
                        st.ElevadorMostrar = $"{st.Elevador}/({elevadorRegistro})";

                        AdConfirmadosTotal = AdConfirmadosTotal + adRegistro;
                        NiConfirmadosTotal = NiConfirmadosTotal + niRegistro;
                        BbConfirmadosTotal = BbConfirmadosTotal + bbRegistro;

                        // Only stops with a Desglose list get a ColorEstado here; others keep
                        // whatever value the model already holds.
                        st.ColorEstado = color;
                    }

                }

                // Booked/confirmed per passenger type: with 10 booked adults across all stops and
                // 7 registered, it reads AD = 10/7.
                totalPax.Text = $" Paxes : AD = {TotalAd}/{AdConfirmadosTotal} NI = {TotalNi}/{NiConfirmadosTotal} BB = {TotalBb}/{BbConfirmadosTotal}";
                stoppagesListView.ItemsSource = stoppages.OrderBy(i => i.Orden);



                // The first stop by Orden that is not done, or null when every stop is done.
                Stoppage nextStoppage = GetNextStoppage();

                var index = stoppagesListView.FindItemHandle(nextStoppage);
                // Handle 0 is the first row, which needs no scroll. For any later row it scrolls
                // to the end, back to 0 and then to the stop, queued on the main thread after the
                // binding.
                if (index > 0)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        stoppagesListView.ScrollTo(stoppagesListView.ItemCount);
                        stoppagesListView.ScrollTo(0);
                        stoppagesListView.ScrollTo(stoppagesListView.FindItemHandle(nextStoppage));
                    });
                }

                return true;

            }
            catch (Exception e)
            {
                AppService.EnviarError($"Error al cargar paradas del servicio del conductor {AppService.GetConductor().IDconductor}",
                    $"Exception:{e}");
                return false;
            }

        }
        private Stoppage GetNextStoppage()
        {
            foreach (Stoppage s in stoppages.OrderBy(i => i.Orden))
            {
                if (!s.IsStopaggeDone)
                {
                    return s;
                }
            }
            return null;
        }

        private void Volver_Tapped(System.Object sender, System.EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            Navigation.PopAsync();
        }

        /// <summary>
        /// Manual refresh takes the same path as the timer and is ignored while a load is running.
        /// </summary>
        private void Recargar_Tapped(System.Object sender, System.EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                Refrescar();
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al refrescar manualmente paradas  del conductor {AppService.GetConductor().IDconductor}",
                 $"Exception:{ex}");
            }
        }

        async void Info_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            await Navigation.PushAsync(new ServiceInfo(service));
        }

        /// <summary>
        /// Passes the full sorted stop list as well as the tapped stop to the stop page. A tap on
        /// anything that is not a Stoppage is ignored.
        /// </summary>
        async void stoppagesListView_Tap(System.Object sender, DevExpress.XamarinForms.CollectionView.CollectionViewGestureEventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                if (!(e.Item is Stoppage stoppage))
                {
                    return;
                }

                var p = new NewStoppagePageProveedor(stoppages, stoppage, service);
                await Navigation.PushAsync(p);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al pulsar parada en servicio  del conductor {AppService.GetConductor().IDconductor}",
                    $"Exception:{ex}");
            }
        }

        /// <summary>
        /// Saves a drag-and-drop move by changing Orden values rather than moving list items
        /// directly. It first renumbers stops to 0..n-1 by list position, saving each changed stop
        /// with sync set, so the dragged and dropped Orden values equal their indices. It then
        /// moves the dragged stop one step at a time toward the drop index, swapping Orden with its
        /// neighbour, resorting the list and saving both stops.
        /// </summary>
        async void stoppagesListView_DropItem(System.Object sender, DevExpress.XamarinForms.CollectionView.DropItemEventArgs e)
        {
            if (cargando)
            {
                return;
            }
            cargando = true;
            try
            {
                for (int i = 0; i < stoppages.Count; i++)
                {
                    if (stoppages[i].Orden != i)
                    {
                        stoppages[i].Orden = i;
                        stoppages[i].sync = true;
                        await AppService.updateStopagge(stoppages[i]);
                    }
                }

                Stoppage draggedItem = (Stoppage)e.DragItem;
                Stoppage droppedItem = (Stoppage)e.DropItem;

                long newPosition = droppedItem.Orden;
                long oldPosition = draggedItem.Orden;

                int currentIndex = stoppages.FindIndex(s => s.Id == draggedItem.Id);
                int indexNuevo = stoppages.FindIndex(s => s.Id == droppedItem.Id);

                if (currentIndex == -1)
                {
                    return;
                }
                if (indexNuevo == -1)
                {
                    return;
                }

                // Moving up, dragged at index 3 and dropped at 1: i = 3 swaps Orden with index 2,
                // and the resort puts the dragged stop at 2. Then i = 2 swaps with index 1, so it
                // ends at 1 and each stop it passed sits one place later.
                if (newPosition < oldPosition)
                {
                    for (int i = currentIndex; i > indexNuevo; i--)
                    {
                        long tempPosition = stoppages[i].Orden;
                        long tempPosition1 = stoppages[i - 1].Orden;

                        stoppages[i].Orden = stoppages[i - 1].Orden;
                        stoppages[i - 1].Orden = tempPosition;

                        // Resorting after each swap puts the dragged stop at i - 1, ready for the
                        // next pass.
                        stoppages = stoppages.OrderBy(s => s.Orden).ToList();




                        stoppages[i].sync = true;
                        stoppages[i - 1].sync = true;
                        await AppService.updateStopagge(stoppages[i]);
                        await AppService.updateStopagge(stoppages[i - 1]);

                    }
                }

                // Moving down mirrors the loop above, swapping with i + 1 until the dragged stop
                // reaches the drop index.
                if (newPosition > oldPosition)
                {
                    for (int i = currentIndex; i < indexNuevo; i++)
                    {
                        long tempPosition = stoppages[i].Orden;
                        long tempPosition1 = stoppages[i + 1].Orden;

                        stoppages[i].Orden = stoppages[i + 1].Orden;
                        stoppages[i + 1].Orden = tempPosition;

                        stoppages = stoppages.OrderBy(s => s.Orden).ToList();



                        stoppages[i].sync = true;
                        stoppages[i + 1].sync = true;
                        await AppService.updateStopagge(stoppages[i]);
                        await AppService.updateStopagge(stoppages[i + 1]);
                    }
                }

                // Rebinds to the reordered list and scrolls to the index where the stop was
                // dropped.
                stoppagesListView.ItemsSource = stoppages;
                stoppagesListView.ScrollTo(indexNuevo);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al reordenar paradas del servicio  del conductor {AppService.GetConductor().IDconductor}",
                         $"Exception:{ex}");
            }
            finally
            {
                cargando = false;
            }
        }
        /// <summary>
        /// Needs a connection. It marks the service with SetDespedido, confirms, and hides the
        /// button; if this fails, the button stays for another try.
        /// </summary>
        async void DespedirButton_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {
                var conectionInternet = await ConnectivityService.IsConnectionAvailableAsync();
                if (!conectionInternet)
                {
                    await DisplayAlert("Sin Conexión", "No se puede despedir sin conexión", "Ok");
                    return;
                }

                await AppService.SetDespedido(service.Id);

                await DisplayAlert("Despedido", "Se ha despedido con éxito", "Ok");
                DespedirButton.IsVisible = false;
                DespedirButton.IsEnabled = false;

            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", "No se ha podido despedir al chofer", "Ok");

                AppService.EnviarError($"Error al despedir servicio  del conductor {AppService.GetConductor().IDconductor}",
                             $"Exception:{ex}");



            }
        }

        async void SetParkingButton_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {

                PlazaParkingRequest request;
                // IdEmpresa 75 uses IbizaParkingPopup and all others use ParkingPopup, both opened
                // with the current record.
                if (service.IdEmpresa == 75)
                {

                    var popup = await Application.Current.MainPage.ShowPopupAsync(new IbizaParkingPopup(plazaParking));
                    request = popup as PlazaParkingRequest;
                }
                else
                {
                    var popup = await Application.Current.MainPage.ShowPopupAsync(new ParkingPopup(plazaParking));
                    request = popup as PlazaParkingRequest;
                }
                

                // A dismissed popup, or a result that is not a PlazaParkingRequest, gives null,
                // and nothing is saved.
                if (request == null)
                {
                    return;
                }

                // The popup supplies the spot data; the date, service date, company, vehicle and
                // Parte come from the service.
                request.DateCreated = DateTime.Now;
                request.FechaParte = service.FechaServicio;
                request.IdEmpresa = service.IdEmpresa;
                request.NumVehiculo = service.NumVehiculo;
                request.Parte = service.Parte;

                // Any earlier record, looked up by its Parte, is removed before the new one is
                // inserted.
                if (plazaParking != null)
                {
                    await AppService.RemovePlazaParking(plazaParking.Parte);

                }

                await AppService.InsertaPlazaParking(request);
                // Keeping the new request means the next popup opens with it.
                plazaParking = request;
                bool conectionInternet = await ConnectivityService.IsConnectionAvailableAsync();
                if (conectionInternet)

                {
                    // The sync runs only when online; otherwise the record is only stored locally
                    // here.
                    await AppService.pushChangesAndReloadDb2(false, false);
                }


            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", "Ha habido un error indicando la plaza del párking", "Ok");

                AppService.EnviarError($"Error al indicar parking del servicio  del conductor {AppService.GetConductor().IDconductor}",
                             $"Exception:{ex}");



            }
        }

        /// <summary>
        /// Opens the entries page for this service and is ignored while a load is running.
        /// </summary>
        async void EntradasButton_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando)
            {
                return;
            }
            try
            {

               
                Page p = new EntradasPageProveedor(service);
                await Navigation.PushAsync(p);


            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al abrir página de entradas", $"Exception:{ex}");
            }
        }
    }
}
