/*
 * Exercises what a stop page opens or saves: the map link, the signature and the photo, plus the
 * PDFs opened from a service's info page. StopPage reaches a stop the way a driver does. At each
 * step it waits for the list to fill and for the page's cargando flag to clear before tapping the
 * next row, then returns the loaded stop page.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using DevExpress.XamarinForms.CollectionView;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xunit;
using XamarinApp.Models;
using XamarinApp.Pages;
using XamarinApp.Pages.Jornada;
using XamarinApp.Services;

namespace XamarinApp.Tests
{
    public class DocumentsTests
    {

        /// <summary>The page of a stop, opened from its service (photo and signature share the stop's picture).</summary>
        internal static async Task<NewStoppagePage> StopPage(long service, long stoppage, string user = "001101")
        {
            var main = await Start.LoggedIn(user);
            var page = (NewServicesPage)((NavigationPage)main.Detail).RootPage;
            await Start.Until(() => Start.Field<List<Service>>(page, "servicios") != null && !Start.Field<bool>(page, "cargando"));
            await Start.TapRow<Service>(page, "servicesListView", s => s.Id == service);
            var detail = await Start.Opened<NewServicesDetailPage>(page);
            await Start.Until(() => Start.Field<List<Stoppage>>(detail, "stoppages") != null && !Start.Field<bool>(detail, "cargando"));
            await Start.TapRow<Stoppage>(detail, "stoppagesListView", s => s.Id == stoppage);
            var stop = await Start.Opened<NewStoppagePage>(detail);
            await Start.Until(() => !Start.Field<bool>(stop, "cargando"));
            return stop;
        }

        [Fact]
        public async Task StopMapOpensAtTheStopsCoordinates()
        {
            var stop = await StopPage(101, 1011);
            Start.Tap(stop, "OpenMapButton_Clicked");
            // The map request is expected as a geo URI carrying the stop's coordinates, here
            // geo:39.5517,2.7388 for stop 1011.
            await Start.Until(() => Xamarin.Essentials.Opened.Requests.Contains("geo:39.5517,2.7388"));
        }

        [Fact]
        public async Task SignatureIsSavedAsTheStopsPicture()
        {
            var stop = await StopPage(101, 1012);
            Start.Tap(stop, "SignButton_Clicked");
            var sign = await Start.Opened<SignPage>(stop);
            await Start.Until(() => !Start.Field<bool>(sign, "cargando"));
            // A one-point line at (1, 2) is added straight to the signature view, so the saved
            // file can be searched for that point.
            var line = new Line();
            line.Points.Add(new Point(1, 2));
            Start.Field<DrawingView>(sign, "signatureView").Lines.Add(line);
            Start.Tap(sign, "OnSaveSign");
            await Start.Until(() => stop.Navigation.NavigationStack.Last() == stop);
            // The picture is named service-stop, so service 101 and stop 1012 give 101-1012.jpg
            // under the host's FotosFirmas folder.
            var file = Path.Combine(Host.FileService.Folder, "FotosFirmas", "101-1012.jpg");
            Assert.Contains("1,2", File.ReadAllText(file));
        }

        [Fact]
        public async Task PhotoIsTakenThenSavedForTheStop()
        {
            var stop = await StopPage(102, 1021);
            Start.Tap(stop, "PhotoButton_Clicked");
            var photo = await Start.Opened<PhotoPage>(stop);
            await Start.Until(() => !Start.Field<bool>(photo, "cargando"));
            // The first tap opens the camera and relabels the button Guardar Foto; the second tap
            // saves the photo and closes the page.
            Start.Tap(photo, "OnMakePhoto");
            await Start.Until(() => Start.Field<Button>(photo, "abrirCamaraButton").Text == "Guardar Foto");
            Start.Tap(photo, "OnMakePhoto");
            await Start.Until(() => stop.Navigation.NavigationStack.Last() == stop);
            Assert.True(File.Exists(Path.Combine(Host.FileService.Folder, "FotosFirmas", "102-1021.jpg")));
        }

        [Fact]
        public async Task ServiceInfoOpensTheDeliveryNoteAndAttachmentsAsPdf()
        {
            await Start.LoggedIn();
            // ServiceInfo is built directly from service 101 as the app loaded it, rather than
            // reached through navigation.
            var info = new ServiceInfo((await AppService.GetAllServices()).Single(s => s.Id == 101));
            Start.Tap(info, "ToolbarItem_Clicked");
            Start.Tap(info, "Button_Clicked");
            // TakeLast(2) checks only the two files these taps opened, not anything opened before
            // them.
            await Start.Until(() => Host.FileService.Opened.Count >= 2);
            // Latin1 maps each byte to exactly one character, so the first four bytes of each file
            // must read %PDF.
            foreach (var path in Host.FileService.Opened.TakeLast(2))
                Assert.StartsWith("%PDF", Encoding.Latin1.GetString(File.ReadAllBytes(path)));
        }
    }
}
