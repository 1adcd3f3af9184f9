/*
 * Support page that serves as its own binding context, so setting Nombre, Telefono or Correo
 * raises a change notification and the bound labels redraw. Each time the page appears, it sets
 * the connection icon from a connectivity check and fills in the contact fields. Sending a
 * suggestion checks connectivity and text first, then passes the text to AppService's mail sender;
 * failures outside that call are reported through AppService.EnviarError. Tap handlers open the
 * dialer, the mail composer or the browser, and both the back button and the menu icon open the
 * side menu instead of leaving the page.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SoportePage : ContentPage
    {
        string nombre;
        /// <summary>
        /// The setter calls OnPropertyChanged so the label bound to Nombre picks up the new value;
        /// assigning the field directly would leave the label stale.
        /// </summary>
        public string Nombre
        {
            get { return nombre; }
            set
            {
                nombre = value;
                OnPropertyChanged(nameof(Nombre));
            }
        }

        string telefono;
        /// <summary>
        /// Shown in the phone label and handed unchanged, spaces included, to the dialer in
        /// PhoneNumberTapped.
        /// </summary>
        public string Telefono
        {
            get { return telefono; }
            set
            {
                telefono = value;
                OnPropertyChanged(nameof(Telefono));
            }
        }

        string correo;
        /// <summary>
        /// Shown in the mail label and used as the only recipient of the mail composed in
        /// CorreoTapped.
        /// </summary>
        public string Correo
        {
            get { return correo; }
            set
            {
                correo = value;
                OnPropertyChanged(nameof(Correo));
            }
        }

        Models.SupportData data;

        public SoportePage()
        {
            InitializeComponent();
            // Points the XAML {Binding} expressions at this page's own properties; without it the
            // three contact labels stay empty.
            BindingContext = this;
        }

        /// <summary>
        /// Runs on every appearance, so the icon shows connectivity as of the latest visit rather
        /// than when the page was built.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            bool isOnline = await XamarinApp.Services.ConnectivityService.IsConnectionAvailableAsync();
            if (isOnline)
            {
                conexionIcon.Source = "connected.png";
            }
            else
            {
                conexionIcon.Source = "notConnected.png";
            }
            try
            {          
                Nombre = "Proveedora Ejemplo";
                Correo = "incidencias@proveedor.example";
                Telefono = "600 00 00 00";
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.ToString(), "Ok");
            }
        }

        /// <summary>
        /// Checks run in order: connectivity, then empty text. Either failed check shows an alert
        /// and returns before any mail is attempted.
        /// </summary>
        protected async void EnviarSugerencia(object sender, EventArgs e)
        {
            try
            {
                bool isOnline = await XamarinApp.Services.ConnectivityService.IsConnectionAvailableAsync();

                if (!isOnline)
                {
                    await DisplayAlert("Error", "Sin conexión no puedes enviar sugerencias", "Ok");
                    return;
                }

                // Text is null if the entry was never edited and empty after the clear at the end
                // of this handler, so both cases count as empty.
                if (entrySugerencia.Text == null || entrySugerencia.Text.Length == 0)
                {
                    await DisplayAlert("Atención", "No puedes enviar una sugerencia vacía", "Ok");
                    return;
                }

                if (entrySugerencia.Text.Length > 255)
                {
                    entrySugerencia.Text = entrySugerencia.Text.Substring(0, 255);
                }

                var version = XamarinApp.Services.AppService.VERSION_APP;

                var conductor = XamarinApp.Services.AppService.GetConductor();
                var idEmpresa = conductor.IdEmpresa;
                var idConductor = conductor.IDconductor;
                var contenido = entrySugerencia.Text;
                string[] destinatario = new string[] { "soporte@proveedor.example", "programacion@proveedor.example" };
                string[] remitente = new string[] { "incidencias.flota@proveedor.example" };

                // A failure here shows an alert only and is not passed to EnviarError. Failures
                // earlier in the handler, such as in GetConductor, fall to the outer catch, which
                // reports them.
                try
                {
                    XamarinApp.Services.AppService.EnviarCorreo(remitente, destinatario, "Mensaje Soporte de Flota Ejemplo", contenido);
                    await DisplayAlert("Enviado", "Mensaje enviado correctamente", "Ok");
                }
                catch (Exception)
                {
                    await DisplayAlert("Error", "Error al enviar la sugerencia, vuelva a intentarlo", "Ok");
                    return;
                }

                entrySugerencia.Text = "";
            }
            catch (Exception ex)
            {
                XamarinApp.Services.AppService.EnviarError("Error al enviar sugerencia", $"Exception:{ex}");
                await DisplayAlert("Error", "Error al enviar la sugerencia, vuelva a intentarlo", "Ok");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press, so the page stays put and the master-detail
            // menu slides open.
            App.masterDetail.IsPresented = true;
            return true;
        }

        void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            App.masterDetail.IsPresented = true;
        }

        void PhoneNumberTapped(object sender, EventArgs e)
        {
            PhoneDialer.Open(Telefono);
        }

        async void CorreoTapped(object sender, EventArgs e)
        {
            var message = new EmailMessage
            {
                Subject = "Soporte Flota Ejemplo",
                To = new System.Collections.Generic.List<string>() { Correo }
            };
            await Email.ComposeAsync(message);
        }

        async void DescaragarSupremoButton_Clicked(object sender, System.EventArgs e)
        {
            string url = "";
            // Picks the store link by platform name.
            if (Device.RuntimePlatform == "iOS")
            {
                // Determinar región iOS
                var iosLangCode = System.Globalization.RegionInfo.CurrentRegion.Name.ToLower();

                url = "https://apps.apple.com/es/app/supremo-remote-desktop/id1234533875";
            }
            else if (Device.RuntimePlatform == "Android")
            {
                url = "https://play.google.com/store/apps/details?id=it.nanosystems.Supremo";
            }

            // answer is true only for the first button, "Instalar ahora"; the other choice closes
            // the prompt without opening anything.
            bool answer = await Application.Current.MainPage.DisplayAlert("Aplicación de soporte", "Si desea tener soporte remoto, instale esta aplicación y póngase en contacto con nosotros", "Instalar ahora", "Instalar más tarde");

            if (answer)
            {
                // External hands the store link to the system, which can open it in the matching
                // store app.
                await Browser.OpenAsync(url, BrowserLaunchMode.External);
            }
        }

        async void OnTelegramTapped(object sender, EventArgs args)
        {
            string url = "https://t.me/flotaejemplo";
            // SystemPreferred uses the platform's in-app browser where one is available, unlike
            // the External launch above.
            await Browser.OpenAsync(url, BrowserLaunchMode.SystemPreferred);
        }
    }
}
