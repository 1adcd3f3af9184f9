/*
 * Walks the breakdown flow from the side menu. It reports a new breakdown, goes back, then
 * searches the earlier reports for a vehicle and expects at least one result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.XamarinForms.Editors;
using Xamarin.Forms;
using Xunit;
using XamarinApp.Models;
using XamarinApp.Pages;
using XamarinApp.Pages.Jornada;

namespace XamarinApp.Tests
{
    public class BreakdownTests
    {
        [Fact]
        public async Task BreakdownIsReportedAndThenListedForItsVehicle()
        {
            var main = await Start.LoggedIn();
            Start.Tap(main.Master, "averiasLayout_Clicked");
            await Start.Until(() => ((NavigationPage)main.Detail).RootPage is AveriasPage);
            var averias = (AveriasPage)((NavigationPage)main.Detail).RootPage;
            // Clearing the alerts first means the wait below can only match the message raised by
            // this report.
            Host.Program.Alerts.Clear();

            Start.Tap(averias, "NuevoParteButton_Clicked");
            var nuevo = await Start.Opened<NuevoParteAveriaPage>(averias);
            // The report is sent only after the breakdown picker has loaded a choice.
            await Start.Until(() => Start.Field<ComboBoxEdit>(nuevo, "AveriaPicker").SelectedItem != null);
            Start.Tap(nuevo, "NuevaAveriaButton_Clicked");
            await Start.Until(() => Host.Program.Alerts.Contains("Avería Generada: Se ha reportado la avería"));
            await averias.Navigation.PopAsync();

            Start.Tap(averias, "PartesAnterioresButton_Clicked");
            var listado = await Start.Opened<ListadoAverias>(averias);
            // The same wait is made for the vehicle picker before searching; the list's source
            // must then be a List of Averias with at least one entry.
            await Start.Until(() => Start.Field<ComboBoxEdit>(listado, "VehiculoPicker").SelectedItem != null);
            Start.Tap(listado, "BuscarAveriasVehiculoButton_Clicked");
            await Start.Until(() => Start.Field<ListView>(listado, "AveriasList").ItemsSource is List<Averias> l && l.Count > 0);
        }
    }
}
