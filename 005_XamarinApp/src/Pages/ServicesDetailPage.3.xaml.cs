// Para plugins que gerencia notificações
using Plugin.LocalNotification;

using DevExpress.XamarinForms;
using DevExpress.XamarinForms.CollectionView;

// View Model da página
using XamarinApp.ViewModels;

// Models da aplicação
using XamarinApp.Models;

using Xamarin.Essentials;
using XamarinApp.Data;
using Matcha.BackgroundService;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesDetailPage : ContentPage
    {
        /// <summary>
        /// IsCurrentService reads Service.Id from this view model, so it and its Service must be
        /// set before that call.
        /// </summary>
        public ServiceDetailViewModel serviceDetailViewModel;

        public Service Service;
        /// Retorna true se os códigos passados forem iguais
        private bool IsCurrentService(Service service)
        {
            // Matching is by Id alone, so a separate Service instance with the same Id counts as
            // current, and a null argument throws NullReferenceException.
            return service.Id == serviceDetailViewModel.Service.Id;
        }
    }
}
