/*
 * Lets the driver capture or redo a stop's signature and shows whether the server can be reached.
 * Each constructor checks whether the stop already has a signature: if it does, the stored JPEG is
 * shown in place of the drawing pad and only the erase button is offered; if not, only the pad and
 * the save button are shown. OnAppearing sets the connection icon, and while that check runs the
 * `cargando` flag makes both button handlers return early. Saving writes the drawing to the stop
 * and to a file, sets `Firmado` on whichever caller object is present, and closes the page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignPage : ContentPage
    {
        /// <summary>
        /// Set by the first two constructors; OnSaveSign and OnRedoSign use it when present and
        /// fall back to `proveedor` or skip it.
        /// </summary>
        XamarinApp.ViewModels.StoppageViewModel stoppageViewModel;
        XamarinApp.Models.Stoppage stoppage;
        /// <summary>
        /// True while OnAppearing awaits the connectivity check; the save and redo handlers do
        /// nothing during that time.
        /// </summary>
        bool cargando;
        /// <summary>
        /// Set only by the third constructor; OnSaveSign marks it signed when `stoppageViewModel`
        /// is null.
        /// </summary>
        XamarinApp.Pages.Jornada.NewStoppagePageProveedor proveedor;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            cargando = true;
            // Turns off the swipe gesture on the app's master-detail shell while this page is
            // shown.
            App.masterDetail.IsGestureEnabled = false;
            // Comprobamos si hay conexión con el servidor
            bool serverConnected = await Services.ConnectivityService.IsConnectionAvailableAsync();
            if (serverConnected)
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
        /// Uses `ImageFile` on the view model to decide whether a signature exists, and reads the
        /// ids from `stoppageViewModel.Stoppage`.
        /// </summary>
        public SignPage(XamarinApp.ViewModels.StoppageViewModel stoppageViewModel)
        {
            try
            {
                InitializeComponent();
                // Keeps the display awake while the recipient signs.
                DeviceDisplay.KeepScreenOn = true;
                this.stoppageViewModel = stoppageViewModel;
                this.stoppage = stoppageViewModel.Stoppage;
                if (stoppageViewModel.ImageFile != null)
                {
                    signatureView.IsVisible = false;
                    signFrame.IsVisible = true;
                    signImage.IsVisible = true;
                    // The return value is not used; the image shown below is loaded directly from
                    // its path.
                    DependencyService.Get<Services.Helpers.IFileService>().GetPicture($"{ stoppageViewModel.Stoppage.IdAlbaranCabecera}-{ stoppageViewModel.Stoppage.Id}.jpg");
                    string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    // For IdAlbaranCabecera 12 and Id 7 this gives
                    // MyDocuments/Orders/FotosFirmas/12-7.jpg, the same name OnSaveSign writes.
                    folder = Path.Combine(folder, "Orders", "FotosFirmas/" + stoppageViewModel.Stoppage.IdAlbaranCabecera + "-" + stoppageViewModel.Stoppage.Id + ".jpg");
                    signImage.Source = ImageSource.FromFile(folder);
                    rehacerFirmaButton.IsVisible = true;
                    guardarFirmaButton.IsVisible = false;
                }
                else
                {
                    signFrame.IsVisible = false;
                    signImage.IsVisible = false;
                    rehacerFirmaButton.IsVisible = false;
                    guardarFirmaButton.IsVisible = true;
                }
            }
            catch (Exception e)
            {
                Services.AppService.EnviarError($"Error al abrir página de firma de la parada { stoppageViewModel.Stoppage.Id}", $"Exception:{e}");
            }
        }

        /// <summary>
        /// Same layout logic as the first overload, but a signature counts as existing when the
        /// stop's `ImageStream` is set.
        /// </summary>
        public SignPage(XamarinApp.Models.Stoppage stoppage, XamarinApp.ViewModels.StoppageViewModel stoppageViewModel)
        {
            try
            {
                InitializeComponent();
                DeviceDisplay.KeepScreenOn = true;
                this.stoppage = stoppage;
                this.stoppageViewModel = stoppageViewModel;
                if (stoppage.ImageStream != null)
                {
                    signatureView.IsVisible = false;
                    signFrame.IsVisible = true;
                    signImage.IsVisible = true;
                    DependencyService.Get<Services.Helpers.IFileService>().GetPicture($"{ stoppage.IdAlbaranCabecera}-{ stoppage.Id}.jpg");
                    string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    folder = Path.Combine(folder, "Orders", "FotosFirmas/" + stoppage.IdAlbaranCabecera + "-" + stoppage.Id + ".jpg");
                    signImage.Source = ImageSource.FromFile(folder);
                    rehacerFirmaButton.IsVisible = true;
                    guardarFirmaButton.IsVisible = false;
                }
                else
                {
                    signFrame.IsVisible = false;
                    signImage.IsVisible = false;
                    rehacerFirmaButton.IsVisible = false;
                    guardarFirmaButton.IsVisible = true;
                }
            }
            catch (Exception e)
            {
                Services.AppService.EnviarError($"Error al abrir página de firma de la parada { stoppage.Id}", $"Exception:{e}");
            }
        }

        /// <summary>
        /// Used when no view model exists; the signed flag is then set on `StoppagePageProveedor`
        /// instead.
        /// </summary>
        public SignPage(XamarinApp.Models.Stoppage stoppage, XamarinApp.Pages.Jornada.NewStoppagePageProveedor StoppagePageProveedor)
        {
            try
            {
                InitializeComponent();
                DeviceDisplay.KeepScreenOn = true;
                this.stoppage = stoppage;
                if (stoppage.ImageStream != null)
                {
                    signatureView.IsVisible = false;
                    signFrame.IsVisible = true;
                    signImage.IsVisible = true;
                    DependencyService.Get<Services.Helpers.IFileService>().GetPicture($"{ stoppage.IdAlbaranCabecera}-{ stoppage.Id}.jpg");
                    string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    folder = Path.Combine(folder, "Orders", "FotosFirmas/" + stoppage.IdAlbaranCabecera + "-" + stoppage.Id + ".jpg");
                    signImage.Source = ImageSource.FromFile(folder);
                    rehacerFirmaButton.IsVisible = true;
                    guardarFirmaButton.IsVisible = false;
                }
                else
                {
                    signFrame.IsVisible = false;
                    signImage.IsVisible = false;
                    rehacerFirmaButton.IsVisible = false;
                    guardarFirmaButton.IsVisible = true;
                }
                // Stored only after the visibility setup, so an exception above leaves `proveedor`
                // unset.
                proveedor = StoppagePageProveedor;
            }
            catch (Exception e)
            {
                Services.AppService.EnviarError($"Error al abrir página de firma de la parada { stoppage.Id}", $"Exception:{e}");
            }
        }

        async void OnSaveSign(object sender, EventArgs e)
        {
            if (cargando) return;
            try
            {
                // Renders the drawn lines into an image stream of 200 by 350.
                Stream signatureStream = signatureView.GetImageStream(200f, 350f);
                MemoryStream sample = new MemoryStream();
                // Rewinds the stream so the copy starts from its first byte.
                signatureStream.Position = 0;
                signatureStream.CopyTo(sample);

                ImageSource signatureImage = ImageSource.FromStream(() => signatureStream);
                MemoryStream sample2 = new MemoryStream(sample.ToArray());
                // Keeps the signature bytes on the stop, which the constructors later treat as
                // proof of an existing signature.
                stoppage.ImageStream = sample2.ToArray();
                if(stoppageViewModel != null)
                    stoppageViewModel.Firmado = true;
                else
                    proveedor.Firmado = true;
                // Rewinds the stream so the file service reads the whole image.
                sample2.Position = 0;
                // Written as {IdAlbaranCabecera}-{Id}.jpg in the FotosFirmas folder, the name the
                // constructors read back.
                DependencyService.Get<Services.Helpers.IFileService>().SavePicture($"{ stoppage.IdAlbaranCabecera}-{ stoppage.Id}.jpg", sample2, "FotosFirmas");
                // Returns to the previous page only after the file save has been requested; on an
                // exception the page stays open.
                await Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                Services.AppService.EnviarError($"Error al guardar firma de la parada {stoppage.Id}", $"Exception:{ex}");
            }
        }

        /// <summary>
        /// Brings the drawing pad back and clears the stored signature so the stop no longer counts
        /// as signed in these checks.
        /// </summary>
        void OnRedoSign(object sender, EventArgs e)
        {
            if (cargando) return;
            try
            {
                signFrame.IsVisible = false;
                signImage.IsVisible = false;
                signatureView.IsVisible = true;
                guardarFirmaButton.IsVisible = true;
                rehacerFirmaButton.IsVisible = false;
                if(stoppageViewModel != null)
                    stoppageViewModel.ImageFile = null;
                // Clearing this makes the overloads that test `ImageStream` show the drawing pad
                // next time.
                stoppage.ImageStream = null;
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                // Deletes the copy under Orders/temp, not the FotosFirmas file that the
                // constructors display.
                folder = Path.Combine(folder, "Orders", "temp");
                var filePath = Path.Combine(folder, stoppage.IdAlbaranCabecera + "-" + stoppage.Id + ".jpg");
                // File.Delete does not throw when the file itself is absent; other failures are
                // reported by the catch.
                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                Services.AppService.EnviarError($"Error al rehacer firma de la parada {stoppage.Id}", $"Exception:{ex}");
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The returned task is not awaited, so the handler finishes before navigation
            // completes.
            Navigation.PopAsync();
        }
    }
}
