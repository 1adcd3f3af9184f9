/*
 * Drives the driver's working day from the services screen. The constructor binds the four
 * commands, and it subscribes to "serviceToUpdate" messages so that edits from the detail screen
 * replace entries in Services. Each rest and day event builds a request stamped with DateTime.Now
 * and the driver id, adds coordinates when a location is available, and hands it to AppService.
 * Ending the day runs a fixed chain of steps: a status check, a check that services are finished,
 * building the end record, stopping the background service, logging the end, asking the end
 * questionnaire, and logging out. Both questionnaires fill each question's resultado in place and
 * return the same array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using XamarinApp.Models;
using XamarinApp.Models.Logs.WorkDay;
using XamarinApp.Models.Requests;
using XamarinApp.Pages;
using XamarinApp.Pages.Jornada;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.Utils;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.DateTimePopups;
using XamarinApp.LocalDB;

namespace XamarinApp.ViewModels
{
    public class ServiceViewModel : INotifyPropertyChanged
    {
        // Public
        public INavigation Navigation;

        /// <summary>
        /// Starting with an empty handler means PropertyChanged can be raised without a null check,
        /// even when no view is bound.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };

        // Constructor
        public ServiceViewModel()
        {
            EndWordkingDayCommand = new Command(OnEndWorkingDay);
            StartWorkingDayCommand = new Command(OnStartWorkingDay);
            StartRest = new Command(OnStartRest);
            EndRest = new Command(OnEndRest);

            // The message carries a Service sent by ServiceDetailViewModel, and UpdateService
            // swaps it into the list by Id.
            MessagingCenter.Subscribe<ServiceDetailViewModel, Service>(this, "serviceToUpdate", (sender, serviceToUpdate) =>
            {
                UpdateService(serviceToUpdate);
            });
        }

        // Services per la vista
        List<Service> services { get; set; }
        /// <summary>
        /// Only assigning a whole new list raises PropertyChanged. Replacing an item through the
        /// indexer, as UpdateService does, doesn't pass through this setter.
        /// </summary>
        public List<Service> Services
        {
            get { return services; }
            set { services = value; PropertyChanged(this, new PropertyChangedEventArgs(nameof(Services))); }
        }

        public ICommand DetailCommand { get; protected set; }
        public ICommand EndWordkingDayCommand { get; protected set; }
        public ICommand StartWorkingDayCommand { get; protected set; }
        public ICommand StartRest { get; protected set; }
        public ICommand EndRest { get; protected set; }


        public async void OnDetail(Int64 id)
        {
            // The lookup sits outside the try block, so detail is available for the error text. It
            // throws when no service has the given id.
            var detail = Services.First(service => service.Id == id);
            try
            {
                Page servicePage = new NewServicesDetailPage(detail);
                await Navigation.PushAsync(servicePage);
            }
            catch (Exception e)
            {
                // Errors are reported through AppService.EnviarError with the service's Parte and
                // the full exception text; the user sees no alert.
                AppService.EnviarError("Error al abrir detalle del servicio " + detail.Parte,
                                       String.Format("Exception:{0}", e));
                return;
            }
        }

        private async void OnStartRest(object sender)
        {
            try
            {
                // The rest-start log uses Estado 3. FechaEstructura comes from the first item of
                // the backing list, so an empty or unset list throws here and ends up in the
                // catch.
                var dayRequest = new WorkDayRequest()
                {
                    DateCreated = DateTime.Now,
                    FechaHora = DateTime.Now,
                    Estado = 3,
                    IdConductor = AppService.GetConductor().IDconductor,
                    FechaEstructura = services[0].FechaEstructura
                };

                // Coordinates are optional: when no location is available, LAT and LON are left
                // unset and the log is still sent. ToString formats them with the current culture.
                if (GeolocationService.IsLocationAvailable())
                {
                    var loc = await GeolocationService.GetCurrentLocation();

                    dayRequest.LAT = loc.Latitude.ToString();
                    dayRequest.LON = loc.Longitude.ToString();
                }

                await AppService.logWorkDay(dayRequest);
            }
            catch (Exception e)
            {
                AppService.EnviarError("Error al iniciar descanso del conductor " + AppService.GetConductor().Usuario,
                                       String.Format("Exception:{0}", e));
                return;
            }
        }

        private async void OnEndRest(object sender)
        {
            try
            {
                // Matches OnStartRest except that it uses Estado 4; GetJornadaFinDetalle treats
                // that value, like 1, as a state whose FechaEstructura it reuses.
                var dayRequest = new WorkDayRequest()
                {
                    DateCreated = DateTime.Now,
                    FechaHora = DateTime.Now,
                    Estado = 4,
                    IdConductor = AppService.GetConductor().IDconductor,
                    FechaEstructura = services[0].FechaEstructura
                };

                if (GeolocationService.IsLocationAvailable())
                {
                    var loc = await GeolocationService.GetCurrentLocation();

                    dayRequest.LAT = loc.Latitude.ToString();
                    dayRequest.LON = loc.Longitude.ToString();
                }

                await AppService.logWorkDay(dayRequest);
            }
            catch (Exception e)
            {
                AppService.EnviarError("Error al finalizar descanso del conductor " + AppService.GetConductor().Usuario,
                                       String.Format("Exception:{0}", e));
                return;
            }
        }

        private async void OnStartWorkingDay(object sender)
        {
            // The popup is created before the try so that the finally block can close it on every
            // path, including the early BeldeLix return and any exception.
            LoadingPopup loading = new LoadingPopup("Creando jornada...");

            try
            {
                Application.Current.MainPage.Navigation.ShowPopup(loading);

                // The start record is built from the local database. When there are no local
                // services it is null, and it is passed on as null.
                JornadaInicioDetalle jornadaDetails = await GetJornadaInicioDetalle();
                await AppService.logInicioJornada(jornadaDetails);

                // When the BeldeLix setting is on, the start questionnaire is skipped but the day
                // is still marked as current.
                if (AppService.jornadaFinConf.BeldeLix)
                {
                    AppService.CurrentWorkDay = 1;
                    return;
                }

                Pregunta[] request = await HacerPreguntasInicioJornada();

                await AppService.enviarPreguntasInicioJornada(request);

                // CurrentWorkDay is set only after the answers are sent. If any earlier step
                // throws, it keeps its previous value.
                AppService.CurrentWorkDay = 1;
            }
            catch (Exception e)
            {
                AppService.EnviarError("Error al iniciar jornada del conductor " + AppService.GetConductor().Usuario,
                                       String.Format("Exception:{0}", e));
                return;
            }
            finally
            {
                loading.CloseThis();
            }
        }

        /// <summary>
        /// Asks each start question in order through platform dialogs and stores the answer as a
        /// string in resultado. tipoRetorno is matched against type names, so "System.Int32" picks
        /// the numeric prompt. Types that match no branch are left unanswered.
        /// </summary>
        public async Task<Pregunta[]> HacerPreguntasInicioJornada()
        {
            var request = await AppService.GetPreguntasInicioJornada();

            // The keyboard is reset in each branch, so this first value is only a default.
            var teclado = Keyboard.Numeric;

            foreach (var i in request)
            {
                if (i.tipoRetorno == typeof(int).ToString())
                {
                    teclado = Keyboard.Numeric;

                    // A maxLength of -1 means the text has no length limit. A cancelled (null) or
                    // non-numeric answer shows mensajeError and asks again.
                    var result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado);
                    int resultInt = await LeerEntero(i, result, teclado);
                    bool check = true;


                    // A bound of -1 means no limit. Example: with min 0 and max 10, an answer of
                    // 12 shows mensajeError and asks again; an answer of 5 stores "5" and leaves
                    // the loop.
                    while (check)
                    {
                        if (i.min != -1 && resultInt < i.min)
                        {
                            await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                            result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado);
                            resultInt = await LeerEntero(i, result, teclado);
                        }
                        else if (i.max != -1 && resultInt > i.max)
                        {
                            await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                            result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado);
                            resultInt = await LeerEntero(i, result, teclado);
                        }
                        else
                        {
                            i.resultado = resultInt.ToString();
                            check = false;
                        }
                    }
                }
                else if (i.tipoRetorno == typeof(string).ToString())
                {
                    teclado = Keyboard.Text;

                    var result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado);

                    // On Cancel the prompt returns null, and ToString then throws.
                    i.resultado = result.ToString();
                }
                else if (i.tipoRetorno == typeof(DateTime).ToString())
                {
                    await Application.Current.MainPage.DisplayAlert(i.concepto, i.pregunta, "Ok");

                    // The date picker returns a nullable value; .Value throws if it comes back
                    // without a date.
                    var result = await DateTimePopups.PickDateAsync();
                    bool check = true;

                    DateTime resultDate = result.Value;


                    while (check)
                    {
                        // A bound of 1990-01-01 stands for "no bound", so only other fechaMin or
                        // fechaMax values are enforced. On each rejection the error and the
                        // question are both shown again before the next pick.
                        if (i.fechaMin != new DateTime(1990, 1, 1) && resultDate < i.fechaMin)
                        {
                            await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                            await Application.Current.MainPage.DisplayAlert(i.concepto, i.pregunta, "Ok");
                            result = await DateTimePopups.PickDateAsync();
                            resultDate = result.Value;
                        }
                        else if (i.fechaMax != new DateTime(1990, 1, 1) && resultDate > i.fechaMax)
                        {
                            await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                            await Application.Current.MainPage.DisplayAlert(i.concepto, i.pregunta, "Ok");
                            result = await DateTimePopups.PickDateAsync();
                            resultDate = result.Value;
                        }
                        else
                        {
                            // The date is stored with the current culture's default DateTime
                            // format.
                            i.resultado = resultDate.ToString();
                            check = false;
                        }

                    }

                }
                else if (i.tipoRetorno == typeof(Boolean).ToString())
                {
                    // DisplayAlert returns true for "Si" and false for "No", so resultado becomes
                    // "True" or "False".
                    var result = await Application.Current.MainPage.DisplayAlert(i.concepto, i.pregunta, "Si", "No");

                    i.resultado = result.ToString();
                }
            }

            return request;
        }

        private async Task<int> LeerEntero(Pregunta i, string result, Keyboard teclado)
        {
            int value;
            while (!int.TryParse(result, out value))
            {
                await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado);
            }
            return value;
        }

        private async void OnEndWorkingDay(object sender)
        {
            // The popup is only shown after the checks have passed, but the finally block closes
            // it on every path. On success that is the second call to CloseThis.
            LoadingPopup loading = new LoadingPopup("Guardando jornada...");

            try
            {
                var currentWorkingDayStatus = await AppService.getLastWorkDayLog();

                // Only element 0 of the last work-day log is read. Estado 2 is taken as an already
                // finished day, and the flow stops with an alert.
                if (currentWorkingDayStatus.Count > 0 && currentWorkingDayStatus[0].Estado == 2)
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "La jornada ya está finalizada", "OK");
                    return;
                }

                bool canFinish = await AppService.canFinishWorkDay();

                if (canFinish)
                {
                    // When BeldeLix is on, the flow hands off to BeldeLixPage and none of the
                    // steps below run here.
                    if (AppService.jornadaFinConf.BeldeLix)
                    {
                        await Navigation.PushAsync(new BeldeLixPage());
                        return;
                    }

                    JornadaFinDetalle jornadaDetails = await GetJornadaFinDetalle();

                    // A null record means the database, the service list or the driver session was
                    // missing, or the location lookup returned null. In that case nothing has been
                    // logged and the background service is still running.
                    if (jornadaDetails == null)
                    {
                        await Application.Current.MainPage.DisplayAlert("Error", "Ha ocurrido un error y no se ha podido finalizar la jornada, inténtelo más tarde", "OK");
                        return;
                    }

                    Navigation.ShowPopup(loading);

                    // The background service is stopped before the end is logged. If a later step
                    // throws, the catch reports the error, but the service stays stopped.
                    Matcha.BackgroundService.BackgroundAggregatorService.StopBackgroundService();

                    await AppService.logFinJornada(jornadaDetails);

                    // The end questionnaire runs after the end has already been logged, so
                    // cancelling it doesn't undo that log.
                    Pregunta[] request = await HacerPreguntasFinJornada();

                    // An empty questionnaire is not sent.
                    if (request.Length != 0)
                    {
                        await AppService.enviarPreguntasFinJornada(request);
                    }

                    // The order matters: logout comes after the answers are sent. Replacing
                    // MainPage with LoginPage then drops the whole current navigation stack.
                    await AppService.logout();

                    loading.CloseThis();

                    await Application.Current.MainPage.DisplayAlert("Jornada Finalizada", "La Jornada se ha finalizado", "Ok");

                    Application.Current.MainPage = new LoginPage();
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "Aun quedan servicios por finalizar", "OK");
                    return;
                }
            }
            catch (Exception e)
            {
                AppService.EnviarError("Error al finalizar jornada del conductor " + AppService.GetConductor().Usuario,
                                       String.Format("Exception:{0}", e));

                // Unlike the other handlers, this one also tells the driver to try again, because
                // a failure may have happened midway through the end sequence.
                await Application.Current.MainPage.DisplayAlert("Error", "Ha habido un error al finalizar la jornada, vuelva a intentarlo", "Ok");
                return;
            }
            finally
            {
                loading.CloseThis();
            }
        }

        /// <summary>
        /// Same dialog flow as HacerPreguntasInicioJornada, but numeric and text prompts are
        /// pre-filled with valorDefecto as the initial value. A cancelled numeric prompt no longer
        /// throws: it shows mensajeError and asks again.
        /// </summary>
        public async Task<Pregunta[]> HacerPreguntasFinJornada()
        {
            var request = await AppService.GetPreguntasFinJornada();

            var teclado = Keyboard.Numeric;

            foreach (var i in request)
            {
                if (i.tipoRetorno == typeof(int).ToString())
                {
                    teclado = Keyboard.Numeric;

                    var result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado, i.valorDefecto);

                    bool check = true;

                    while (check)
                    {
                        int resultInt;

                        // A null answer (Cancel) doesn't end the loop. The driver has to give an
                        // answer that passes the bounds.
                        if (result == null)
                        {
                            await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                            result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado, i.valorDefecto);
                        }
                        else
                        {
                            // General.ConvertObject receives -1 as its second argument. The number
                            // it returns is checked against min and max exactly as in the start
                            // questionnaire.
                            resultInt = General.ConvertObject(result, -1);

                            if (i.min != -1 && resultInt < i.min)
                            {
                                await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                                result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado, i.valorDefecto);
                            }
                            else if (i.max != -1 && resultInt > i.max)
                            {
                                await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                                result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado, i.valorDefecto);
                            }
                            else
                            {
                                i.resultado = resultInt.ToString();
                                check = false;
                            }
                        }                 
                    }
                }
                else if (i.tipoRetorno == typeof(string).ToString())
                {
                    teclado = Keyboard.Text;

                    var result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado, i.valorDefecto);

                    // A cancelled text prompt gives null here, so mensajeError is shown and the
                    // question is asked again.
                    while (result == null)
                    {
                        await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                        result = await Application.Current.MainPage.DisplayPromptAsync(i.concepto, i.pregunta, "OK", "Cancel", i.valorDefecto, -1, teclado, i.valorDefecto);
                    }
                    i.resultado = result.ToString();
                }
                else if (i.tipoRetorno == typeof(DateTime).ToString())
                {
                    await Application.Current.MainPage.DisplayAlert(i.concepto, i.pregunta, "Ok");

                    var result = await DateTimePopups.PickDateAsync();
                    bool check = true;

                    DateTime resultDate = result.Value;


                    while (check)
                    {
                        // 1990-01-01 again marks an unset date bound; the picker repeats until the
                        // date falls within the bounds that are set.
                        if (i.fechaMin != new DateTime(1990, 1, 1) && resultDate < i.fechaMin)
                        {
                            await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                            await Application.Current.MainPage.DisplayAlert(i.concepto, i.pregunta, "Ok");
                            result = await DateTimePopups.PickDateAsync();
                            resultDate = result.Value;
                        }
                        else if (i.fechaMax != new DateTime(1990, 1, 1) && resultDate > i.fechaMax)
                        {
                            await Application.Current.MainPage.DisplayAlert("Error", i.mensajeError, "Ok");
                            await Application.Current.MainPage.DisplayAlert(i.concepto, i.pregunta, "Ok");
                            result = await DateTimePopups.PickDateAsync();
                            resultDate = result.Value;
                        }
                        else
                        {
                            i.resultado = resultDate.ToString();
                            check = false;
                        }

                    }
                }
                else if (i.tipoRetorno == typeof(Boolean).ToString())
                {
                    var result = await Application.Current.MainPage.DisplayAlert(i.concepto, i.pregunta, "Si", "No");

                    i.resultado = result.ToString();
                }
            }

            return request;
        }

        /// <summary>
        /// Returns null when the local database holds no services, because FechaEstructura is taken
        /// from the first stored service. The driver id and timestamps are filled in before that
        /// check.
        /// </summary>
        public async Task<JornadaInicioDetalle> GetJornadaInicioDetalle()
        {
            var localDB = await LocalDatabase.Instance;
            List<Service> services = await localDB.GetServicesAsync();

            var jornadaInicio = new JornadaInicioDetalle()
            {
                IdConductor = AppService.GetConductor().IDconductor,
                FechaHora = DateTime.Now,
                DateCreated = DateTime.Now,
            };

            if (services.Count == 0)
            {
                return null;
            }

            jornadaInicio.FechaEstructura = services[0].FechaEstructura;

            // Location is added only when available. The start record is still returned without
            // coordinates.
            if (GeolocationService.IsLocationAvailable())
            {
                var loc = await GeolocationService.GetCurrentLocation();

                jornadaInicio.LAT = loc.Latitude.ToString();
                jornadaInicio.LON = loc.Longitude.ToString();
            }

            return jornadaInicio;
        }

        /// <summary>
        /// Builds the end-of-day record, returning null when the database, the service list or a
        /// valid driver id (above 0) is missing. For a missing driver it first asks the user to
        /// sign in again.
        /// </summary>
        public async Task<JornadaFinDetalle> GetJornadaFinDetalle()
        {
            var localDB = await LocalDatabase.Instance;

            if (localDB == null)
            {
                return null; ;
            }

            List<Service> services = await localDB.GetServicesAsync();

            if (services == null)
            {
                return null;
            }

            var jornadaFin = new JornadaFinDetalle();

            var conductor = AppService.GetConductor();

            if (conductor == null || conductor.IDconductor <= 0)
            {
                await Application.Current.MainPage.DisplayAlert("Error", "Se ha perdido la sesión, cierre e inicie sesión de nuevo", "Ok");
                return null;
            }

            jornadaFin.IdConductor = conductor.IDconductor;
            jornadaFin.FechaHora = DateTime.Now;
            jornadaFin.DateCreated = DateTime.Now;

            var lastWorkDayStatus = await AppService.getLastWorkDayLog();

            // FechaEstructura is chosen in this order: reuse the last log's value when its Estado
            // is 1 or 4; otherwise use the first local service; otherwise use today's date.
            if (lastWorkDayStatus.Count > 0)
            {
                if (lastWorkDayStatus[0].Estado == 1 || lastWorkDayStatus[0].Estado == 4)
                {
                    jornadaFin.FechaEstructura = lastWorkDayStatus[0].FechaEstructura;
                }
                else
                {
                    if(services.Count > 0)
                    {
                        jornadaFin.FechaEstructura = services[0].FechaEstructura;
                    }
                    else
                    {
                        // Today's date is used; the time part is midnight.
                        jornadaFin.FechaEstructura = DateTime.Today;
                    }
                }

                // This keeps the end after the last logged event. Example: if the last event is at
                // 18:30 and the device clock says 18:10, FechaHora becomes 19:30.
                if (jornadaFin.FechaHora < lastWorkDayStatus[0].FechaHora)
                {
                    jornadaFin.FechaHora = lastWorkDayStatus[0].FechaHora.AddHours(1);
                }
            }
            else if(services.Count > 0)
            {
                jornadaFin.FechaEstructura = services[0].FechaEstructura;
            }
            else
            {
                jornadaFin.FechaEstructura = DateTime.Today;
            }

            // Unlike the other builders, this one calls GetCurrentLocation without first checking
            // IsLocationAvailable.
            var loc = await GeolocationService.GetCurrentLocation();

            if (loc == null)
            {
                return null;
            }

            jornadaFin.LAT = loc.Latitude.ToString();
            jornadaFin.LON = loc.Longitude.ToString();

            return jornadaFin;
        }

        /// <summary>
        /// Builds a bare work-day request for the given estado, with coordinates when available. It
        /// sets no FechaEstructura.
        /// </summary>
        async Task<WorkDayRequest> GetWorkDayRequest(int estado)
        {
            var workDayRequest = new WorkDayRequest()
            {
                IdConductor = AppService.GetConductor().IDconductor,
                FechaHora = DateTime.Now,
                Estado = estado,
                DateCreated = DateTime.Now
            };

            if (GeolocationService.IsLocationAvailable())
            {
                var loc = await GeolocationService.GetCurrentLocation();

                workDayRequest.LAT = loc.Latitude.ToString();
                workDayRequest.LON = loc.Longitude.ToString();
            }

            return workDayRequest;
        }

        void UpdateService(Service service)
        {
            // First throws if the incoming Id isn't in the list. Services and services refer to
            // the same list, so the index is valid for both.
            var serviceToBeUpdated = Services.First(s => s.Id == service.Id);
            var index = services.IndexOf(serviceToBeUpdated);
            // This is an in-place replacement, so the Services setter and its PropertyChanged
            // event don't run.
            this.Services[index] = service;
        }

        /// <summary>
        /// Returns the Parte of the first service that is started but not done, in list order, or
        /// null when there is none.
        /// </summary>
        public string getParteActualService()
        {
            foreach (var service in Services)
            {
                if (service.IsServiceStarted && !service.IsServiceDone)
                {
                    return service.Parte;
                }
            }

            return null;
        }
    }
}
