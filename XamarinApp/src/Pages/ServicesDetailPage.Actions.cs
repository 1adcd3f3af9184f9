/*
 * Code-behind for the route sheet of one Service: it starts and ends the service, reorders stops
 * by drag and drop, opens stops, the breakdown, the entry count, parking and the hand-off. Changes
 * are saved through AppService first and then pushed and reloaded through pushChangesAndReloadDb2
 * only when ConnectivityService reports a connection. Most handlers return at once while the
 * cargando flag is set, and Refrescar sets that flag for the duration of a sync. A System.Timers
 * timer triggers that refresh, but only when a ServicesDetailPage is on top of the navigation
 * stack; otherwise it restarts and waits. Starting a service swaps this page for a fresh instance
 * built for the same Service.
 */
using XamarinApp.Models;
using XamarinApp.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using DevExpress.XamarinForms.CollectionView;
using XamarinApp.ViewModels;
using XamarinApp.Pages.PopUps;
using Xamarin.CommunityToolkit.Extensions;
using XamarinApp.Models.Requests;
using XamarinApp.Pages.Jornada;
using Xamarin.CommunityToolkit.UI.Views;
using XamarinApp.Models.Logs;
using System.Timers;

namespace XamarinApp.Pages
{
    public partial class ServicesDetailPage : ContentPage
    {
        /// <summary>
        /// System.Timers raises Elapsed on a thread-pool thread, so the body is posted to the main
        /// thread because it reads the navigation stack, touches the timer field and updates UI.
        /// Refresh happens once per tick that finds this page type on top; otherwise the timer is
        /// restarted so the refresh is postponed until the driver comes back.
        /// </summary>
        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var page = this.Navigation.NavigationStack.LastOrDefault();

                    // With an empty navigation stack there is nothing to compare, so the timer is
                    // restarted to try again on the next tick.
                    if (page is null)
                    {
                        timer.Stop();
                        timer.Start();
                        return;
                    }

