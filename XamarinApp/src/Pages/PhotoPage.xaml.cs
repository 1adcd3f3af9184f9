/*
 * Lets the user take a rear-camera photo for a delivery stop, keep its bytes on the stop, then
 * save it as a file and update the stop and its log before leaving the page. Each constructor
 * shows an already saved photo when its input already holds image data. The files live at
 * Documents/Orders/FotosFirmas/<header id>-<stop id>.jpg, and the save, load and delete steps all
 * build that same name. Whether the stop's ImageStream is null decides the two modes of the main
 * button: capture a photo, or save and leave. The cargando flag is set while OnAppearing checks
 * connectivity, and the button handlers do nothing while it is set.
 */
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Services;
using XamarinApp.Services.Helpers;
using XamarinApp.ViewModels;
using MediaWrapper = Plugin.Media.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoPage : ContentPage
    {
        StoppageViewModel stoppageViewModel;
        Stoppage stoppage;
        /// <summary>
        /// True only while OnAppearing awaits the connectivity check, so taps during that await
        /// return at once.
        /// </summary>
        bool cargando;

        /// <summary>
        /// Chooses load-or-empty from the view model's ImageFile, but reads the file through the
        /// view model's Stoppage.
        /// </summary>
        public PhotoPage(StoppageViewModel stoppageViewModel)
        {
            InitializeComponent();
            Xamarin.Essentials.DeviceDisplay.KeepScreenOn = true;
            try
            {
                this.stoppageViewModel = stoppageViewModel;
                this.stoppage = stoppageViewModel.Stoppage;

                // Caps the displayed photo at 400 units tall: once layout makes it taller,
                // HeightRequest is pinned to 400.
                PhotoImage.SizeChanged += (sender, e) =>
                {
                    if (PhotoImage.Height > 400)
                    {
                        PhotoImage.HeightRequest = 400;
                    }
                };

                if (stoppageViewModel.ImageFile != null)
                {
                    // Stop name is header id, a dash, stop id and ".jpg"; for example
                    // IdAlbaranCabecera 12 and Id 7 give "12-7.jpg", the same name OnMakePhoto
                    // saves and OnRemovePhoto deletes.
                    var folderName = $"" +
                        $"{stoppageViewModel.Stoppage.IdAlbaranCabecera.ToString()}" +
                        $"-{ stoppageViewModel.Stoppage.Id.ToString()}" +
                        $".jpg";
                    DependencyService.Get<IFileService>().GetPicture(folderName);
                    var docsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                    // The subfolder and file name are joined with "/" inside the last segment,
                    // giving Documents/Orders/FotosFirmas/12-7.jpg.
                    docsPath = Path.Combine(
                        docsPath, "Orders", "FotosFirmas/" + folderName );

                    PhotoImage.Source = ImageSource.FromFile(docsPath);
                    PhotoImage.IsVisible = true;
                    abrirCamaraButton.Text = "Guardar Foto";
                    borrarFotoButton.IsVisible = true;
                }
            }
            catch (Exception e)
            {
                // Errors are sent through AppService.EnviarError and not rethrown, so the page
                // still opens without a preview.
                AppService.EnviarError($"Error al abrir página de foto de la parada: {stoppageViewModel.Stoppage.Id}", $"Exception:{e}");
            }
        }
        
        /// <summary>
        /// Decides load-or-empty from the stop's ImageStream bytes.
        /// </summary>
        public PhotoPage(Stoppage stoppage)
        {
            InitializeComponent();
            Xamarin.Essentials.DeviceDisplay.KeepScreenOn = true;
            try
            {
                this.stoppage = stoppage;

                PhotoImage.SizeChanged += (sender, e) =>
                {
                    if (PhotoImage.Height > 400)
                    {
                        PhotoImage.HeightRequest = 400;
                    }
                };

                if (stoppage.ImageStream != null)
                {
                    var folderName = $"" +
                        $"{stoppage.IdAlbaranCabecera.ToString()}" +
                        $"-{ stoppage.Id.ToString()}" +
                        $".jpg";
                    DependencyService.Get<IFileService>().GetPicture(folderName);
                    var docsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                    docsPath = Path.Combine(
                        docsPath, "Orders", "FotosFirmas/" + folderName );

                    PhotoImage.Source = ImageSource.FromFile(docsPath);
                    PhotoImage.IsVisible = true;
                    abrirCamaraButton.Text = "Guardar Foto";
                    borrarFotoButton.IsVisible = true;
                }
            }
            catch (Exception e)
            {
                // The null-conditional lets the error message be built even when stoppage is null.
                AppService.EnviarError($"Error al abrir página de foto de la parada: {stoppage?.Id}", $"Exception:{e}");
            }
        }

        protected async override void OnAppearing()
        {
            cargando = true;
            base.OnAppearing();
            // Turns off the master-detail swipe gesture while this page is shown.
            App.masterDetail.IsGestureEnabled = false;
            bool connection = await ConnectivityService.IsConnectionAvailableAsync();
            if (connection)
            {
                conexionIcon.Source = "connected.png";
            }
            else
            {
                conexionIcon.Source = "notConnected.png";
            }
            cargando = false;
        }

        /// <summary>
        /// With no bytes on the stop, a press captures a photo. With bytes, it saves them to files,
        /// updates the stop and log, and leaves the page.
        /// </summary>
        async void OnMakePhoto(object sender, EventArgs e)
        {
            if (cargando) { return; }
            try
            {
                Stream editStream = null;
                if (stoppage.ImageStream != null) {
                    editStream = new MemoryStream(stoppage.ImageStream);
                }

                if (editStream != null && editStream.CanRead)
                {
                    // Starts the first save at the beginning of the stream over the stored bytes.
                    editStream.Position = 0;

                    var folderName = $"" +
                        $"{stoppage.IdAlbaranCabecera.ToString()}" +
                        $"-{ stoppage.Id.ToString()}" +
                        $".jpg";
                    DependencyService.Get<IFileService>().SavePicture(folderName, editStream, "FotosFirmas");

                    // The log is read before the stop is updated; when no log exists, only the
                    // stop is saved.
                    StoppageLog log = await AppService.getStoppageLog(stoppage.Id);
                    await AppService.updateStopagge(stoppage);

                    if (log != null)
                    {
                        if (stoppage.ImageStream != null)
                        {
                            // A new stream over the same bytes is made for the log's copy,
                            // starting at position 0.
                            editStream = new MemoryStream(stoppage.ImageStream);
                            // The log's file name uses the log's own header and stop ids. If they
                            // match the stop's, the same file is written again.
                            var folderNamelog = $"" +
                                $"{log.IdCabecera.ToString()}" +
                                $"-{log.IdParada.ToString()}" +
                                $".jpg";
                            DependencyService.Get<IFileService>().SavePicture(folderNamelog, editStream, "FotosFirmas");
                        }

                        if (stoppage.ImageStream != null)
                        {
                            log.ImageStream = stoppage.ImageStream;
                        }

                        // The sync flag is cleared before the log is stored.
                        log.sync = false;

                        await AppService.updateStoppageLog(log);
                    }

                    // Leaving the page happens only after both updates have been awaited.
                    await Navigation.PopAsync();
                } 
                else {
                    // Rear camera, not added to the album, quality 10.
                    var mediaOptions = new MediaWrapper.StoreCameraMediaOptions()
                    {
                        DefaultCamera = MediaWrapper.CameraDevice.Rear,
                        SaveToAlbum = false,
                        CompressionQuality = 10 // 10%
                    };

                    var photo = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(mediaOptions);
                    // Cancelling the camera gives null, which leaves the page unchanged.
                    if (photo == null) return;

                    MemoryStream editStreamm = new MemoryStream();
                    using (var stream = photo.GetStream())
                    {
                        stream.CopyTo(editStreamm);
                    }
                    photo.Dispose();
                    // Storing the bytes on the stop makes the next press take the save branch.
                    stoppage.ImageStream = editStreamm.ToArray();
                    var photoBytes = stoppage.ImageStream;

                    // The preview opens a new stream over the copied bytes each time it loads.
                    var imagesr = ImageSource.FromStream(() => {
                        return new MemoryStream(photoBytes);
                    });

                    PhotoImage.Source = imagesr;

                    abrirCamaraButton.Text = "Guardar Foto";
                    borrarFotoButton.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure in either branch is reported and shown with the same camera error
                // alert.
                AppService.EnviarError($"Error al hacer foto para la parada {stoppage.Id}", $"Exception:{ex}");
                await DisplayAlert("Error", "La cámara no se ha podido abrir", "Ok");
            }
        }

        /// <summary>
        /// Clears the preview and the stop's bytes so the next press captures again, then deletes
        /// the stop's file. File.Delete returns without error when the file is absent but the
        /// folder exists.
        /// </summary>
        private void OnRemovePhoto(object sender, EventArgs e)
        {
            if (cargando) { return; }
            try
            {
                PhotoImage.Source = null;
                stoppage.ImageStream = null;
                abrirCamaraButton.Text = "Abrir Camara";

                var docsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                docsPath = Path.Combine(
                    docsPath, "Orders", "FotosFirmas");

                var folderName = $"" +
                    $"{stoppage.IdAlbaranCabecera.ToString()}" +
                    $"-{ stoppage.Id.ToString()}" +
                    $".jpg";

                string filePath = Path.Combine(docsPath, folderName);
                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                AppService.EnviarError($"Error al borrar foto en la parada {stoppage.Id}", $"Exception:{ex}");
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The back arrow leaves the page without the file save and log update done by
            // OnMakePhoto's save branch.
            Navigation.PopAsync();
        }
    }
}
