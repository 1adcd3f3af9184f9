/*
 * Backs the screen where a driver closes a stop. Nine counters, the notes and an optional photo
 * stream are bound properties that raise PropertyChanged, and each stepper command converts its
 * parameter and sets one counter. The end command copies the photo to bytes and builds a
 * StoppageLog through GetStoppageLog. It then saves the photo to a file, logs the stoppage and
 * updates the stop, expecting a result of 1. The update command instead sends the current notes
 * and counts through AppService.updateStoppageLog. Both commands raise the shared
 * AppService.FinalizandoParada and loading flags, clear them in finally, and report errors through
 * AppService.EnviarError instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using System.Threading.Tasks;
using XamarinApp.Models;
using Xamarin.Essentials;
using XamarinApp.Services;
using DevExpress.XamarinForms.Editors;
using System.IO;
using XamarinApp.Models.Logs;
using XamarinApp.Services.Helpers;
using XamarinApp.Pages.PopUps;
using Xamarin.CommunityToolkit.Extensions;

namespace XamarinApp.ViewModels
{
    public class StoppageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Each view model creates its own camera service.
        /// </summary>
        CameraService cameraService;
        public StoppageViewModel()
        {
            cameraService = new CameraService();
            // Init runs on the thread pool and is not awaited, so the constructor returns before
            // the camera is ready.
            _ = Task.Run(async () => await cameraService.Init());
            endStoppageCommand = new Command(OnEndStoppage);
            updateStoppageCommand = new Command(OnUpdateStoppageLog);
            removePhotoCommand = new Command(OnRemoveFile);
            stepperAdultsCommand = new Command(StepperAdultsValueChanged);
            stepperKidsCommand = new Command(StepperKidsValueChanged);
            stepperBabiesCommand = new Command(StepperBabiesValueChanged);
            stepperGolfCommand = new Command(StepperGolfValuesChanged);
            stepperBikesCommand = new Command(StepperBikesValueChanged);
            stepperRuedasCommand = new Command(StepperRuedasValueChanged);
            stepperSillitasCommand = new Command(StepperSillitasValueChanged);
            stepperSillaNinosCommand = new Command(StepperSillaNinosValueChanged);
            stepperElevadorCommand = new Command(StepperElevadoresValueChanged);

        }

        /// <summary>
        /// Copied into StoppageLog.IdConductor when the stop is closed.
        /// </summary>
        private long driverId;
        public long DriverId { get => driverId; set => driverId = value; }

        /// <summary>
        /// The stop being closed. The commands, GetStoppageLog and every stepper's error message
        /// read its Id or IdAlbaranCabecera, so it must be set before any command runs.
        /// </summary>
        private Stoppage stoppage;
        public Stoppage Stoppage { get => stoppage; set => stoppage = value; }

        private List<RegistroDesglose> desgloses;
        public List<RegistroDesglose> Desgloses { get => desgloses; set => desgloses = value; }

        private long nAdults;
        public long NAdults
        {
            get => nAdults;
            set
            { nAdults = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NAdults")); }
        }

        private long nKids;
        public long NKids
        {
            get => nKids;
            set
            { nKids = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NKids")); }
        }

        private long nBabies;
        public long NBabies
        {
            get => nBabies;
            set
            { nBabies = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NBabies")); }
        }

        private long nGolf;
        public long NGolf
        {
            get => nGolf;
            set
            { nGolf = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NGolf")); }
        }

        private long nBikes;
        public long NBikes
        {
            get => nBikes;
            set
            { nBikes = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NBikes")); }
        }

        private long nSillasRuedas;
        public long NSillasRuedas
        {
            get => nSillasRuedas;
            set
            { nSillasRuedas = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NSillasRuedas")); }
        }

        private long nSillasBebes;
        public long NSillasBebes
        {
            get => nSillasBebes;
            set
            { nSillasBebes = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NSillasBebes")); }
        }

        private long nSillaNinos;
        public long NSillaNinos
        {
            get => nSillaNinos;
            set
            { nSillaNinos = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NSillaNinos")); }
        }

        private long nElevadores;
        public long NElevadores
        {
            get => nElevadores;
            set 
            { nElevadores = value; this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NElevadores")); }
        }

        private Stream imageFile;

        public Stream ImageFile
        {
            get => imageFile;
            set
            {
                // A MemoryStream is copied from its current position into a new stream owned by
                // this view model, which leaves the copy positioned at its end. That is why
                // OnEndStoppage resets Position before each read. Any other stream type is kept by
                // reference.
                if (value is MemoryStream)
                {
                    imageFile = new MemoryStream();
                    value.CopyTo(imageFile);
                }
                else
                    imageFile = value;
                
                OnPropertyChanged("ImageFile");

            }
        }

        private string notes;
        public ICommand removePhotoCommand { get; private set; }

        public string Notes
        {
            get => notes;
            set
            {
                notes = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Notes"));
            }
        }

        public bool Firmado { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        public ICommand endStoppageCommand { get; protected set; }
        public ICommand updateStoppageCommand { get; protected set; }
        public ICommand stepperAdultsCommand { get; protected set; }
        public ICommand stepperKidsCommand { get; protected set; }
        public ICommand stepperBabiesCommand { get; protected set; }
        public ICommand stepperGolfCommand { get; protected set; }
        public ICommand stepperBikesCommand { get; protected set; }
        public ICommand stepperRuedasCommand { get; protected set; }
        public ICommand stepperSillitasCommand { get; protected set; }
        public ICommand stepperSillaNinosCommand { get; protected set; }
        public ICommand stepperElevadorCommand { get; protected set; }


        /// <summary>
        /// Same notification as the inline PropertyChanged invokes used by the counter and Notes
        /// setters.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Clearing the photo means OnEndStoppage sends no image bytes and writes no picture file.
        /// </summary>
        private void OnRemoveFile(object sender)
        {
            ImageFile = null;
        }

        /// <summary>
        /// The sender is expected to be the LoadingPopup. Any other sender leaves popup null, and
        /// the progress message is simply skipped.
        /// </summary>
        private async void OnEndStoppage(object sender)
        {
            AppService.FinalizandoParada = true;
            AppService.loading = true;
            var popup = sender as LoadingPopup;
            try
            {

                // The flag is set on the in-memory stop first, so the updateStopagge call below
                // saves it as done.
                stoppage.IsStopaggeDone = true;
                byte[] file = null;
                if (imageFile != null)
                {
                    // Rewinds the stream, since the setter's copy left it at its end. Without
                    // this, ToArray would return an empty array.
                    imageFile.Position = 0;
                    MemoryStream ms = new MemoryStream();
                    imageFile.CopyTo(ms);
                    file = ms.ToArray();
                }
                // Builds the log before the photo is written to disk, because the file name comes
                // from the log's IdCabecera and IdParada.
                StoppageLog log = await GetStoppageLog(file);

                if (imageFile != null)
                {
                    // Rewinds again because the byte copy above consumed the stream. The file is
                    // named "{IdCabecera}-{IdParada}.jpg" in the "FotosFirmas" folder.
                    imageFile.Position = 0;
                    Xamarin.Forms.DependencyService.Get<IFileService>().SavePicture(string.Concat(log.IdCabecera, "-", log.IdParada, ".jpg"), imageFile, "FotosFirmas");
                }


                popup?.ChangeMessage("Guardando parada...");
                // The log is stored before the stop is updated. If logging throws, the stop update
                // is never attempted.
                await AppService.logStoppage(log);

                int result = await AppService.updateStopagge(stoppage);
                // Any result other than 1 is turned into an exception so that the catch below
                // reports it like every other failure.
                if (result != 1)
                    throw new Exception("No se ha actualizado la parada después de finalizarse");

            }
            catch (Exception ex)
            {
                // Errors are reported and swallowed. Because this is an async void command
                // handler, nothing propagates to the caller.
                AppService.EnviarError($"Error al finalizar parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
            finally
            {

                // Runs on success, on the early return and after any exception, so the shared
                // flags are always cleared.
                AppService.FinalizandoParada = false;
                AppService.loading = false;
            }
        }

        /// <summary>
        /// Fills the log from the current counters and notes, stamps the time, and adds the
        /// location only when it is available. Otherwise LAT and LON stay unset. Coordinates are
        /// turned into text with the current culture's ToString formatting.
        /// </summary>
        private async Task<StoppageLog> GetStoppageLog(byte[] file)
        {

            StoppageLog log = new StoppageLog();
            log.IdCabecera = Stoppage.IdAlbaranCabecera;
            log.IdParada = Stoppage.Id;
            log.IdConductor = driverId;
            log.FechaHora = DateTime.Now;
            log.Ad = NAdults;
            log.Ni = NKids;
            log.Bb = NBabies;
            log.Golf = NGolf;
            log.Bici = NBikes;
            log.SillaBebes = NSillasBebes;
            log.SillaRuedas = NSillasRuedas;
            log.SillaNinos = NSillaNinos;
            log.Elevador = NElevadores;

            if (file != null)
                log.ImageStream = file;
            log.Notas = notes;

            if (GeolocationService.IsLocationAvailable())
            {
                Location location = await GeolocationService.GetCurrentLocation();
                log.LAT = location.Latitude.ToString();
                log.LON = location.Longitude.ToString();
            }
            
            log.Notas = Notes;
            log.DateCreated = DateTime.Now;

            // The service for the stop's header decides whether a booking event is attached.
            var service = await AppService.GetService(stoppage.IdAlbaranCabecera);

            if (service.ApiBooking)
            {
                // Only adults, kids, golf, babies and bikes are summed. For example, 0 passengers
                // with 2 wheelchairs still gives 0, marks the client as not presented, and returns
                // before the departure check.
                if ((nAdults + nKids + nGolf + nBabies + nBikes) == 0)
                {
                    log.evento = Eventos.CLIENTE_NO_PRESENTADO;
                    return log;
                }
                // ToLower makes the match case-insensitive. A departure service gets two events
                // joined by a comma: arrival at pickup, then heading to drop-off.
                if(service.DescServicio.ToLower() == "salida")
                {
                    log.evento = Eventos.LLEGADA_A_RECOGIDA + "," + Eventos.DIRGIENDOSE_A_DEJADA;
                }
            }

            return log;
        }

        /// <summary>
        /// Saves notes and all nine counts without marking the stop done, with the same flag and
        /// error handling as OnEndStoppage.
        /// </summary>
        private async void OnUpdateStoppageLog(object sender)
        {
            AppService.FinalizandoParada = true;
            AppService.loading = true;
            var popup = sender as LoadingPopup;
            try
            {
                if (popup != null)
                {
                    popup.ChangeMessage("Guardando notas...");
                }
                await AppService.updateStoppageLog(Stoppage,Notes,NAdults,NKids,NBabies,NBikes,NGolf,NSillasRuedas
                ,NSillasBebes,NSillaNinos,NElevadores);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al actualizar notas de parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
            finally
            {

                AppService.FinalizandoParada = false;
                AppService.loading = false;
            }
        }

        /// <summary>
        /// Each stepper handler follows the same pattern. Convert.ToInt64 turns the command
        /// parameter into a long, and a null parameter becomes 0. A value that cannot be converted
        /// throws, gets reported, and leaves the counter unchanged.
        /// </summary>
        private void StepperSillitasValueChanged(object obj)
        {
            try
            {
                long val = Convert.ToInt64(obj);
                NSillasBebes = val;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al modificar número de sillas de bebés en la parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
        }

        private void StepperSillaNinosValueChanged(object obj)
        {
            try
            {
                long val = Convert.ToInt64(obj);
                NSillaNinos = val;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al modificar número de sillas de niños en la parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
        }

        private void StepperElevadoresValueChanged(object obj)
        {
            try
            {
                long val = Convert.ToInt64(obj);
                NElevadores = val;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al modificar número de elevador en la parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
        }

        private void StepperRuedasValueChanged(object obj)
        {
            try
            {
                long val = Convert.ToInt64(obj);
                NSillasRuedas = val;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al modificar número de sillas de ruedas en la parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
        }

        private void StepperBikesValueChanged(object obj)
        {
            try
            {
                long val = Convert.ToInt64(obj);
                NBikes = val;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al modificar número de bicis en la parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
        }

        private void StepperGolfValuesChanged(object obj)
        {
            try
            {
                long val = Convert.ToInt64(obj);
                NGolf = val;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al modificar número de golf en la parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
        }

        private void StepperBabiesValueChanged(object obj)
        {
            try
            {
                long val = Convert.ToInt64(obj);
                NBabies = val;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al modificar número de bebés de la parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
        }

        private void StepperKidsValueChanged(object obj)
        {
            try
            {
                long val = Convert.ToInt64(obj);
                NKids = val;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al modificar número de niños de la parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
        }
        /// <summary>
        /// Sets NAdults, which GetStoppageLog includes in the no-show sum.
        /// </summary>
        private void StepperAdultsValueChanged(object obj)
        {
            try
            {
                long val = Convert.ToInt64(obj);
                NAdults = val;
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al modificar número de adultos de la parada {stoppage.Id}", $"Exception:{ex}");
                return;
            }
        }
    }
}
