/*
 * Backs the detail screen of one service by exposing the service, its stops, and commands to start
 * and finish it. loadStoppages must run before finishing, because OnEndService checks every loaded
 * stop. Starting and finishing both set the Service flag first, record the event through
 * AppService.logService with status 1 or 2, and reset the flag if anything throws.
 * AppService.loading, and FinalizandoServicio while finishing, stay raised for the duration of
 * each command and are cleared in finally.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using XamarinApp.Models;
using XamarinApp.Services;
using Xamarin.Forms;

namespace XamarinApp.ViewModels
{
    public class ServiceDetailViewModel: INotifyPropertyChanged
    {
        private readonly Service service;
        private ObservableCollection<Stoppage> stopagges;

        public INavigation Navigation;

        public ServiceDetailViewModel(Service service)
        {
            this.service = service;

            StartServiceCommand = new Command(OnStartService);
            EndServiceCommand = new Command(OnEndService);

        }



        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(
                this, new PropertyChangedEventArgs(propertyName));
        }

        public Service Service
        {
            get { return service; }
        }

        public ObservableCollection<Stoppage> Stopagges
        {
            get => stopagges;
            set
            {
                stopagges = value;
                this.OnPropertyChanged(nameof(this.Stopagges));
            }
        }

        public ICommand StartServiceCommand { get; protected set; }
        public ICommand EndServiceCommand { get; protected set; }
        public ICommand StoppageDetailCommand { get; protected set; }


        async void OnStartService(object sender)
        {

            try
            {
                // The location check returns before any flag is changed, so a refusal here needs
                // no rollback.
                if (!GeolocationService.IsLocationAvailable())
                {
                    await Application.Current.MainPage.DisplayAlert("Error", "Localización deshabilitada, no se puede iniciar servicio", "Cerrar");
                    return;
                }

                AppService.loading = true;
                // The flag is set before logService so the screen shows the service as started;
                // the catch block clears it again if logging throws.
                Service.IsServiceStarted = true;
                await AppService.logService(Service, 1, "");
            }
            catch (Exception e)
            {
                Service.IsServiceStarted = false;
                AppService.EnviarError("Error al empezar el servicio " + service.Parte, $"Exception:{e}");
                await Application.Current.MainPage.DisplayAlert("Error", "No se puede iniciar el servicio", "Cerrar");
            }
            finally
            {
                AppService.loading = false;
            }

        }


        async void OnEndService(object sender)
        {
            AppService.FinalizandoServicio = true;
            AppService.loading = true;
            try
            {
                var flag = true;


                // A single unfinished stop blocks the finish: with three stops and one not done,
                // flag ends false and the warning is shown. With an empty list, flag stays true
                // and the service can be finished.
                foreach (Stoppage stop in Stopagges)
                {
                    if (!stop.IsStopaggeDone)
                    {
                        flag = false;
                    }
                }

                if (flag)
                {
                    Service.IsServiceDone = true;

                    int serviceFinished = 2;

                    //pedir notas
                    string notes = await Application.Current.MainPage.DisplayPromptAsync("Escribir notas", "Puede añadir notas al servicio a continuación: (si no tiene notas que añadir deje en blanco)");

                    
                    // Status 2 records the finish, and the prompt text is passed exactly as
                    // returned.
                    await AppService.logService(Service, serviceFinished, notes);
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("Acción no disponible", "No puedes finalizar el servicio sin antes haber finalizado todas las paradas", "Cerrar");
                }
            }
            catch (Exception e)
            {
                Service.IsServiceDone = false;
                AppService.EnviarError("Error al finalizar el servicio " + service.Parte, $"Exception:{e}");
                await Application.Current.MainPage.DisplayAlert("Error", "No se pudo finalizar el servicio", "Ok");
            }
            finally
            {
                AppService.FinalizandoServicio = false;
                AppService.loading = false;
            }


        }

        /// <summary>
        /// Fetches the stops for this service, sorts them by Orden and returns the count. Stopagges
        /// is assigned twice, so PropertyChanged fires twice and the second time carries the
        /// ordered list.
        /// </summary>
        public async Task<int> loadStoppages()
        {
            List<Stoppage> stopList = await AppService.GetAllStoppages(service .Id);
            Stopagges = new ObservableCollection<Stoppage>(stopList);

            Stopagges = new ObservableCollection<Stoppage>(Stopagges.OrderBy(i => i.Orden));

            return stopagges.Count;
        }
    }
}
