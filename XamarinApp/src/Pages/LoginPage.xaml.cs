/*
 * Runs the login screen. The constructor binds a LoginViewModel, restores the saved server choice
 * and user name, and wires the keyboard Completed events so that finishing the password runs the
 * same login as the button. onLogin checks the typed values and the device permissions, then shows
 * the shared loading popup and hands it to the view model's submit command. Both the server button
 * and the stored "DNS" property go through CambiarDNS to set ConnectivityService.Adress.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.ViewModels;
using Xamarin.Forms.PlatformConfiguration;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginViewModel loginViewModel = new LoginViewModel();

        /// <summary>
        /// One popup instance is reused by every login attempt and passed to SubmitCommand.
        /// </summary>
        LoadingPopup popup = new LoadingPopup("Comprobando credenciales...");
        
        public LoginPage()
        {
            this.BindingContext = loginViewModel;
            // The lambda reads content and button only when the event fires, which is after
            // InitializeComponent has assigned them, so subscribing before it is fine.
            loginViewModel.DisplayInvalidLoginPrompt += () => {
                content.IsEnabled = true;
                button.IsEnabled = true;
                this.DisplayAlert("Error", "Usuario o Contraseña incorrectos, Vuelve a intentarlo", "OK");
            };
            InitializeComponent();


            //inicializamos la ip del dns
            if (App.Current.Properties.ContainsKey("DNS") && App.Current.Properties["DNS"] != null)
            {
                string auxDNS = App.Current.Properties["DNS"].ToString();
                // A stored value that matches no case leaves the current address as it is.
                CambiarDNS(auxDNS);
            }

            


            // The user name is filled in only when both keys exist; the password is never filled
            // in.
            if (App.Current.Properties.ContainsKey("user") && App.Current.Properties.ContainsKey("pass"))
            {
                Usuario.Text = App.Current.Properties["user"] as string;
            }
            Usuario.Completed += (object sender, EventArgs e) => {
                Contraseña.Focus();
            };
            Contraseña.Completed += (object sender, EventArgs e) => {
                onLogin(sender, e);
            };
            versionLabel.Text = "Version Aplicación: " + AppService.VERSION_APP;
        }

        private async void onLogin(object sender, EventArgs e)
        {
            try
            {
                // The checks run in order, so a null entry is caught before Count or Length reads
                // it. For example, "123" fails the 4-character minimum, and a password of
                // "12345678" fails the under-8 limit. Valid input is 4 to 19 user characters and 1
                // to 7 password characters.
                if (Usuario.Text == null || Contraseña.Text == null)
                {
                    await this.DisplayAlert("Error", "Debe introducir usuario y contraseña", "Ok");
                    return;
                }
                else if (Usuario.Text.Count() < 4)
                {
                    await this.DisplayAlert("Error", "Debe introducir un usuario válido", "Ok");
                    return;
                }
                else if (Contraseña.Text.Count() == 0)
                {
                    await this.DisplayAlert("Error", "Debe introducir una contraseña válida", "Ok");
                    return;
                }
                else if (Usuario.Text.Length >= 20 || Contraseña.Text.Length >= 8) 
                {
                    await this.DisplayAlert("Error", "Debe introducir usuario y contraseña válidos", "Ok");
                    return;
                
                }

                
                var access = await PermissionManager.CheckPermissionsGranted();
                if (!access)
                {
                    await PermissionManager.RequestPermissions();
                }

                // Permissions are checked again after the request, because the user may have
                // denied it.
                var accessAsk = await PermissionManager.CheckPermissionsGranted();
                if (!accessAsk)
                {
                    await this.DisplayAlert("Error", "No se puede iniciar sesión sin los permisos de la aplicación, revise los ajustes o reinstale la aplicación", "Ok");
                    return;
                }

                

                this.Navigation.ShowPopup(popup);

                loginViewModel.SubmitCommand.Execute(popup);
            }
            catch (Exception ex)
            {
                // The discarded task sends the error report without waiting, and the user sees no
                // alert here.
                _ = AppService.EnviarError("Error al autenticarse", $"Exception:{ex}");
            }
        }

        private async void btnSeleccionDns_Clicked(object sender, EventArgs e)
        {
            string dns;
            string dns1 = await this.DisplayActionSheet("ActionSheet: Send to?", "Cancel", null, "DNS1", "DNS2", "DNSBeta");

            dns = dns1;
            // "Cancel" or no choice leaves the address and the saved server as they are.
            if (dns == null || dns == "Cancel")
                return;
            CambiarDNS(dns);

            //guardamos la dns
            App.Current.Properties["DNS"] = dns;
        }

        private void CambiarDNS(string dns)
        {
            switch (dns)
            {
                case "DNS1": ConnectivityService.Adress = ConnectivityService.DNS1; break;
                case "DNS2": ConnectivityService.Adress = ConnectivityService.DNS2; break;
                case "DNSBeta": ConnectivityService.Adress = ConnectivityService.DNSBeta; break;
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // This popup is local, separate from the login popup field, and the finally block
            // closes it on both success and failure.
            LoadingPopup popup = new LoadingPopup("Borrando caché...");
            try
            {
                this.Navigation.ShowPopup(popup);
                await loginViewModel.BorrarCache();
                await this.DisplayAlert("Hecho", "Caché borrada con éxito", "Ok");
            }
            catch (Exception ex)
            {
                _ = AppService.EnviarError("Error al borrar caché", $"Exception:{ex}");
                await this.DisplayAlert("Error", "Error al borrar la caché, vuelva a intentarlo", "Ok");
            }
            finally
            {
                popup.CloseThis();
            }
        }
    }
}
