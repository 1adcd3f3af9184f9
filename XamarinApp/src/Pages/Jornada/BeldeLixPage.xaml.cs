/*
 * Turns the driver's end-of-day entries into full dates and times, checks them, shows a summary
 * and, once the driver accepts it, hands the result to AppService before returning to the login
 * page. OnAppearing stores the working date from the first service and pre-fills the suitcase and
 * allowance fields. ConfirmarHMD_Clicked builds the four shift times on that stored date and moves
 * times past midnight to the next day. It then fills an BeldeLixRequest and a RegistroHMD from
 * the same values and awaits the AppService calls one after another. The cargando flag makes the
 * back tap and the confirm button do nothing until OnAppearing has finished.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Pages.PopUps;
using XamarinApp.LocalDB;
using XamarinApp.Models;
using XamarinApp.Models.Logs.WorkDay;
using XamarinApp.Models.Requests;
using XamarinApp.Services;
using XamarinApp.Utils;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BeldeLixPage : ContentPage
    {
        /// <summary>
        /// Holds the working date. It starts as 0001-01-01 and is replaced in OnAppearing by the first
        /// service's FechaEstructura, or by today's date when there are no services. Only its date part is used, as the midnight on which all
        /// four shift times are built.
        /// </summary>
        DateTime fechaJornada = new DateTime();
        /// <summary>
        /// Set while the page is loading, and cleared in OnAppearing's finally block. Both tap
        /// handlers return at once while it is true.
        /// </summary>
        bool cargando;

        public BeldeLixPage()
        {
            InitializeComponent();
            cargando = true;
        }

        /// <summary>
        /// async void, so any exception is caught here and reported through AppService.EnviarError
        /// instead of reaching the caller. The finally block clears cargando on every path,
        /// including the early return.
        /// </summary>
        protected async override void OnAppearing()
        {
            cargando = true;
            try
            {
                List<Service> services = await AppService.GetAllServices();

                // With no services, fechaJornada is set to today and the entries are left as they
                // were. The finally block still clears cargando, so confirming then builds times on
                // today's date.
                if (services.Count == 0)
                {
                    fechaJornada = DateTime.Today;
                    return;
                }

                fechaJornada = services[0].FechaEstructura;

                long maletas = await AppService.GetMaletas();
                maletasEntry.Text = maletas.ToString();
                // The allowance count is reset to 0 each time the page appears. Only the suitcase
                // count comes from AppService.
                dietasEntry.Text = 0.ToString();
            }
            catch (Exception ex)
            {
                AppService.EnviarError("Error al cargar página de finalizar jornada en Menorca", $"Exepción : {ex} ");
            }
            finally
            {
                cargando = false;
            }
        }

        /// <summary>
        /// Ignores the back tap while loading. PopAsync is not awaited.
        /// </summary>
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }

            Navigation.PopAsync();
        }

        /// <summary>
        /// Builds the end-of-day detail for the current driver. It returns null when the database,
        /// the service list or a valid driver id is missing. In the driver case it also shows its
        /// own session alert, so the caller's generic error alert follows it.
        /// </summary>
        private async Task<JornadaFinDetalle> GetJornadaFinDetalle()
        {
            var db = await LocalDatabase.Instance;
            if (db == null)
            {
                return null;
            }

            var services = await db.GetServicesAsync();
            if (services == null)
            {
                return null;
            }

            JornadaFinDetalle jornadaFin = new JornadaFinDetalle();
            var conductor = AppService.GetConductor();
            if (conductor == null || conductor.IDconductor <= 0)
            {
                await Application.Current.MainPage.DisplayAlert("Error", "Se ha perdido la sesión, cierre e inicie sesión de nuevo", "Ok");
                return null;
            }

            jornadaFin.IdConductor = conductor.IDconductor;
            jornadaFin.FechaHora = DateTime.Now;
            jornadaFin.DateCreated = DateTime.Now;

            // FechaEstructura comes from the last work-day log when that log's Estado is 1 or 4.
            // Otherwise it comes from the first local service, and with no services from today's
            // date.
            var worklogs2 = await AppService.getLastWorkDayLog();
            if (worklogs2.Count > 0)
            {
                if (worklogs2[0].Estado == 1 || worklogs2[0].Estado == 4)
                {
                    jornadaFin.FechaEstructura = worklogs2[0].FechaEstructura;
                }
                else if (services.Count > 0)
                {
                    jornadaFin.FechaEstructura = services[0].FechaEstructura;
                }
                else
                {
                    jornadaFin.FechaEstructura = DateTime.Today;
                }

                // Keeps the end time after the last log. For example, a log at 18:30 and a device
                // time of 18:10 give FechaHora = 19:30.
                if (jornadaFin.FechaHora < worklogs2[0].FechaHora)
                {
                    jornadaFin.FechaHora = worklogs2[0].FechaHora.AddHours(1);
                }
            }
            else if (services.Count > 0)
            {
                jornadaFin.FechaEstructura = services[0].FechaEstructura;
            }
            else
            {
                jornadaFin.FechaEstructura = DateTime.Today;
            }

            // Latitude and longitude are stored as their default ToString text.
            var position = await GeolocationService.GetCurrentLocation();
            jornadaFin.LAT = position.Latitude.ToString();
            jornadaFin.LON = position.Longitude.ToString();

            return jornadaFin;
        }

        /// <summary>
        /// Runs the whole closing flow. Each warning or confirmation the driver declines returns
        /// before anything is sent, and the finally block still closes the loading popup.
        /// </summary>
        async void ConfirmarHMD_Clicked(object sender, EventArgs e)
        {
            if (cargando)
            {
                return;
            }

            LoadingPopup loading = new LoadingPopup("Finalizando jornada...");

            try
            {
                Navigation.ShowPopup(loading);
                // All four values start at midnight of the working date. Picker times are added
                // later, and some are moved to the next day.
                DateTime inicioJornada = fechaJornada.Date;
                DateTime finJornada = fechaJornada.Date;
                DateTime inicioDescanso = fechaJornada.Date;
                DateTime finDescanso = fechaJornada.Date;
                // Suitcases and allowances use int.TryParse and are checked below; bicycles use
                // int.Parse. The other three counts use General.ConvertObject with 0 as the fallback.
                int.TryParse(maletasEntry.Text, out int maletas);
                int.TryParse(dietasEntry.Text, out int dietas);
                int bicicletas = int.Parse(BicicletasEntry.Text);
                int minMantenimiento = 0;
                int SillasElevadores = General.ConvertObject<int>(SillasElevadoresEntry.Text, 0);
                int SillaPMR = General.ConvertObject<int>(SillaPMREntry.Text, 0);
                int EquipajeEspecial = General.ConvertObject<int>(EquipajeEspecialEntry.Text, 0);

                // The maintenance picker is read as a duration. For example, 01:15 gives 75
                // minutes.
                minMantenimiento = (minutosMantenimientoPicker.Time.Minutes) + (minutosMantenimientoPicker.Time.Hours * 60);

                // These checks compare only the picker times and only warn. If the driver
                // continues, the day roll-over below handles shifts that cross midnight.
                if (inicioJornadaPicker.Time > inicioDescansoPicker.Time)
                {
                    var ok = await DisplayAlert("Estás seguro?", "¿El inicio del primer corte es posterior al final, quiere continuar?", "Sí", "No");

                    if (!ok)
                    {
                        return;
                    }
                }

                if (finDescansoPicker.Time > finJornadaPicker.Time)
                {
                    var ok = await DisplayAlert("Estás seguro?", "¿El inicio del segundo corte es posterior al final, quiere continuar?", "Sí", "No");

                    if (!ok)
                    {
                        return;
                    }
                }

                var confirm = await Application.Current.MainPage.DisplayAlert("Atención", "Va a finalizar la jornada, ¿está seguro?", "Sí", "No");
                if (!confirm)
                {
                    return;
                }

                // The base is midnight, so subtracting the current hour and minute and adding the
                // picker's sets the time of day. For example, a picker at 07:30 gives the working
                // date at 07:30.
                inicioJornada = inicioJornada.AddHours(-inicioJornada.Hour + inicioJornadaPicker.Time.Hours);
                inicioJornada = inicioJornada.AddMinutes(-inicioJornada.Minute + inicioJornadaPicker.Time.Minutes);

                finJornada = finJornada.AddHours(-finJornada.Hour + finJornadaPicker.Time.Hours);
                finJornada = finJornada.AddMinutes(-finJornada.Minute + finJornadaPicker.Time.Minutes);

                inicioDescanso = inicioDescanso.AddHours(-inicioDescanso.Hour + inicioDescansoPicker.Time.Hours);
                inicioDescanso = inicioDescanso.AddMinutes(-inicioDescanso.Minute + inicioDescansoPicker.Time.Minutes);

                finDescanso = finDescanso.AddHours(-finDescanso.Hour + finDescansoPicker.Time.Hours);
                finDescanso = finDescanso.AddMinutes(-finDescanso.Minute + finDescansoPicker.Time.Minutes);

                // A second shift whose start and end hours are both 0 is treated as no second
                // shift. finJornada takes the first shift's end, and inicioDescanso goes back to
                // midnight. For example, 22:00–06:00 becomes 22:00 to 06:00 on the next day.
                if (finDescanso.Hour == finJornada.Hour && finDescanso.Hour == 0)
                {
                    finJornada = finJornada.AddHours(inicioDescanso.Hour);
                    finJornada = finJornada.AddMinutes(inicioDescanso.Minute);
                    inicioDescanso = fechaJornada.Date;
                    if (inicioJornada > finJornada)
                    {
                        finJornada = finJornada.AddDays(1);
                    }
                }
                else
                {
                    // Each check moves a later time forward one day when it falls before an
                    // earlier one. The aim is the order start, first end, second start, end. For
                    // example, 20:00–23:00 and 23:30–02:00 puts 02:00 on the next day.
                    if (inicioJornada > inicioDescanso)
                    {
                        inicioDescanso = inicioDescanso.AddDays(1);
                    }

                    if (inicioJornada > finDescanso)
                    {
                        finDescanso = finDescanso.AddDays(1);
                    }

                    if (inicioJornada > finJornada)
                    {
                        finJornada = finJornada.AddDays(1);
                    }

                    if (inicioDescanso > finDescanso)
                    {
                        finDescanso = finDescanso.AddDays(1);
                    }

                    if (inicioDescanso > finJornada)
                    {
                        finJornada = finJornada.AddDays(1);
                    }

                    if (finDescanso > finJornada)
                    {
                        finJornada = finJornada.AddDays(1);
                    }
                }

                // These show a format error for non-numeric suitcase or allowance text.
                if (!int.TryParse(maletasEntry.Text, out _))
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "El formato de las maletas tiene que ser numérico, vuelva a intentarlo", "Ok");
                    return;
                }

                if (!int.TryParse(dietasEntry.Text, out _))
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "El formato de las dietas tiene que ser numérico, vuelva a intentarlo", "Ok");
                    return;
                }

                var conf = AppService.jornadaFinConf;
                // The suitcase limit applies only when MaxMaletas is above 0. The allowance limit
                // always applies, so a MaxDietas of 0 allows only 0.
                if (maletas < 0 || (maletas > conf.MaxMaletas && conf.MaxMaletas > 0))
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "El número de maletas tiene que ser igual o superior a 0", "Ok");
                    return;
                }

                if (dietas < 0 || dietas > conf.MaxDietas)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "El número de dietas tiene que ser igual o superior a 0", "Ok");
                    return;
                }

                // Total = first shift + second shift + maintenance + the driver's
                // MinutosFinalizacion. For example, 07:00–11:00, 12:00–16:00, 30 and 15 give 8:45.
                // In the single-shift case, 07:00–15:00 gives t1 = -7h and t2 = 15h, which still
                // sums to 8h.
                TimeSpan t1 = inicioDescanso.Subtract(inicioJornada);
                TimeSpan t2 = finJornada.Subtract(finDescanso);
                t2 = t2.Add(new TimeSpan(0, minMantenimiento, 0));
                var t = t1 + t2.Add(new TimeSpan(0, AppService.GetConductor().MinutosFinalizacion, 0));
                string message = $" Primer Corte : \n  {inicioJornada.ToShortTimeString()} - {inicioDescanso.ToShortTimeString()} \n  Segundo Corte : \n  {finDescanso.ToShortTimeString()} - {finJornada.ToShortTimeString()} \n " +
                                $" Minutos Mantenimiento : {minMantenimiento} \n " +
                                $" Minutos Finalizacion : {AppService.GetConductor().MinutosFinalizacion} \n " +
                                $" Maletas : {maletas} \n " +
                                 $" Dietas : {dietas} \n ";

                // With both middle times at hour 0, the summary shows one shift from start to end.
                if (inicioDescanso.Hour == 0 && finDescanso.Hour == 0)
                {
                    message = $" Primer Corte : \n  {inicioJornada.ToShortTimeString()} - {finJornada.ToShortTimeString()} \n " +
                                $" Minutos Mantenimiento : {minMantenimiento} \n " +
                                $" Minutos Finalizacion : {AppService.GetConductor().MinutosFinalizacion} \n " +
                                $" Maletas : {maletas} \n " +
                                 $" Dietas : {dietas} \n ";
                }

                // Totals of a day or more get a day prefix. For example, 25h10m shows as 1:01:10.
                if (t.Days > 0)
                {
                    message += $" Horas Totales : {t.Days}:" +
                        $"{t.Hours.ToString().PadLeft(2, '0')}:" +
                        $"{t.Minutes.ToString().PadLeft(2, '0')} \n ";
                }
                else
                {
                    message += " Horas Totales : " +
                        $"{t.Hours.ToString().PadLeft(2, '0')}:" +
                        $"{t.Minutes.ToString().PadLeft(2, '0')} \n ";
                }

                // The Kms checkbox is shown as 1 or 0, the same value sent in the request.
                message += $" Sillas y Elevadores : {SillasElevadores} \n " +
                           $" Silla PMR : {SillaPMR} \n " +
                           $" Equipaje Especial : {EquipajeEspecial} \n " +
                           $" Bicicletas : {bicicletas} \n " +
                           $" Kms : {(KmsEntry.IsChecked ? 1 : 0)} ";


                // Nothing is stored or sent unless the driver accepts this summary.
                var answer = await Application.Current.MainPage.DisplayAlert("Resumen De La Jornada", message, "Si", "No");
                if (!answer)
                {
                    return;
                }

                var request = new BeldeLixRequest();
                request.InicioJornada = inicioJornada;
                request.FinJornada = finJornada;
                request.InicioDescanso = inicioDescanso;
                request.FinDescanso = finDescanso;
                request.Maletas = maletas;
                request.Dietas = dietas;
                request.Bicicletas = bicicletas;
                request.MinutosMantenimiento = minMantenimiento;
                request.SillasElevadores = SillasElevadores;
                request.SillaPMR = SillaPMR;
                request.EquipajeEspecial = EquipajeEspecial;

                if (KmsEntry.IsChecked)
                {
                    request.Kilometros = 1;
                }
                else
                {
                    request.Kilometros = 0;
                }

                // The work-day detail is built only after the summary is accepted, and it reads
                // the device location.
                var jornadaFin = await GetJornadaFinDetalle();
                if (jornadaFin == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "Ha ocurrido un error y no se ha podido finalizar la jornada, inténtelo más tarde", "OK");
                    return;
                }

                var cnd = AppService.GetConductor();
                if (cnd == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "Ha ocurrido un error y no se ha podido finalizar la jornada, inténtelo más tarde", "OK");
                    return;
                }

                // The record copies the request's times and counts and adds the company, driver
                // and FechaEstructura from the detail.
                var registroHmd = new RegistroHMD();
                registroHmd.FechaEstructura = jornadaFin.FechaEstructura;
                registroHmd.IdEmpresa = cnd.IdEmpresa;
                registroHmd.FechaInicioJornada = request.InicioJornada;
                registroHmd.FechaInicioDescanso = request.InicioDescanso;
                registroHmd.FechaFinDescanso = request.FinDescanso;
                registroHmd.FechaFinJornada = request.FinJornada;
                registroHmd.IdConductor = cnd.IDconductor;
                registroHmd.Maletas = request.Maletas;
                registroHmd.Dietas = request.Dietas;
                registroHmd.Bicicletas = request.Bicicletas;
                registroHmd.MinutosMantenimiento = request.MinutosMantenimiento;
                registroHmd.FechaHoraCreacion = DateTime.Now;
                registroHmd.Kilometros = request.Kilometros;
                registroHmd.SillasElevadores = request.SillasElevadores;
                registroHmd.SillaPMR = request.SillaPMR;
                registroHmd.EquipajeEspecial = request.EquipajeEspecial;

                Navigation.ShowPopup(loading);
                // The background service is stopped before the record, the end-of-day log, the
                // sync and the request are handled, in that order. Each call is awaited, so an
                // exception skips the remaining calls and the login page and goes to the catch
                // block.
                Matcha.BackgroundService.BackgroundAggregatorService.StopBackgroundService();
                await AppService.logRegistroHMD(registroHmd);
                await AppService.logFinJornada(jornadaFin);
                await AppService.pushChangesAndReloadDb2(false, false);
                await AppService.enviarBeldeLix(request);
                await Application.Current.MainPage.DisplayAlert("Jornada Finalizada", "La Jornada se ha finalizado", "Ok");
                // Replacing MainPage, not popping, takes the driver back to the login page.
                Application.Current.MainPage = new NewLoginPage();
            }
            catch (Exception ex)
            {
                // The error is reported and the driver is asked to try again. The page stays open
                // with its entries.
                AppService.EnviarError("Error al enviar HMD en Menorca ", $"Exception:{ex}");
                await Application.Current.MainPage.DisplayAlert("Error", "Ha habido un error al enviar HMD, vuelva a intentarlo", "Ok");
            }
            finally
            {
                // Closes the loading popup on every path, including the returns after a declined
                // dialog.
                loading.CloseThis();
            }
        }
    }
}
