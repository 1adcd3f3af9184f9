/*
 * Shows a list of guest counts and lets the user edit and confirm each one in place. Each row's
 * buttons pass their ConteoEntrada as CommandParameter. The plus and minus handlers change the
 * adults, children or babies field on that object and write the new number into a label found by
 * name near the button. Confirming stamps the object with device coordinates and the current local
 * time, then sends it to AppService as an update if it is already marked registered, or as an
 * insert otherwise. Exceptions in the confirm and counter handlers are caught and passed to
 * AppService.EnviarError rather than rethrown; a failed confirm is also shown to the user.
 */
using System;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models.Logs;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConteoEntradasPage : ContentPage
    {
        /// <summary>
        /// The constructor replaces this list with the caller's list by reference, and a page
        /// rebuilt after a save gets the same list, so count edits made here are visible to all of
        /// them.
        /// </summary>
        List<ConteoEntrada> _conteos = new List<ConteoEntrada>();

        public ConteoEntradasPage(List<ConteoEntrada> conteos)
        {
            InitializeComponent();
            BindingContext = this;
            _conteos = conteos;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so a page shown again rebinds to the same list object
            // with its current values.
            hotelesListView.ItemsSource = _conteos;
        }

        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            Navigation.PopAsync();
        }

        async void ConfirmarButton_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                var btn = (Button)sender;
                // The row's bound ConteoEntrada arrives through CommandParameter; any other value
                // gives null and the confirm does nothing.
                var conteo = btn.CommandParameter as ConteoEntrada;
                if (conteo != null)
                {
                    // Registrado chooses the branch: true sends an update for a count already
                    // saved, anything else inserts it.
                    if (conteo.Registrado == true)
                    {
                        // Actualizar
                        var myLoadingPopup = new PopUps.LoadingPopup("Actualizando conteo...");
                        // The popup is shown through the application's main page and closed with
                        // CloseThis once the location and update calls have finished or failed.
                        Application.Current.MainPage.Navigation.ShowPopup(myLoadingPopup);
                        try
                        {
                            var userLoc = await GeolocationService.GetCurrentLocation();
                            // ToString uses the current culture, so the decimal separator in LAT and
                            // LON follows the device's settings.
                            conteo.LAT = userLoc.Latitude.ToString();
                            conteo.LON = userLoc.Longitude.ToString();

                            // DateTime.Now is device local time, not UTC.
                            conteo.FechaHora = DateTime.Now;

                            await AppService.UpdateConteo(conteo);
                        }
                        finally
                        {
                            myLoadingPopup.CloseThis();
                        }
                        await Navigation.PopAsync();
                    }
                    else
                    {
                        // Guardar
                        var myLoadingPopup = new PopUps.LoadingPopup("Guardando conteo...");
                        // The flag is set only after the location and insert calls succeed, so if
                        // either throws, the object stays unregistered and the next confirm on it
                        // takes the insert branch again.

                        var userLoc = await GeolocationService.GetCurrentLocation();
                        conteo.LAT = userLoc.Latitude.ToString();
                        conteo.LON = userLoc.Longitude.ToString();

                        conteo.FechaHora = DateTime.Now;

                        await AppService.InsertaConteo(conteo);
                        conteo.Registrado = true;

                        // A fresh page over the same list is placed beneath this one and this one
                        // is popped, so the user lands on a rebuilt list where the saved row now
                        // reads as registered.
                        var conteosPage = new ConteoEntradasPage(_conteos);
                        Navigation.InsertPageBefore(conteosPage, this);
                        await Navigation.PopAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and shown to the user.
                AppService.EnviarError("Error al confirmar conteo", $"Exception:{ex}");
                await DisplayAlert("Error", "No se ha podido confirmar el conteo", "OK");
            }
        }

        void OnMoreAdults(System.Object sender, System.EventArgs e)
        {
            try
            {
                var btn = (ImageButton)sender;
                var conteo = btn.CommandParameter as ConteoEntrada;
                if (conteo != null)
                {
                    // Ad is changed on the shared object, so a later confirm sends the new value.
                    conteo.Ad++;
                }
                // The count label is found by name starting from the button's parent and set to
                // the new value, e.g. Ad going from 2 to 3 shows 3.
                var parent = btn.Parent;
                var cajaText = parent.FindByName<Label>("nAdultsText");
                cajaText.Text = conteo.Ad.ToString();
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al añadir adultos al conteo", $"Exception:{ex}");
            }
        }

        void OnLessAdults(System.Object sender, System.EventArgs e)
        {
            try
            {
                var btn = (ImageButton)sender;
                var conteo = btn.CommandParameter as ConteoEntrada;
                if (conteo != null)
                {
                    // At zero the handler returns before touching the label, so this button never
                    // takes the count below zero; e.g. Ad of 1 becomes 0 and a further tap leaves
                    // 0.
                    if (conteo.Ad == 0)
                    {
                        return;
                    }
                    conteo.Ad--;
                }
                var parent = btn.Parent;
                var cajaText = parent.FindByName<Label>("nAdultsText");
                cajaText.Text = conteo.Ad.ToString();
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al restar adultos al conteo", $"Exception:{ex}");
            }
        }

        void OnMoreKids(System.Object sender, System.EventArgs e)
        {
            try
            {
                var btn = (ImageButton)sender;
                var conteo = btn.CommandParameter as ConteoEntrada;
                if (conteo != null)
                {
                    // Same pattern as adults, applied to Ni and the nKidsText label.
                    conteo.Ni++;
                }
                var parent = btn.Parent;
                var cajaText = parent.FindByName<Label>("nKidsText");
                cajaText.Text = conteo.Ni.ToString();
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al añadir niños al conteo", $"Exception:{ex}");
            }
        }

        void OnLessKids(System.Object sender, System.EventArgs e)
        {
            try
            {
                var btn = (ImageButton)sender;
                var conteo = btn.CommandParameter as ConteoEntrada;
                if (conteo != null)
                {
                    // Ni stops at zero the same way Ad does.
                    if (conteo.Ni == 0)
                    {
                        return;
                    }
                    conteo.Ni--;
                }
                var parent = btn.Parent;
                var cajaText = parent.FindByName<Label>("nKidsText");
                cajaText.Text = conteo.Ni.ToString();
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al restar niños al conteo", $"Exception:{ex}");
            }
        }

        void OnMoreBabies(System.Object sender, System.EventArgs e)
        {
            try
            {
                var btn = (ImageButton)sender;
                var conteo = btn.CommandParameter as ConteoEntrada;
                if (conteo != null)
                {
                    // Same pattern as adults, applied to Bb and the nBabiesText label.
                    conteo.Bb++;
                }
                var parent = btn.Parent;
                var cajaText = parent.FindByName<Label>("nBabiesText");
                cajaText.Text = conteo.Bb.ToString();
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al añadir bebés al conteo", $"Exception:{ex}");
            }
        }

        void OnLessBabies(System.Object sender, System.EventArgs e)
        {
            try
            {
                var btn = (ImageButton)sender;
                var conteo = btn.CommandParameter as ConteoEntrada;
                if (conteo != null)
                {
                    // Bb stops at zero the same way Ad does, leaving the label unchanged.
                    if (conteo.Bb == 0)
                    {
                        return;
                    }
                    conteo.Bb--;
                }
                var parent = btn.Parent;
                var cajaText = parent.FindByName<Label>("nBabiesText");
                cajaText.Text = conteo.Bb.ToString();
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al restar bebés al conteo", $"Exception:{ex}");
            }
        }

        void OnMoreGolf(System.Object sender, System.EventArgs e)
        {
        }

        void OnLessGolf(System.Object sender, System.EventArgs e)
        {
        }

        void OnMoreBikes(System.Object sender, System.EventArgs e)
        {
        }

        void OnLessBikes(System.Object sender, System.EventArgs e)
        {
        }

        void OnLessRuedas(System.Object sender, System.EventArgs e)
        {
        }

        void OnMoreRuedas(System.Object sender, System.EventArgs e)
        {
        }

        void OnLessSillitas(System.Object sender, System.EventArgs e)
        {
        }

        void OnMoreSillitas(System.Object sender, System.EventArgs e)
        {
        }
    }
}
