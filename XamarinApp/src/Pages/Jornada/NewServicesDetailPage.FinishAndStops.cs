/*
 * Three parts of a driver's service page: finishing the service, reordering its stops by drag and
 * drop, and opening a stop when it is tapped. The drop and tap handlers share the `cargando` flag,
 * which blocks a new drop or tap while a drop is still saving its awaited updates. Reordering
 * works on the `stoppages` list, replaces it with a re-sorted copy, saves changed stops through
 * `AppService.updateStopagge`, and gives the new list back to the view. Finishing sets two
 * `AppService` flags for the whole operation and then logs the service with the notes the driver
 * typed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Models.Logs.WorkDay;
using XamarinApp.Services;
using XamarinApp.Utils;

using DevExpress.XamarinForms.CollectionView;


namespace XamarinApp.Pages.Jornada
{
    public partial class NewServicesDetailPage : ContentPage
    {
        /// <summary>
        /// Returns true only when every stop is done and the log call completes. It returns false
        /// when stops are still pending or when any step throws.
        /// </summary>
        async Task<bool> FinalizarServicio()
        {
            // The flags are set before the stop check, so the `finally` block clears them on every
            // exit path, including the early return.
            AppService.FinalizandoServicio = true;
            AppService.loading = true;
            try
            {
                if (!allStoppageDone)
                {
                    await DisplayAlert("Acción no disponible", "No se puede finalizar el servicio sin finalizar todas las paradas", "Cerrar");
                    return false;
                }
                // The flag is set in memory before the prompts and the log call. The catch block
                // clears it again.
                service.IsServiceDone = true;

                // Xamarin.Forms returns null from this prompt when it is cancelled, and `notas` is
                // then passed on as null.
                var notas = await DisplayPromptAsync("Escribir notas", "Puede añadir notas al servicio a continuación. (Si no tiene notas que añadir, deje en blanco) ");


                var finConf = AppService.jornadaFinConf;
                var listServices = await AppService.GetAllServices();
                string kmInput = "0";
                // If the service list is not empty, exactly one kilometre prompt appears. It comes
                // either at the first other unfinished service with a different vehicle or,
                // failing that, at the last service. With an empty list no prompt is shown and
                // `kmInput` stays "0".
                if (finConf.KmsPorServicio)
                {
                    foreach (Service s in listServices)
                    {
                        if (s == listServices.Last())
                        {
                            var kms = await DisplayPromptAsync("Apuntar Kilómetros", "Indique el número de kilometros (Si no tiene que apuntar, deje a 0)", initialValue: "0");
                            kmInput = kms;
                            break;
                        }
                        if (s.Id != service.Id && (!s.IsServiceDone && s.NumVehiculo != service.NumVehiculo))
                        {
                            var kms = await DisplayPromptAsync("Apuntar Kilómetros", "Indique el número de kilometros (Si no tiene que apuntar, deje a 0)", initialValue: "0");
                            kmInput = kms;
                            break;
                        }
                    }
                }

                // Only a converted value above zero replaces `service.kms`. An input of 0 keeps
                // the kilometres the service already had.
                int kmsToSave = General.ConvertObject<int>(kmInput, 0);
                if (kmsToSave > 0)
                {
                    service.kms = kmsToSave;
                }

                await AppService.logService(service, 2, notas);
                return true;
            }
            catch(Exception e)
            {
                // The full exception text goes to `EnviarError`, tagged with the service's
                // `Parte`. The driver only sees a generic alert.
                service.IsServiceDone = false;
                AppService.EnviarError("Error al finalizar el servicio " + service.Parte, "Exception:" + string.Format("{0}", e));
                await Application.Current.MainPage.DisplayAlert("Error", "No se pudo finalizar el servicio", "Ok");
                return false;
            }
            finally
            {
                AppService.FinalizandoServicio = false;
                AppService.loading = false;
            }
            
        }

        /// <summary>
        /// The handler is async void and awaits every save. `cargando` stops a second drop or a tap
        /// from starting while these saves run.
        /// </summary>
        private async void stoppagesListView_Drop(object sender, DropItemEventArgs e)
        {
            if (cargando)
                return;
            cargando = true;

            try
            {
                // Each `Orden` is first set to its list index, and only stops whose value changed
                // are saved. For example, orders 1, 3, 4 become 0, 1, 2, so the swaps below can
                // treat `Orden` and index as the same thing.
                for (int i = 0; i < stoppages.Count; i++)
                {
                    if (stoppages[i].Orden != i)
                    {
                        stoppages[i].Orden = i;
                        stoppages[i].sync = true;
                        await AppService.updateStopagge(stoppages[i]);

                    }
                }
                var draggedItem = (Stoppage)e.DragItem;
                var droppedItem = (Stoppage)e.DropItem;
                // These are read after the normalisation, so they equal the two stops' indexes.
                var ordenActual = droppedItem.Orden;
                var ordenDrag = draggedItem.Orden;
                int indexViejo = stoppages.FindIndex(s => s.Id == draggedItem.Id);
                int indexNuevo = stoppages.FindIndex(s => s.Id == droppedItem.Id);

                // If either stop is missing, the method returns here and `finally` still clears
                // `cargando`.
                if (indexViejo == -1 || indexNuevo == -1) return;

                // The dragged stop bubbles upward one place at a time. For a drag from index 3 to
                // index 1, it swaps with 2 and then with 1, and the stops between shift down by
                // one.
                if (ordenActual < ordenDrag)
                {
                    for (int i = indexViejo; i > indexNuevo; i--)
                    {
                        var ordenViejo = stoppages[i].Orden;
                        var ordenNuevo2 = stoppages[i - 1].Orden;
                        stoppages[i].Orden = ordenNuevo2;
                        stoppages[i - 1].Orden = ordenViejo;
                        // The list is re-sorted after each swap so that the dragged stop is at `i
                        // - 1` for the next step. Both swapped stops are then flagged and saved.
                        stoppages = stoppages.OrderBy(s => s.Orden).ToList();
                        stoppages[i].sync = true;
                        stoppages[i - 1].sync = true;
                        await AppService.updateStopagge(stoppages[i]);
                        await AppService.updateStopagge(stoppages[i - 1]);
                    }
                }
                else if (ordenActual > ordenDrag)
                {
                    // This branch mirrors the upward case for a drag toward a higher index,
                    // swapping with the next stop each time.
                    for (int i = indexViejo; i < indexNuevo; i++)
                    {
                        var ordenViejo = stoppages[i].Orden;
                        var ordenNuevo2 = stoppages[i + 1].Orden;
                        stoppages[i].Orden = ordenNuevo2;
                        stoppages[i + 1].Orden = ordenViejo;
                        stoppages = stoppages.OrderBy(s => s.Orden).ToList();
                        stoppages[i].sync = true;
                        stoppages[i + 1].sync = true;
                        await AppService.updateStopagge(stoppages[i]);
                        await AppService.updateStopagge(stoppages[i + 1]);

                    }
                }
                // `stoppages` now refers to a new list, so it is assigned to the view again. The
                // dragged stop now sits at `indexNuevo`.
                stoppagesListView.ItemsSource = stoppages;
                stoppagesListView.ScrollTo(indexNuevo);
            }
            catch(Exception error)
            {
                AppService.EnviarError("Error al reordenar paradas del servicio " + service.Parte, "Exception:" + string.Format("{0}", error));
            }
            finally
            {
                cargando = false;
            }
        }

        /// <summary>
        /// This handler checks `cargando` and sets it until the stop page is pushed.
        /// </summary>
        private async void stoppagesListView_Tapped(object sender, CollectionViewGestureEventArgs e)
        {
            if (cargando)
                return;
            cargando = true;
            try
            {
                var stoppageTapped = e.Item as Stoppage;
                if(stoppageTapped == null)
                    return;
                // The breakdowns are looked up by the stop's pickup code and its
                // `IdAlbaranCabecera`.
                var desgloses = await AppService.GetDesglosesByParada(stoppageTapped.CodigoPuntoRecogida, stoppageTapped.IdAlbaranCabecera);
                List<ConteoEntrada> conteos = new List<ConteoEntrada>();
                foreach(var desglose in desgloses)
                {
                    var conteo = await AppService.GetConteoEntrada(desglose.Id);
                    // A breakdown with no saved count keeps its own passenger and equipment
                    // values.
                    if (conteo != null)
                    {
                        desglose.PaxAdultos = conteo.Ad;
                        desglose.PaxNinos = conteo.Ni;
                        desglose.PaxBebes = conteo.Bb;
                        desglose.Bicicletas = conteo.Bici;
                        desglose.SillaBebes = conteo.SillaBebe;
                        desglose.SillaRuedas = conteo.SillaRuedas;
                        desglose.SillaNinos = conteo.SillaNinos;
                        desglose.Elevador = conteo.Elevador;
                        desglose.Golf = conteo.Golf;
                    }
                }

                // The new page receives the whole stop list, the tapped stop and the service.
                var newStoppagePage = new NewStoppagePage(stoppages, stoppageTapped, service);
                await Navigation.PushAsync(newStoppagePage);
            }
            catch (Exception error)
            {
                AppService.EnviarError("Error al pulsar parada en servicio " + service.Parte, "Exception:" + string.Format("{0}", error));
            }
            finally
            {
                cargando = false;
            }
        }
    }
}
