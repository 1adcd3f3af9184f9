/*
 * Drives the driver's services list, a service's detail page and its stops, plus the proveedor
 * flow and the parking popup. ServicesPage and Listed read what the page actually shows: Listed
 * takes item ids, in displayed order, from the native list the renderer built, once the DevExpress
 * list has a source. Tests share state with the other tests. They start a service only when it
 * isn't started yet, and they wait on cargando flags and app state instead of assuming an order of
 * events.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XamarinForms.CollectionView;
using Xamarin.Forms;
using Xunit;
using XamarinApp.Models;
using XamarinApp.Pages.Jornada;
using XamarinApp.Services;

namespace XamarinApp.Tests
{
    public class ServicesTests
    {
        static NewServicesPage ServicesPage(Pages.MainPage main) => (NewServicesPage)((NavigationPage)main.Detail).RootPage;

        static async Task<List<long>> Listed(NewServicesPage page)
        {
            DXCollectionView list = Start.Field<DXCollectionView>(page, "servicesListView");
            await Start.Until(() => list.ItemsSource != null);
            // Rows of the native view are used rather than ItemsSource, so the ids are the ones
            // actually displayed.
            return Start.Native(list).Rows.Cast<Service>().Select(s => s.Id).ToList();
        }

        [Fact]
        public async Task ServicesOfTodayYesterdayAndTomorrowAreListed()
        {
            var main = await Start.LoggedIn();
            // After today's login the list shows 101 and 102; yesterday shows 100 and tomorrow
            // shows 103.
            Assert.Equal(new[] { 101L, 102L }, await Listed(ServicesPage(main)));
            Start.Tap(main.Master, "btnAyer_Clicked");
            // DATOS_DE becomes 2 for yesterday and 3 for tomorrow. Waiting on it stops the list
            // from being read before the switch happens.
            await Start.Until(() => AppService.DATOS_DE == 2);
            Assert.Equal(new[] { 100L }, await Listed(ServicesPage(main)));
            Start.Tap(main.Master, "btnManyana_Clicked");
            await Start.Until(() => AppService.DATOS_DE == 3);
            Assert.Equal(new[] { 103L }, await Listed(ServicesPage(main)));
        }

        [Fact]
        public async Task ServicesPageRefreshesItselfAgainOncePageOverItCloses()
        {
            var page = await Start.DayStarted();
            await Start.Until(() => Start.Field<System.Timers.Timer>(page, "timer") != null);
            var timer = Start.Field<System.Timers.Timer>(page, "timer");
            await Start.TapRow<Service>(page, "servicesListView", s => s.Id == 102);
            await Start.Opened<NewServicesDetailPage>(page);
            // Opening a page over the list drops its timer.
            Assert.Null(Start.Field<System.Timers.Timer>(page, "timer"));
            await page.Navigation.PopAsync();
            await Start.Until(() => Start.Field<System.Timers.Timer>(page, "timer") != null);
            // NotSame shows that a new timer was made on return, not the old one kept.
            Assert.NotSame(timer, Start.Field<System.Timers.Timer>(page, "timer"));
        }

        [Fact]
        public async Task ReadOnlyStopCardShowsItsClient()
        {
            // Service 401 of driver 001103 gives a stop whose clients appear in the disabled,
            // read-only list.
            var stop = await DocumentsTests.StopPage(401, 4011, "001103");
            var list = Start.Field<ListView>(stop, "disabledDesgloseListView");
            Assert.True(list.IsVisible);
            // The first templated cell must hold a label with the client's name.
            var card = (ViewCell)list.TemplatedItems[0];
            Assert.Contains(card.View.Descendants().OfType<Label>(), l => l.Text == "Club Náutico");
        }

        [Fact]
        public async Task StopTappedTwiceOpensOnce()
        {
            var page = ServicesPage(await Start.LoggedIn());
            await Start.TapRow<Service>(page, "servicesListView", s => s.Id == 102);
            var detail = await Start.Opened<NewServicesDetailPage>(page);
            var rows = Start.Native(Start.Field<DXCollectionView>(detail, "stoppagesListView"));
            await Start.Until(() => rows.Rows.Count > 0 && !Start.Field<bool>(detail, "cargando"));
            // Two clicks in a row on the same row must open only a single stop page.
            rows.PerformItemClick(0);
            rows.PerformItemClick(0);
            var stop = await Start.Opened<NewStoppagePage>(detail);
            await Start.Until(() => !Start.Field<bool>(stop, "cargando") && !Start.Field<bool>(detail, "cargando"));
            Assert.Single(detail.Navigation.NavigationStack.OfType<NewStoppagePage>());
        }

        [Fact]
        public async Task ServiceEndsOnlyOnceItsStopsAreFinished()
        {
            var page = await Start.DayStarted();
            var rows = Start.Native(Start.Field<DXCollectionView>(page, "servicesListView"));
            // The row index is looked up among the displayed services so the click lands on
            // service 101.
            rows.PerformItemClick(rows.Rows.Cast<Service>().ToList().FindIndex(s => s.Id == 101));
            var detail = await Start.Opened<NewServicesDetailPage>(page);
            await Start.Click(detail, "StartServiceButton", "OnStartService");
            await Start.Until(() => AppService.isServiceStarted(101).Result);
            await Start.Until(() => Start.Field<Button>(detail, "EntradasButton").IsVisible && !Start.Field<bool>(detail, "cargando"));
            // The end button stays hidden while the service's stops are still open.
            Assert.False(Start.Field<Button>(detail, "EndServiceButton").IsVisible);

            await Start.FinishStops(detail);
            // Both stops of service 101, 1011 and 1012, must be marked done before the service
            // ends.
            Assert.True(await AppService.isStoppageDone(1011) && await AppService.isStoppageDone(1012));
            // A finished stop of the open service shows its notes for editing.
            await Start.TapRow<Stoppage>(detail, "stoppagesListView", s => s.Id == 1011);
            var done = await Start.Opened<NewStoppagePage>(detail);
            await Start.Until(() => !Start.Field<bool>(done, "cargando"));
            Assert.False(Start.Field<Entry>(done, "notasEntry").IsReadOnly);
            // Popping back to the detail page makes its end button clickable.
            await detail.Navigation.PopAsync();
            await Start.Click(detail, "EndServiceButton", "OnEndService");
            await Start.Until(() => AppService.isServiceDone(101).Result);
        }
    
        [Fact]
        public async Task ProveedorStartsItsServiceFinishesItsStopAndEndsIt()
        {
            var main = await Start.LoggedIn("proveedor1", proveedor: true);
            var page = (NewServicesPageProveedor)((NavigationPage)main.Detail).RootPage;
            // Alerts answered yes confirm the prompts this flow raises.
            Host.Program.AlertAnswer = true;
            DXCollectionView list = Start.Field<DXCollectionView>(page, "servicesListView");
            await Start.Until(() => list.ItemsSource != null && !Start.Field<bool>(page, "cargando"));
            // The proveedor has exactly one service listed, 201.
            var service = ((IEnumerable<Service>)list.ItemsSource).Single();
            Assert.Equal(201, service.Id);

            await Start.TapRow<Service>(page, "servicesListView", s => s.Id == service.Id);
            var detail = await Start.Opened<NewServicesDetailPageProveedor>(page);
            await Start.Click(detail, "StartServiceButton", "StartServiceButton_Clicked");
            await Start.Until(() => AppService.isServiceStarted(201).Result && !Start.Field<bool>(detail, "cargando"));
            await Start.TapRow<Stoppage>(detail, "stoppagesListView", s => true);
            var stopPage = await Start.Opened<NewStoppagePageProveedor>(detail);
            // The proveedor stop page uses a field named Cargando, with a capital C.
            await Start.Until(() => !Start.Field<bool>(stopPage, "Cargando"));
            // Card returns the cell at the given index in the clients list. It is re-read on every
            // call because the page instance changes below.
            ViewCell Card(int index) => (ViewCell)Start.Field<ListView>(stopPage, "desgloseListView").TemplatedItems[index];
            var adults = Card(0).View.FindByName<Label>("nAdultsText");
            // The adults counter sits in the label's parent layout. The button at index 3 raises
            // the shown count to 3, and the one at index 1 brings it back to 2.
            var counter = ((StackLayout)adults.Parent).Children;
            ((ImageButton)counter[3]).SendClicked();
            Assert.Equal("3", adults.Text);
            ((ImageButton)counter[1]).SendClicked();
            Assert.Equal("2", adults.Text);

            // Each confirmed client reopens the stop; its finish button shows once all are confirmed.
            var clients = ((ICollection<RegistroDesglose>)Start.Field<ListView>(stopPage, "desgloseListView").ItemsSource).Count;
            // The client count is taken once, before any confirmation, from the first stop page's
            // list.
            for (int i = 0; i < clients; i++)
            {
                // The current page is kept so the wait can tell when a different stop page
                // instance is on top.
                var confirmed = stopPage;
                Card(i).View.Descendants().OfType<Button>().Single(b => b.Text == "Confirmar Cliente").SendClicked();
                await Start.Until(() => detail.Navigation.NavigationStack.Last() is NewStoppagePageProveedor p && p != confirmed);
                // Later cards and the finish button are read from this new page.
                stopPage = (NewStoppagePageProveedor)detail.Navigation.NavigationStack.Last();
                await Start.Until(() => !Start.Field<bool>(stopPage, "Cargando") && Start.Field<ListView>(stopPage, "desgloseListView").ItemsSource != null);
            }
            await Start.Until(() => Start.Field<Button>(stopPage, "FinalizarParadaButton").IsVisible);
            Start.Tap(stopPage, "FinalizarParadaButton_Clicked");
            // Finishing marks stop 2011 done and returns to the detail page.
            await Start.Until(() => AppService.isStoppageDone(2011).Result && detail.Navigation.NavigationStack.Last() == detail);
            await Start.Click(detail, "EndServiceButton", "EndServiceButton_Clicked");
            // The wait needs FinalizandoServicio cleared as well as the done flag.
            await Start.Until(() => AppService.isServiceDone(201).Result && !AppService.FinalizandoServicio);
        }

        [Fact]
        public async Task ParkingSpotOfAStartedEntryServiceIsSavedAndSent()
        {
            var page = await Start.DayStarted();
            await Start.TapRow<Service>(page, "servicesListView", s => s.Id == 102);
            var detail = await Start.Opened<NewServicesDetailPage>(page);
            // Service 102 may already have been started by an earlier test.
            if (!await AppService.isServiceStarted(102))
                await Start.Click(detail, "StartServiceButton", "OnStartService");
            await Start.Click(detail, "SetParkingButton", "OnParking");
            // The popup is taken as the last one in Popup.Shown, once it reports that it is open.
            await Start.Until(() => Xamarin.CommunityToolkit.UI.Views.Popup.Shown.LastOrDefault() is Pages.PopUps.ParkingPopup p && p.IsOpen);
            var popup = (Pages.PopUps.ParkingPopup)Xamarin.CommunityToolkit.UI.Views.Popup.Shown.Last();
            // Dársena 3 and plaza 12 are expected to be stored together as D-3 P-12 under the key
            // P-102.
            popup.FindByName<Editor>("DarsenaEntry").Text = "3";
            popup.FindByName<Editor>("PlazaEntry").Text = "12";
            Start.Tap(popup, "GuardarButton");
            var db = await LocalDB.LocalDatabase.Instance;
            // With no unsynced parking rows left, the spot has also been sent to the server.
            await Start.Until(() => db.GetPlazaParking("P-102").Result?.PlazaParking == "D-3 P-12" && db.GetPlazaParkingNotSynced().Result.Count == 0);
        }
    }
}
