/*
 * Records one stop's extra-item counts per passenger group, confirms each group's entry with the
 * current location, and navigates between the stop's pages. Each plus/minus handler takes the
 * RegistroDesglose bound to its button, changes that group's count, mirrors the change on the stop
 * and a page-level total, refreshes the row's label and hands the total to a view-model stepper
 * command. Every event handler returns at once while `cargando` is set. The confirm handler either
 * registers a new entry or updates an existing one, and may then close the stop through a
 * view-model command, polling AppService.FinalizandoParada until it clears before navigating back.
 */
using Refit;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Controls;
using XamarinApp.Models;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.ViewModels;

namespace XamarinApp.Pages.Jornada
{
    public partial class NewParadaPage : ContentPage
    {
        /// <summary>
        /// Golf decrement: lowers the group's golf count and the stop's golf count, then pushes the
        /// lowered page-level total to the view model.
        /// </summary>
        void OnLessGolf(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {

                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    // A zero count returns before the label, total or command are touched, so this
                    // button cannot take a group below zero.
                    if (desglose.Golf == 0)
                        return;
                    desglose.Golf--;
                    stopagge.Golf--;
                }
                // The count label is looked up through the button's parent, so the text updated is
                // the one in the tapped group's row, not another group's.
                Element container = button.Parent;

                container.FindByName<Label>("nGolfText").Text = desglose.Golf.ToString();

                totalGolf--;

                // The command gets the page-level total across groups, not this group's count:
                // with groups holding 2 and 1 golf bags the total is 3, and a decrement on the
                // first group sends 2.
                stoppageViewModel.stepperGolfCommand.Execute(totalGolf);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar golf a la parada {stopagge.Id}", $"Exception:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Bike increment. There is no upper bound, so the group count, the stop count and the
        /// total each rise by one on every tap.
        /// </summary>
        void OnMoreBikes(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {
                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    desglose.Bicicletas++;
                }
                Element container = button.Parent;

                container.FindByName<Label>("nBikesText").Text = desglose.Bicicletas.ToString();

                totalBici++;
                stopagge.Bicicletas++;

                // The stepper command receives the running bike total for all groups shown on this
                // page.
                stoppageViewModel.stepperBikesCommand.Execute(totalBici);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir bicis a la parada {stopagge.Id}", $"Exception:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Bike decrement. It uses the same zero guard and row-label lookup as the golf decrement.
        /// </summary>
        void OnLessBikes(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {
                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    if (desglose.Bicicletas == 0)
                        return;
                    desglose.Bicicletas--;
                    stopagge.Bicicletas--;
                }
                Element container = button.Parent;

                container.FindByName<Label>("nBikesText").Text = desglose.Bicicletas.ToString();

                totalBici--;

                stoppageViewModel.stepperBikesCommand.Execute(totalBici);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar bici a la parada {stopagge.Id}", $"Exception:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Wheelchair decrement, following the same pattern with SillaRuedas and the wheelchair
        /// total.
        /// </summary>
        void OnLessRuedas(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {
                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    if (desglose.SillaRuedas == 0)
                        return;
                    desglose.SillaRuedas--;
                    stopagge.SillaRuedas--;
                }
                Element container = button.Parent;

                container.FindByName<Label>("nRuedasText").Text = desglose.SillaRuedas.ToString();

                totalSillasRuedas--;

                stoppageViewModel.stepperRuedasCommand.Execute(totalSillasRuedas);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar sillas de ruedas a la parada {stopagge.Id}", $"Exception:{ex.ToString()}");
            }

        }

        /// <summary>
        /// Wheelchair increment. It adds one to the group, the stop and the page total, then runs
        /// the wheelchair stepper command.
        /// </summary>
        void OnMoreRuedas(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {
                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    desglose.SillaRuedas++;
                }
                Element container = button.Parent;

                container.FindByName<Label>("nRuedasText").Text = desglose.SillaRuedas.ToString();

                totalSillasRuedas++;
                stopagge.SillaRuedas++;

                stoppageViewModel.stepperRuedasCommand.Execute(totalSillasRuedas);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir sillas de ruedas a la parada {stopagge.Id}", $"Exception:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Baby-seat decrement on SillaBebes, guarded at zero.
        /// </summary>
        void OnLessSillitas(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {
                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    if (desglose.SillaBebes == 0)
                        return;
                    desglose.SillaBebes--;
                    stopagge.SillaBebes--;
                }
                Element container = button.Parent;

                container.FindByName<Label>("nSillitasText").Text = desglose.SillaBebes.ToString();

                totalSillasBebe--;

                stoppageViewModel.stepperSillitasCommand.Execute(totalSillasBebe);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar sillas de bebé a la parada {stopagge.Id}", $"Exception:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Baby-seat increment on SillaBebes and the baby-seat total.
        /// </summary>
        void OnMoreSillitas(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {
                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    desglose.SillaBebes++;
                }
                Element container = button.Parent;

                container.FindByName<Label>("nSillitasText").Text = desglose.SillaBebes.ToString();

                totalSillasBebe++;
                stopagge.SillaBebes++;

                stoppageViewModel.stepperSillitasCommand.Execute(totalSillasBebe);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir sillas de bebé a la parada {stopagge.Id}", $"Exception:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Child-seat decrement on SillaNinos, guarded at zero.
        /// </summary>
        void OnLessSillaNinos(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {
                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    if (desglose.SillaNinos == 0)
                        return;

                    desglose.SillaNinos--;
                    stopagge.SillaNinos--;
                }
                Element container = button.Parent;

                container.FindByName<Label>("nSillaNinosText").Text = desglose.SillaNinos.ToString();

                totalSillasNinos--;

                stoppageViewModel.stepperSillaNinosCommand.Execute(totalSillasNinos);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar sillas de niños a la parada {stopagge.Id}", $"Exception:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Child-seat increment on SillaNinos and the child-seat total.
        /// </summary>
        void OnMoreSillaNinos(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {
                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    desglose.SillaNinos++;
                }
                Element container = button.Parent;

                container.FindByName<Label>("nSillaNinosText").Text = desglose.SillaNinos.ToString();

                totalSillasNinos++;
                stopagge.SillaNinos++;

                stoppageViewModel.stepperSillaNinosCommand.Execute(totalSillasNinos);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir sillas de niños a la parada {stopagge.Id}", $"Excepcion: {ex.ToString()}");
            }
        }

        /// <summary>
        /// Lift decrement on Elevador, guarded at zero.
        /// </summary>
        void OnLessElevadores(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {
                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    if (desglose.Elevador == 0)
                        return;
                    desglose.Elevador--;
                    stopagge.Elevador--;
                }
                Element container = button.Parent;

                container.FindByName<Label>("nElevadoresText").Text = desglose.Elevador.ToString();

                totalElevadores--;

                stoppageViewModel.stepperElevadorCommand.Execute(totalElevadores);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al restar elevadores a la parada {stopagge.Id}", $"Exception:{ex.ToString()}");
            }
        }

        /// <summary>
        /// Lift increment on Elevador and the lift total.
        /// </summary>
        void OnMoreElevadores(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            try
            {
                var button = (ImageButton)sender;
                var desglose = button.CommandParameter as RegistroDesglose;
                if (desglose != null)
                {
                    desglose.Elevador++;
                }
                Element container = button.Parent;

                container.FindByName<Label>("nElevadoresText").Text = desglose.Elevador.ToString();

                totalElevadores++;
                stopagge.Elevador++;

                stoppageViewModel.stepperElevadorCommand.Execute(totalElevadores);

            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al añadir elevadores a la parada {stopagge.Id}", $"Excepcion: {ex.ToString()}");
            }
        }

        async void OnMakePhoto(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            // The shared view model is handed over, so photos taken on the next page belong to
            // this same stop.
            await Navigation.PushAsync(new PhotoPage(stoppageViewModel));

        }

        async void OnSign(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            // The signature page gets the same view model instance as the photo page.
            await Navigation.PushAsync(new SignPage(stoppageViewModel));

        }

        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            // Back navigation is started without awaiting it.
            Navigation.PopAsync();

        }

        void MostrarSuplementosButton_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            // The flag is flipped and OnAppearing is called again, so the page re-runs its
            // appearing logic with supplements shown or hidden.
            mostrarSuplementos = !mostrarSuplementos;
            OnAppearing();
        }


        /// <summary>
        /// Confirms the group entry bound to the button. An entry already registered is updated and
        /// may finish the stop; a new entry is registered and either closes the stop or opens a
        /// fresh page for the next entry.
        /// </summary>
        async void ConfirmarButton_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            // The popup is created before the try block so the finally block can close it on every
            // exit, including the early returns.
            var loadingPopup = new LoadingPopup("Actualizando parada...");

            try
            {


                RegistroDesglose desglose = (sender as Xamarin.Forms.Button).CommandParameter as RegistroDesglose;

                // A button without a RegistroDesglose parameter ends the handler without saving
                // anything.
                if (desglose == null)
                    return;

                // This branch updates an entry that has already been registered; the loading popup
                // is shown only after that check.
                if (desglose.IsRegistrado)
                {
                    Application.Current.MainPage.Navigation.ShowPopup(loadingPopup);

                    //Cerramos registro
                    Location location = null;


                    // Without a location the entry is not saved: the alert is shown and the
                    // handler returns, skipping the sync at the end.
                    try
                    {
                        location = await GeolocationService.GetCurrentLocation();
                        desglose.LAT = location.Latitude.ToString();
                        desglose.LON = location.Longitude.ToString();
                    }
                    catch (Exception ex)
                    {
                        await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin la localización habilitada", "Cerrar");
                        return;
                    }

                    // The timestamp is the device's local time at the moment of confirmation.
                    desglose.FechaHora = System.DateTime.Now;

                    await AppService.actualizarDesglose(desglose);

                    // When the stop is marked done, the popup is passed to the update command,
                    // which closes it, as the existing note says.
                    if (stopagge.IsStopaggeDone)
                    {

                        // El poppup lo cerramos en el propio StoppageViewModel.updateStopaggeCommand
                        stoppageViewModel.updateStoppageCommand.Execute(loadingPopup);
                        // Content is disabled so no further taps arrive while the stop is being
                        // finished.
                        content.IsEnabled = false;
                        // Polls every 100 ms and continues only after AppService.FinalizandoParada
                        // turns false, so the page is not popped while the stop is still being
                        // finished.
                        while (AppService.FinalizandoParada)
                        {
                            await Task.Delay(100);
                        }
                    }

                    // The finally block calls CloseThis again after this call.
                    loadingPopup.CloseThis();
                    await Navigation.PopAsync();
                }
                else
                {
                    // The flag is set only after the location is read, so if the location fails and
                    // the handler returns, this object still carries IsRegistrado set to false.
                    Location location = null;

                    try
                    {
                        location = await GeolocationService.GetCurrentLocation();
                        desglose.LAT = location.Latitude.ToString();
                        desglose.LON = location.Longitude.ToString();
                    }
                    catch (Exception ex)
                    {
                        await DisplayAlert("Acción no disponible", "No puedes Finalizar la parada sin la localización habilitada", "Cerrar");
                        return;

                    }

                    desglose.IsRegistrado = true;

                    desglose.FechaHora = System.DateTime.Now;
                    // A new entry goes through registrarDesglose, while an existing entry goes
                    // through actualizarDesglose.
                    await AppService.registrarDesglose(desglose);

                    // The stop is closed only when no entry in `registros` is left unregistered
                    // and the page is for a departure (`isSalida`).
                    if (IsLastRegistro() && isSalida)
                    {
                        // In this branch the popup appears only once the decision to close the
                        // stop has been made.
                        Application.Current.MainPage.Navigation.ShowPopup(loadingPopup);
                        //Ultima parada de la ruta (Del total agrupado por Origen y Destino) --> Cerramos parada
                        stoppageViewModel.endStoppageCommand.Execute(loadingPopup);

                        // Input stays blocked while the end command runs.
                        content.IsEnabled = false;

                        // The handler waits here until AppService.FinalizandoParada clears before
                        // it pops the page.
                        while (AppService.FinalizandoParada)
                        {
                            await Task.Delay(100);
                        }

                        // The user returns to the previous page once the stop has been closed.
                        await Navigation.PopAsync();
                    }
                    else
                    {
                        //No es el ultimo cargo y descargo --> Introducimos la nueva pestaña

                        NewParadaPage page = new NewParadaPage(stopagge, stoppageViewModel.DriverId, this.stopagges, isSalida, desgloses);

                        // The fresh page is inserted beneath this one and this one is then popped
                        // and removed, so the user lands on a new instance for the next entry and
                        // the confirmed page does not stay in the back stack.
                        Navigation.InsertPageBefore(page, this);
                        await Navigation.PopAsync();
                        this.Navigation.RemovePage(this);
                    }
                }

                // Runs after either branch completes; the early returns on a missing location or a
                // missing parameter skip it.
                await AppService.pushChangesAndReloadDb2(false, false);
                    
                
            }
            catch (Exception ex)
            {
                // Failures are reported through EnviarError with the stop id and are not shown to
                // the driver.
                AppService.EnviarError($"Error al confirmar desglose de la parada {stopagge.Id}", $"Exception:{ex.ToString()}");
            }
            finally
            {
                // Runs on every path, including the returns inside the try block.
                loadingPopup.CloseThis();
            }
        }

        /// <summary>
        /// Starts from the number of entries in `registros` and subtracts one for each entry
        /// already registered; it returns true when nothing remains. With 3 entries of which 2 are
        /// registered, 1 remains and the result is false. An empty list yields true.
        /// </summary>
        private bool IsLastRegistro()
        {
            int registroDesgloseRegistrados = registros.Count;

            foreach (var s in registros)
            {
                if (s.IsRegistrado)
                    registroDesgloseRegistrados--;
            }

            if (registroDesgloseRegistrados == 0)
                return true;
            else return false;
        }

        private async void OpenMapButton_Clicked(System.Object sender, System.EventArgs e)
        {
            if (cargando) return;

            // Both coordinate strings must equal exactly "0" for the map to be refused; a stop
            // with only one coordinate at "0" still opens.
            if (stopagge.Latitud == "0" && stopagge.Longitud == "0")
            {
                await DisplayAlert("Atención", "No se ha encontrado localizacion", "Ok");
                return;
            }

            var latitud = Convert.ToDouble(stopagge.Latitud.Replace(",", "."), CultureInfo.InvariantCulture);
            var longitud = Convert.ToDouble(stopagge.Longitud.Replace(",", "."), CultureInfo.InvariantCulture);

            // Map.OpenAsync then opens the platform map app at this point.
            Location lugarDestino = new Location(latitud, longitud);

            // Abre el mapa delvolviendo el destino
            await Map.OpenAsync(lugarDestino);
        }
    }
}
