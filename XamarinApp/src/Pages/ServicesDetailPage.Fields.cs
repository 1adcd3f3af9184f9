using DevExpress.XamarinForms;
using DevExpress.XamarinForms.CollectionView;

// View Model da página
using XamarinApp.ViewModels;

// Models da aplicação
using XamarinApp.Models;

using Xamarin.Essentials;
using Matcha.BackgroundService;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models.Requests;
using XamarinApp.Pages.PopUps;


namespace XamarinApp.Pages
{
    public partial class ServicesDetailPage : ContentPage
    {
        /// <summary>
        /// IsCurrentService reads Service.Id from this view model, so it and its Service must be
        /// set before that call.
        /// </summary>
        public ServiceDetailViewModel serviceDetailViewModel;

        public Service Service;

        // Fields and constructor the other parts of the page use (OnAppearing, the handlers).
        bool cargando = false; // Evita el uso de botones mientras dura la carga de pagina
        LoadingPopup loading;
        System.Timers.Timer timer;
        PlazaParkingRequest plazaParking;
        Stoppage nextStopagge;
        int stopaggeHandle;

        public ServicesDetailPage(Service service)
        {
            Service = service;
            serviceDetailViewModel = new ServiceDetailViewModel(service);
            InitializeComponent();
        }

        /// Retorna true se os códigos passados forem iguais
        private bool IsCurrentService(Service service)
        {
            // Matching is by Id alone, so a separate Service instance with the same Id counts as
            // current, and a null argument throws NullReferenceException.
            return service.Id == serviceDetailViewModel.Service.Id;
        }
    }
}