                    // The comparison is by type name, not by instance, so the replacement page
                    // pushed by OnStartService also counts as being on top.
                    if (page.GetType().Name == "ServicesDetailPage")
                    {
                        timer.Stop();
                        // After stopping, the field is cleared so this timer no longer drives
                        // refreshes through this handler.
                        timer = null;
                        Refrescar();
                    }
                    else
                    {
                        timer.Stop();
                        timer.Start();
                    }
                });
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Async void, so callers cannot await it or catch its later exceptions; it logs its own
        /// failures. AppService.DATOS_DE chooses the sync: 1 pushes and reloads with both flags
        /// true, 2 pushes and fetches the last day's data, and any other value fetches the next
        /// day's data. Offline, the sync is skipped but the page is still rebuilt from local data.
        /// </summary>
        private async void Refrescar()
        {
            cargando = true;
            try
            {
                if (await ConnectivityService.IsConnectionAvailableAsync())
                {
                    if (AppService.DATOS_DE == 1)
                    {
                        await AppService.pushChangesAndReloadDb2(true, true);
                    }
                    else if(AppService.DATOS_DE == 2)
                    {
                        await AppService.pushChangesAndGetLastDayData();
                    }
                    else
                    {
                        await AppService.pushChangesAndGetNextDayData();
                    }
                }
                // OnAppearing is called directly to rebuild the view from the local store after
                // the sync; the finally block then cancels list animations and re-enables content
                // even when the sync threw.
                OnAppearing();
                await Task.Delay(500);
            }
            catch (Exception exc)
            {
                AppService.EnviarError("Error al refrescar", $"Exception:{exc}");
                cargando = false;
            }
            finally
            {
                stoppagesListView.CancelAnimations();
                content.IsEnabled = true;
            } 
        }

        /// <summary>
        /// The service's position comes from matching Parte in the GetAllServices list, and its
        /// predecessor is the entry before it, or the first entry when the position is 0. Example:
        /// with Parte values A, B and C, starting C gives position 2 and previous B. If Parte is
        /// not found, IndexOf gives -1 and the first service is used as previous; an empty list
        /// makes the index access throw, which the catch logs.
        /// </summary>
        private async void OnStartService(object sender, EventArgs e)
        {
            if (cargando) return;
            LoadingPopup popup = new LoadingPopup("Iniciando servicio...");
            try
            {
                this.Navigation.ShowPopup(popup);
                
                popup.ChangeMessage("Obteniendo Servicios");
                List<Models.Service> servicios = await AppService.GetAllServices();
                var currentService = servicios.FirstOrDefault(i => i.Parte == Service.Parte);
                int servicePosition = servicios.IndexOf(currentService);
                int previousPosition = 0;
                if (servicePosition > 0) previousPosition = servicePosition - 1;
                Models.Service previousService = servicios[previousPosition];

                popup.ChangeMessage("Comprobando estado del servicio");
                // The service may only start once the current driver's work day has started; every
                // early return still runs the finally block, which closes the popup.
                var isWorkDayStarted = await AppService.isWorkDayStarted(AppService.GetConductor().IDconductor);

                if (!isWorkDayStarted)
                {
                    await DisplayAlert("Acción no disponible", "No puedes inciar el servicio sin antes haber iniciado la jornada", "Cerrar");
                    return;
                }

                // The previous-service rule applies only when
                // jornadaInicioConf.restriccion_servicios is on and this is not the first service;
                // otherwise the driver just confirms.
                if (!previousService.IsServiceDone && servicePosition != 0 && AppService.jornadaInicioConf.restriccion_servicios)
                {
                    await DisplayAlert("Acción no disponible", "No puedes inciar el servicio sin antes haber finalziado el servicio anterior", "Cerrar");
                    return;
                }
                else
                {
                    bool ans = await DisplayAlert("¿Estas seguro?", "¿Estas seguro que quieres Iniciar el Servicio?", "Si", "No");
                    if (!ans)
                    {
                        return;
                    }
                }

                // Content is disabled and the buttons are switched to the in-progress layout
                // before the view-model command runs; Execute is not awaited.
                popup.ChangeMessage("Inicializando Servicio");
                content.IsEnabled = false;
                StartServiceButton.IsVisible = false;

                EndServiceButton.IsVisible = true;

                serviceDetailViewModel.StartServiceCommand.Execute(sender);

                CheckPageButton.IsVisible = true;

                navTitle.Text = "Hoja de Ruta";

                popup.ChangeMessage("Actualizando Datos");

                if (await ConnectivityService.IsConnectionAvailableAsync())
                {
                    await AppService.pushChangesAndReloadDb2(false, false);
                }

                content.IsEnabled = true;
                
                // The page is replaced rather than updated: a new instance for the same Service is
                // inserted beneath this one and this one is popped, so the driver lands on a
                // freshly constructed route sheet.
                var page = new ServicesDetailPage(Service);
                Navigation.InsertPageBefore(page, this);
                await this.Navigation.PopAsync();
            }
            catch (Exception exc)
            {
                AppService.EnviarError("Error al empezar el servicio " + Service.Parte, $"Exception:{exc}");
            }
            finally
            {
                popup.CloseThis();
            }
        }

        /// <summary>
        /// Breakdown rows are loaded by the service's Id and handed to DesglosePage together with
        /// the Service.
        /// </summary>
        private async void OnViewDesglose(object sender, EventArgs e)
        {
            if (cargando) return;
            try
            {
                long service = Service.Id;
                List<Desglose> desglose = await AppService.GetDesgloses(service);
                await this.Navigation.PushAsync(new DesglosePage(desglose, Service), true);
            }
            catch (Exception exc)
            {
                AppService.EnviarError("Error al abrir desglose del serivicio " + Service.Parte, $"Exception:{exc}");
            }
        }

        /// <summary>
        /// Confirmation comes before the popup is shown, so cancelling leaves the page untouched
        /// apart from the finally block closing a popup that was never shown.
        /// </summary>
        private async void OnEndService(object sender, EventArgs e)
        {
            if (cargando) return;
            LoadingPopup popup = new LoadingPopup("Finalizando servicio...");
            try
            {
                bool ans = await DisplayAlert("Estas seguro?", "¿Estas seguro que quieres Finalizar el Servicio?", "Si", "No");
                if (!ans) return;

                this.Navigation.ShowPopup(popup);
                content.IsEnabled = false;
                EndServiceButton.IsVisible = false;
                // EndServiceCommand receives the loading element as its parameter; the loop below
                // then polls AppService.FinalizandoServicio every 100 ms, so push, reload and the
                // vehicle check run only after that flag turns false.
                serviceDetailViewModel.EndServiceCommand.Execute(loading);
                while (AppService.FinalizandoServicio == true)
                {
                    await Task.Delay(100);
                }

                popup.ChangeMessage("Actualizando datos");
                if (await ConnectivityService.IsConnectionAvailableAsync())
                {
                    await AppService.pushChangesAndReloadDb2(false, false);
                }

                // Each pending service whose predecessor is done and has a different NumVehiculo
                // raises its own alert. Example: a done service on vehicle 5 followed by a pending
                // one on vehicle 7 gives one alert; several such pairs give several alerts in list
                // order.
                List<Service> services = await AppService.GetAllServices();
                for (var i = 0; i < services.Count; i++)
                {
                    if (!services[i].IsServiceDone && i > 0 && services[i - 1].IsServiceDone && services[i].NumVehiculo != services[i - 1].NumVehiculo)
                    {
                        await DisplayAlert("ATENCIÓN", "¡ Hay un cambio de vehículo después del último servicio !", "Ok");
                    }
                }
                content.IsEnabled = true;
                await this.Navigation.PopAsync();
            }
            catch (Exception exc)
            {
                await DisplayAlert("Error", "Error al finalizar servicio", "Ok");
                AppService.EnviarError("Error al finalizar servicio " + Service.Parte, $"Exception:{exc}");
            }
            finally
            {
                popup.CloseThis();
            }
        }

        /// <summary>
        /// The tapped ViewCell's BindingContext supplies the stop; a non-Stoppage context yields
        /// null and nothing happens. NewStoppagePage receives a copy of all stops sorted by Orden
        /// along with the tapped one.
        /// </summary>
        private async void OnStoppageDetail(object sender, EventArgs e)
        {
            if (cargando) return;
            var itemSelected = (sender as ViewCell);
            Stoppage stoppageTapped = itemSelected.BindingContext as Stoppage;
            try
            {
                if (stoppageTapped != null)
                {
                    List<Desglose> desglose = await AppService.GetDesglosesByParada(stoppageTapped.CodigoPuntoRecogida, stoppageTapped.IdAlbaranCabecera);
                    await this.Navigation.PushAsync(new NewStoppagePage(new List<Stoppage>(serviceDetailViewModel.Stopagges.OrderBy(i => i.Orden)), stoppageTapped, Service));
                }
            }
            catch (Exception exc)
            {
                AppService.EnviarError($"Error al pulsar parada {stoppageTapped.Id}", $"Exception:{exc}");
            }
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;
            Page page = new ServiceInfo(Service);
            await this.Navigation.PushAsync(page, true);
        }

        /// <summary>
        /// Because Refrescar is async void, this catch only sees exceptions thrown before its first
        /// await, and the finally block runs as soon as Refrescar yields, not when the sync ends.
        /// </summary>
        private void refreshView_Refreshing(object sender, EventArgs e)
        {
            try
            {
                Refrescar();
            }
            catch (Exception exc)
            {
                AppService.EnviarError("Error al refrescar manualmente paradas del servicio " + Service.Parte, $"Exception:{exc}");
            }
            finally
            {
                stoppagesListView.CancelAnimations();
                content.IsEnabled = true;
            }
        }

        /// <summary>
        /// The bound stop is stored in the drag data under the key "Stoppage"; items without a
        /// Stoppage context start no payload.
        /// </summary>
        private async void stoppageListView_DragStarting(object sender, DragStartingEventArgs e)
        {
            if (cargando) return;
            var itemSelected = (sender as Element);
            var stoppage = itemSelected.BindingContext as Stoppage;
            if (stoppage == null) return;
            Stoppage draggedStopagge = stoppage;
            e.Data.Properties.Add("Stoppage", draggedStopagge);
        }

        /// <summary>
        /// Orden values are used directly as 1-based indexes into Stopagges (Orden i reads index i
        /// - 1), so the loops expect the collection to be in Orden order. Each loop visits the
        /// orders between target and source, writes Orden on those entries, marks them for sync and
        /// saves each one. The dragged stop then takes the target's Orden, the collection is
        /// re-sorted by Orden and reassigned to the list. Casts throw if either item is not a
        /// Stoppage, and the catch logs that.
        /// </summary>
        private async void stoppagesListView_DropItem(object sender, DropItemEventArgs e)
        {
            if (cargando) return;
            try
            {
                Stoppage draggedStopagge = (Stoppage)e.DragItem;
                Stoppage targetStopagge = (Stoppage)e.DropItem;

                var newPosition = targetStopagge.Orden;
                var oldPosition = draggedStopagge.Orden;
                if (newPosition < oldPosition)
                {
                    for (var i = newPosition; i < oldPosition; i++)
                    {
                        serviceDetailViewModel.Stopagges[(int)i - 1].Orden = i + 1;
                        serviceDetailViewModel.Stopagges[(int)i - 1].sync = true;
                        await AppService.updateStopagge(serviceDetailViewModel.Stopagges[(int)i - 1]);
                    }
                }
                else if (newPosition > oldPosition)
                {
                    for (var i = newPosition; i > oldPosition; i--)
                    {
                        serviceDetailViewModel.Stopagges[(int)i - 1].Orden = i - 1;
                        serviceDetailViewModel.Stopagges[(int)i - 1].sync = true;
                        await AppService.updateStopagge(serviceDetailViewModel.Stopagges[(int)i - 1]);
                    }
                }
                draggedStopagge.Orden = newPosition;
                draggedStopagge.sync = true;
                // AppService.loading is raised only around saving the dragged stop, not around the
                // loop saves.
                AppService.loading = true;
                await AppService.updateStopagge(draggedStopagge);
                AppService.loading = false;
                serviceDetailViewModel.Stopagges = new System.Collections.ObjectModel.ObservableCollection<Stoppage>(serviceDetailViewModel.Stopagges.OrderBy(i => i.Orden));
                stoppagesListView.ItemsSource = this.serviceDetailViewModel.Stopagges;
            }
            catch (Exception exc)
            {
                AppService.EnviarError("Error al reordenar paradas del servicio " + Service.Parte, $"Exception:{exc}");
            }
        }

        /// <summary>
        /// Returns the first stop in collection order that is not done, or null when every stop is
        /// done or the list is empty; collection order is Orden order after a drop.
        /// </summary>
        private Stoppage GetNextStoppage()
        {

            foreach (var item in serviceDetailViewModel.Stopagges)
            {
                if (!item.IsStopaggeDone)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Saved entry counts are looked up per breakdown row by the row's Id. When one exists, its
        /// counted figures overwrite the row's planned passenger and equipment figures in memory
        /// before the stop page is pushed.
        /// </summary>
        private async void stoppagesListView_Tap(object sender, CollectionViewGestureEventArgs e)
        {
            if (cargando) return;
            Stoppage stopaggeTapped = e.Item as Stoppage;

            if (stopaggeTapped == null) return;

            try
            {
                if (stopaggeTapped != null)
                {
                    List<Desglose> desgloses = await AppService.GetDesglosesByParada(stopaggeTapped.CodigoPuntoRecogida, stopaggeTapped.IdAlbaranCabecera);
                    List<ConteoEntrada> conteos = new List<ConteoEntrada>();

                    foreach (var desglose in desgloses)
                    {
                        var foundConteo = await AppService.GetConteoEntrada(desglose.Id);

                        if(foundConteo != null)
                        {
                            desglose.PaxAdultos = foundConteo.Ad;
                            desglose.PaxNinos = foundConteo.Ni;
                            desglose.PaxBebes = foundConteo.Bb;
                            desglose.Bicicletas = foundConteo.Bici;
                            desglose.SillaBebes = foundConteo.SillaBebe;
                            desglose.SillaRuedas = foundConteo.SillaRuedas;
                            desglose.SillaNinos = foundConteo.SillaNinos;
                            desglose.Elevador = foundConteo.Elevador;
                            desglose.Golf = foundConteo.Golf;
                        }
                    }
                    await this.Navigation.PushAsync(new NewStoppagePage(new List<Stoppage>(serviceDetailViewModel.Stopagges.OrderBy(i => i.Orden)), stopaggeTapped, Service));
                }
            }
            catch (Exception exc)
            {
                AppService.EnviarError($"Error al pulsar parada {stopaggeTapped.Id}", $"Exception:{exc}");
            }
        }

        /// <summary>
        /// Acts as the back button: the pop is started without awaiting it.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (cargando) return;
            this.Navigation.PopAsync(true);
        }

        /// <summary>
        /// Opens the check page for this Service.
        /// </summary>
        private async void CheckPageButton_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;
            try
            {
                Page page = new EntradasPage(Service);
                await this.Navigation.PushAsync(page, true);
            }
            catch (Exception exc)
            {
                AppService.EnviarError("Error al abrir página check list", $"Exception:{exc}");
            }
        }

        /// <summary>
        /// ParkingPopup is shown from the application's main page and seeded with the current
        /// plazaParking. Any result that is not a PlazaParkingRequest, including a dismissal,
        /// leaves everything unchanged.
        /// </summary>
        private async void SetParkingButton_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;
            try
            {
                var result = await Xamarin.Forms.Application.Current.MainPage.Navigation.ShowPopupAsync<object>(new ParkingPopup(plazaParking));

                var returnData = result as PlazaParkingRequest;
                if (returnData == null)
                {
                    return;
                }

                // The request is stamped with this service's date, company, vehicle and Parte so
                // the record can be tied back to the service.
                returnData.DateCreated = DateTime.Now;
                returnData.FechaParte = Service.FechaServicio;
                returnData.IdEmpresa = Service.IdEmpresa;
                returnData.NumVehiculo = Service.NumVehiculo;
                returnData.Parte = Service.Parte;

                // An existing record is removed by Parte before inserting, so each service keeps a
                // single parking entry; the field is then updated so the next popup opens with the
                // new spot.
                if (plazaParking != null)
                {
                    await AppService.RemovePlazaParking(plazaParking.Parte);
                }

                await AppService.InsertaPlazaParking(returnData);

                plazaParking = returnData;

                bool connected = await ConnectivityService.IsConnectionAvailableAsync();

                if (connected)
                {
                    await AppService.pushChangesAndReloadDb2(false, false);
                }
            }
            catch (Exception exc)
            {
                AppService.EnviarError("Error al indicar parking del servicio " + Service.Parte, $"Exception:{exc}");
            }
        }

        /// <summary>
        /// Builds one ConteoEntrada per breakdown row of the service. A saved count whose
        /// IdDesglose matches the row is reused and flagged Registrado; otherwise a new,
        /// unregistered entry is seeded from the row's planned figures. Example: three rows with
        /// one saved count give three entries, one registered; saved counts with no matching row
        /// are left out.
        /// </summary>
        private async void ConteoEntradaButton_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;
            try
            {
                List<ConteoEntrada> conteos = new List<ConteoEntrada>();
                List<ConteoEntrada> foundConteos = await AppService.GetConteos(Service.Id);

                List<Desglose> desgloses = await AppService.GetDesgloses(Service.Id);
                foreach (var item in desgloses)
                {
                    ConteoEntrada foundConteo = foundConteos.Find(c => c.IdDesglose == item.Id);

                    if (foundConteo != null)
                    {
                        foundConteo.Registrado = true;
                        conteos.Add(foundConteo);
                    }
                    else
                    {
                        foundConteo = new ConteoEntrada();
                        foundConteo.IdAlbaranCabecera = item.IdAlbaranCabecera;
                        foundConteo.IdDesglose = item.Id;
                        foundConteo.CodigoPuntoRecogida = item.DescPuntoRecogida;
                        foundConteo.NombreCliente = item.NombreCliente;
                        foundConteo.Ad = item.PaxAdultos;
                        foundConteo.Ni = item.PaxNinos;
                        foundConteo.Bb = item.PaxBebes;
                        foundConteo.Bici = item.Bicicletas;
                        foundConteo.Golf = item.Golf;
                        foundConteo.SillaRuedas = item.SillaRuedas;
                        foundConteo.SillaBebe = item.SillaBebes;
                        foundConteo.SillaNinos = item.SillaNinos;
                        foundConteo.Elevador = item.Elevador; 
                        foundConteo.Registrado = false;
                        conteos.Add(foundConteo);
                    }
                }

                Page conteoPage = new ConteoEntradasPage(conteos);
                await this.Navigation.PushAsync(conteoPage, true);
            }
            catch (Exception exc)
            {
                AppService.EnviarError("Error al indicar parking del servicio " + Service.Parte, $"Exception:{exc}");
            }
        }

        /// <summary>
        /// The hand-off needs a live connection and is refused offline with an alert. After
        /// SetDespedido completes, the button is hidden so the hand-off is not sent again from this
        /// page; any exception shows an error alert and is logged.
        /// </summary>
        private async void OnDespedir_Clicked(object sender, EventArgs e)
        {
            if (cargando) return;
            try
            {
                if(! await ConnectivityService.IsConnectionAvailableAsync())
                {
                    await DisplayAlert("Sin Conexión", "No se puede despedir sin conexión", "Ok");
                    return;
                }

                string response = await AppService.SetDespedido(Service.Id);


                await DisplayAlert("Despedido", "Se ha despedido con éxito", "Ok");
                Despedir.IsVisible = false;
            }
            catch (Exception exc)
            {
                await DisplayAlert("Error", "No se ha podido despedir al chofer", "Ok");
                AppService.EnviarError("Error al indicar parking del servicio " + Service.Parte, $"Exception:{exc}");
            }
        }
    }
}
