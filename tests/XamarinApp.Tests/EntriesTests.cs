/*
 * Confirms the single entry of service 102 through its swipe action, then waits until the local
 * registro for that entry is marked registered.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XamarinForms.CollectionView;
using Xunit;
using XamarinApp.Models;
using XamarinApp.Pages.Jornada;
using XamarinApp.Services;

namespace XamarinApp.Tests
{
    public class EntriesTests
    {
        [Fact]
        public async Task EntryOfABookingIsConfirmedAndRegistered()
        {
            var page = await Start.DayStarted();
            await Start.TapRow<Service>(page, "servicesListView", s => s.Id == 102);
            var detail = await Start.Opened<NewServicesDetailPage>(page);
            // All tests share one app and its data, so the service may already be started.
            if (!await AppService.isServiceStarted(102))
                await Start.Click(detail, "StartServiceButton", "OnStartService");
            await Start.Click(detail, "EntradasButton", "OnEntradas");
            var entradas = await Start.Opened<EntradasPage>(detail);
            var list = Start.Field<DXCollectionView>(entradas, "listaHoteles");
            await Start.Until(() => list.ItemsSource != null && !Start.Field<bool>(entradas, "cargando"));
            var desglose = ((IEnumerable<Desglose>)list.ItemsSource).Single();
            // A row is built from the list's own template and bound to the entry. This makes the
            // Confirmar swipe item the same one the app shows.
            var row = (SwipeContainer)list.ItemTemplate.CreateContent();
            row.BindingContext = desglose;
            row.EndSwipeItems.Single(i => i.Caption == "Confirmar").Invoke(desglose);
            await Start.Until(() => AppService.GetRegistroByDesglose(desglose.Id).Result?.IsRegistrado == true);
        }
    }
}
