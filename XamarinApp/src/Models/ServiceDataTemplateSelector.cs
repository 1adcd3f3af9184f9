/*
 * Chooses one of six list templates for a Service from its progress and whether its name is
 * salida. Done takes precedence over started. Within each state, a salida name in any letter case
 * picks the Salida variant.
 */
using Xamarin.Forms;

namespace XamarinApp.Models
{
    internal class ServiceDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FinishedService { get; set; }

        public DataTemplate StartedService { get; set; }

        public DataTemplate UnstartedService { get; set; }

        public DataTemplate FinishedSalidaService { get; set; }

        public DataTemplate StartedSalidaService { get; set; }

        public DataTemplate UnstartedSalidaService { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // An item that is not a Service makes this cast throw. A null item passes the cast and
            // falls back to UnstartedService.
            var service = (Service)item;

            if (service == null)
                return UnstartedService;

            if (service.IsServiceDone)
            {
                if (service.NombreServicio.ToLower() == "salida")
                {
                    return FinishedSalidaService;
                }
                return FinishedService;
            }

            if (service.IsServiceStarted)
            {
                if (service.NombreServicio.ToLower() == "salida")
                {
                    return StartedSalidaService;
                }
                return StartedService;
            }

            // Example: name SALIDA with neither flag set returns UnstartedSalidaService.
            if (service.NombreServicio.ToLower() == "salida")
            {
                return UnstartedSalidaService;
            }
            return UnstartedService;
        }
    }
}
