/*
 * Picks a list template for a Stoppage from its done flag, its equipment counts and how many of
 * its breakdowns have been registered. Done stops get FinishedStopaggeSuplementos, and stops with
 * any equipment get UnfinishedStopaggeSuplementos. Every other stop is classed by comparing its
 * registered breakdowns against all its breakdowns.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using XamarinApp.Services;

namespace XamarinApp.Models
{
    internal class StopaggeDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FinishedStopagge { get; set; }

        public DataTemplate UnfinishedStopagge { get; set; }

        public DataTemplate CompletedStopagge { get; set; }

        public DataTemplate StartedStopagge { get; set; }

        public DataTemplate FinishedStopaggeSuplementos { get; set; }

        public DataTemplate UnfinishedStopaggeSuplementos { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var stopagge = (Stoppage)item;

            List<Desglose> desgloses = null;
            List<RegistroDesglose> registroDesglose = null;
            // Both lookups start on a background task for every item. Only the branch for stops
            // with no equipment waits for them, blocking the caller and polling every 100 ms until
            // both lists are assigned or the lookup fails, in which case its exception is rethrown.
            var lookup = Task.Run(async () => {
                registroDesglose = await AppService.GetRegistrosByParada(stopagge.CodigoPuntoRecogida, stopagge.IdAlbaranCabecera);
                desgloses = await AppService.GetDesglosesByParada(stopagge.CodigoPuntoRecogida, stopagge.IdAlbaranCabecera);
            });


            if (stopagge.IsStopaggeDone)
            {
                return FinishedStopaggeSuplementos;
            }

            if (stopagge.Bicicletas == 0 && stopagge.Golf == 0 && stopagge.SillaBebes == 0 && stopagge.SillaRuedas==0 && stopagge.SillaNinos == 0 && stopagge.Elevador == 0)
            {
                while ((desgloses == null || registroDesglose == null) && !lookup.IsFaulted) Task.Delay(100).Wait();
                if (lookup.IsFaulted) lookup.GetAwaiter().GetResult();
                // Example: with 3 breakdowns, 0 registered gives UnfinishedStopagge, 3 gives
                // CompletedStopagge and 1 gives StartedStopagge.
                if (registroDesglose.Count == 0)
                {
                    return UnfinishedStopagge;
                }

                else if (registroDesglose.Count == desgloses.Count)
                {
                    return CompletedStopagge;
                }

                return StartedStopagge;
            }

            return UnfinishedStopaggeSuplementos;
        }
    }
}
