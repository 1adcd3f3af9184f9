/*
 * The service cards that ServicesPage's ServiceDataTemplateSelector picks from: one card layout
 * (ServiceCard.xaml) whose left strip is green for a started service, red for one not started and
 * grey for a finished one. A salida service uses the card of its state.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Models
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceCard : ContentView
    {
        public ServiceCard(Color stripColor)
        {
            InitializeComponent();
            strip.BackgroundColor = stripColor;
        }
    }

    public class StartedService : ServiceCard
    {
        public StartedService() : base(Color.FromRgb(155, 205, 155)) { }
    }

    public class StartedSalidaService : StartedService { }

    public class UnstartedService : ServiceCard
    {
        public UnstartedService() : base(new Color(1, 0, 0, 0.3137255)) { }
    }

    public class UnstartedSalidaService : UnstartedService { }

    public class FinishedService : ServiceCard
    {
        public FinishedService() : base(new Color(0, 0, 0, 0.3137255)) { }
    }
}
