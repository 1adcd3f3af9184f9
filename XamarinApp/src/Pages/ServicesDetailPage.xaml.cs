/*
 * Loads one transfer service and renders its route sheet each time the page appears. OnAppearing
 * refreshes the Service from AppService when online and waits for the local database flag. It
 * loads the view model's stops, renumbers and saves stops whose order has drifted, and builds
 * per-stop expected/(recorded) strings from local logs or server breakdown records. It then builds
 * a header card from a colour strip and an expander whose rows depend on the service kind, notes,
 * flights and the driver's OrigenComoDestino setting, and inserts that card as the second child of
 * content. Button visibility is set in a fixed order where the last steps can only hide buttons. A
 * started, unfinished service may also get a refresh timer and a dismissal alert with vibration
 * and sound.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using DevExpress.XamarinForms.Editors;
using Plugin.SimpleAudioPlayer;
using Refit;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.LocalDB;
using XamarinApp.Models;
using XamarinApp.Models.Logs;
using XamarinApp.Pages.PopUps;
using XamarinApp.Services;
using XamarinApp.ViewModels;
using Expander = Xamarin.CommunityToolkit.UI.Views.Expander;

namespace XamarinApp.Pages
{


    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesDetailPage : ContentPage
    {
        /// <summary>
        /// Runs on every appearance of the page, so each step has to cope with running again: the
        /// timer is created only while the field is null, a card Frame left at position 1 by an
        /// earlier run is removed before a new one is inserted, and stops are loaded only when the
        /// view model's list is null. Because it is async void, no caller awaits it or sees its
        /// exceptions. The surrounding try/catch reports any failure, and the finally block always
        /// resets the page state.
        /// </summary>
        protected override async void OnAppearing()
        {
            // cargando stays true from here until the finally block, through every await, so it
            // reads true for as long as this method is still working.
            cargando = true;
            // Every step from here on is inside one try block. Any exception skips the remaining
            // steps, goes to the catch that reports it, and then to the finally block.
            try
            {
                // A new popup object is created on each appearance. The scroll callback, the
                // no-scroll path and the finally block all call CloseThis on this same instance.
                loading = new LoadingPopup("Cargando hoteles...");

                // A fresh copy of the service is requested only when a connection is reported.
                // Offline, the Service the page already holds is used unchanged for everything
                // below.
                if (await ConnectivityService.IsConnectionAvailableAsync())
                {
                    // BindingContext is given the view model instance the field holds at this
                    // moment, before the refreshed service is fetched and before the field is
                    // replaced just below.
                    BindingContext = serviceDetailViewModel;
                    // The lookup uses the id of the Service already on the page, so Service must
                    // be set before the page appears. A null Service throws here, and the catch
                    // block handles it.
                    Service service = await AppService.GetService(Service.Id);
                    // A null answer keeps both the old Service and the old view model. Only a
                    // non-null result replaces them.
                    if (service != null)
                    {
                        Service = service;
                        // A new view model is built around the refreshed service. Its stops are
                        // loaded further down only if its Stopagges list is null at that point.
                        serviceDetailViewModel = new ServiceDetailViewModel(Service);
                        BindingContext = serviceDetailViewModel;
                    }
                }

                // The base page's OnAppearing is called after the optional server refresh, not at
                // the start of the method.
                base.OnAppearing();

                // Turns off the swipe gesture of the app-wide master-detail container while this
                // page is shown. Nothing in this method turns it back on.
                App.masterDetail.IsGestureEnabled=false;

                // Polls AppService.isBdLoaded every 100 ms and has no upper bound. If the flag
                // never turns true, none of the later steps run.
                while (!AppService.isBdLoaded)
                {
                    await Task.Delay(100);
                }

                // The refresh timer is considered only for a service that has been started and is
                // not yet done. Not-started and finished services never get one here.
                if (!Service.IsServiceDone && Service.IsServiceStarted)
                {
                    // A second connectivity check is made here. Connectivity may have changed
                    // during the database wait above.
                    if (await ConnectivityService.IsConnectionAvailableAsync())
                    {
                        // The server's state value is turned into text, and every double quote and
                        // backslash is stripped. A state returned as a quoted or escaped string
                        // therefore compares equal to the bare letter.
                        string estadoValue = (await AppService.GetEstadoShuttle(Service.Id)).ToString().Replace("\"", "")
                            .Replace("\\", "");
                        // Only the states A and P start the timer. Any other state leaves the page
                        // without periodic refresh.
                        if (estadoValue == "A" || estadoValue == "P")
                        {
                            // A REFRESH_TIME of zero or less disables the timer. An existing timer
                            // is never replaced, so later appearances do not attach more Elapsed
                            // handlers to new timers.
                            if (AppService.REFRESH_TIME > 0 && timer == null)
                            {
                                timer = new System.Timers.Timer();
                                // REFRESH_TIME is taken in seconds and converted to milliseconds
                                // for System.Timers.Timer. For example, 30 seconds gives an
                                // Interval of 30000.
                                timer.Interval = TimeSpan.FromSeconds(AppService.REFRESH_TIME).TotalMilliseconds;
                                // System.Timers.Timer raises Elapsed on a thread-pool thread
                                // unless a SynchronizingObject is set. Work in TimerElapsed
                                // therefore does not run on the UI thread by default.
                                timer.Elapsed += TimerElapsed;
                                timer.Start();
                            }
                        }
                    }
                }

                // Console trace that marks the point reached. The next trace marks that the stops
                // are available.
                Console.WriteLine("ServicesDetailPage opened");

                // Stops are loaded only when the list is still null. A list already present, even
                // an empty one, is reused without a reload.
                if (serviceDetailViewModel.Stopagges == null)
                {
                    // After this await, Stopagges is expected to be non-null. The foreach below
                    // enumerates it and would throw on null, ending in the catch block.
                    await serviceDetailViewModel.loadStoppages();
                }

                Console.WriteLine("paradas cargadas");

                // The service kind is found by lowercasing DescServicio and searching it for
                // entrada anywhere in the text. Entrada, ENTRADA and a longer description
                // containing it all match. A null DescServicio throws here.
                if (Service.DescServicio.ToLower().Contains("entrada") && Service.IsServiceStarted)
                {
                    // Only this spot makes the check button visible, and only for a started
                    // entrada service. No later step in this method hides it again.
                    CheckPageButton.IsVisible = true;

                    // The parking button is also shown when AppService.PedirPlazaParking is set.
                    // Later steps hide it again when any stop is done, the service is done, the
                    // workday has not started, or the previous service is unfinished under
                    // restriction.
                    if (AppService.PedirPlazaParking)
                        SetParkingButton.IsVisible = true;
                }

                // The local database singleton is awaited once here. It is then reused for each
                // done stop's log lookup in the loop.
                LocalDatabase database = await LocalDatabase.Instance;

                // canFinish starts true, and any stop that is not done clears it. With an empty
                // stop list it stays true, which lets the End button show for an unfinished
                // service.
                bool canFinish = true;
                // Expected totals for adults, children and babies, summed from every stop's own
                // Pax fields whether or not the stop is done.
                long totalAd = 0;
                long totalNi = 0;
                long totalBb = 0;
                // Recorded totals. These are summed after the loop from the service's breakdown
                // records, not from the per-stop display values worked out inside the loop.
                long totalRealAd = 0;
                long totalRealNi = 0;
                long totalRealBb = 0;

                // The loop enumerates the view model's list directly, and IndexOf inside it
                // searches the same list. The list must not gain or lose items while this runs,
                // because List enumeration throws on modification.
                foreach (Stoppage stopagge in serviceDetailViewModel.Stopagges)
                {
                    // Every stop adds to the expected totals, done or pending. For example, three
                    // stops with 2, 3 and 1 adults give totalAd 6.
                    totalAd += stopagge.PaxAdultos;
                    totalNi += stopagge.PaxNinos;
                    totalBb += stopagge.PaxBebes;

                    // Every stop is deselected on each appearance, so no selection survives from
                    // an earlier visit to the page.
                    stopagge.IsSelected = false;

                    // Orden is 1-based and should equal the stop's list position plus one. With
                    // stops holding Orden 1, 3 and 4 at positions 0, 1 and 2, the second stop
                    // gives 3-1=2, which is not 1, so it becomes 2, and the third goes from 4 to
                    // 3.
                    if (stopagge.Orden-1 !=serviceDetailViewModel.Stopagges.IndexOf(stopagge))
                    {
                        // The new order comes from the stop's current position in the list, so the
                        // list order is what decides Orden.
                        stopagge.Orden = (serviceDetailViewModel.Stopagges.IndexOf(stopagge) + 1);
                        // The stop's sync flag is set to true before the write, so the saved
                        // record carries it.
                        stopagge.sync = true;
                        // Each renumbered stop is written separately and awaited in turn, so a
                        // list with many shifted stops makes one call per stop.
                        await AppService.updateStopagge(stopagge);
                    }

                    // A done stop shows expected/(recorded) pairs from its local log. A pending
                    // stop shows bare expected counts, which entrada services can later replace
                    // with counts from server records.
                    if (stopagge.IsStopaggeDone)
                    {
                        // Any done stop hides the parking button, even if it was shown for this
                        // entrada service above.
                        SetParkingButton.IsVisible = false;
                        // The log is read from the local database by the stop's id. When no log
                        // exists, the stop's display strings are left as they were before this
                        // run.
                        StoppageLog stoppageLog = await database.GetStoppageLog(stopagge.Id);
                        if (stoppageLog != null)
                        {
                            // Each display value has the form expected/(recorded). For example, 4
                            // expected adults with a log of 3 gives "4/(3)".
                            stopagge.AdultosMostrar =
                                String.Format("{0}/({1})", stopagge.PaxAdultos, stoppageLog.Ad);
                            // Children use the same pair format: 2 expected against a log of 2
                            // gives "2/(2)".
                            stopagge.NinosMostrar = String.Format("{0}/({1})", stopagge.PaxNinos, stoppageLog.Ni);
                            // Babies, in the same expected/(recorded) format.
                            stopagge.BebesMostrar = String.Format("{0}/({1})", stopagge.PaxBebes, stoppageLog.Bb);
                            // Beyond passengers, done stops also get pairs for bicycles, golf
                            // equipment, baby seats, wheelchairs, child seats and lifts, each from
                            // the matching log field.
                            stopagge.BicisMostrar =
                                String.Format("{0}/({1})", stopagge.Bicicletas, stoppageLog.Bici);
                            // Golf counter pair, taken from the log's Golf field.
                            stopagge.GolfMostrar = String.Format("{0}/({1})", stopagge.Golf, stoppageLog.Golf);
                            // Baby seat pair, taken from the log's SillaBebes field.
                            stopagge.SillitasMostrar =
                                String.Format("{0}/({1})", stopagge.SillaBebes, stoppageLog.SillaBebes);
                            // Wheelchair pair, taken from the log's SillaRuedas field.
                            stopagge.RuedasMostrar =
                                String.Format("{0}/({1})", stopagge.SillaRuedas, stoppageLog.SillaRuedas);
                            // Child seat pair, taken from the log's SillaNinos field.
                            stopagge.SillaNinoMostrar =
                                String.Format("{0}/({1})", stopagge.SillaNinos, stoppageLog.SillaNinos);
                            // Lift pair, taken from the log's Elevador field.
                            stopagge.ElevadorMostrar =
                                String.Format("{0}/({1})", stopagge.Elevador, stoppageLog.Elevador);
                        }
                    }
                    else
                    {
                        // One pending stop is enough to keep End hidden by the canFinish rule
                        // later in the method.
                        canFinish = false;
                        // Pending stops first show the bare expected count, with no slash. Only
                        // the three passenger strings are reset; the equipment strings keep
                        // whatever they held before.
                        stopagge.AdultosMostrar = String.Format("{0}", stopagge.PaxAdultos);
                        // Children as a bare expected count.
                        stopagge.NinosMostrar = String.Format("{0}", stopagge.PaxNinos);
                        // Babies as a bare expected count.
                        stopagge.BebesMostrar = String.Format("{0}", stopagge.PaxBebes);

                        // Only entrada services look for server records on pending stops. Other
                        // kinds keep the bare counts.
                        if (Service.DescServicio.ToLower().Contains("entrada"))
                        {
                            // Records are fetched by the stop's pickup point code and its header
                            // id, so stops sharing both values receive the same records.
                            List<RegistroDesglose> registroDesgloses =
                                await AppService.GetRegistrosByParada(stopagge.CodigoPuntoRecogida,
                                    stopagge.IdAlbaranCabecera);

                            // A null result keeps the bare counts. An empty list still switches to
                            // the pair format with zeros: 4 expected adults become "4/(0)".
                            if (registroDesgloses != null)
                            {
                                // Per-stop recorded sums. They start at zero for every pending
                                // stop and are not added to the service totals.
                                long logAd = 0;
                                long logNi = 0;
                                long logBb = 0;
                                // Each record adds its own counts. Two records with 2 and 1 adults
                                // against 4 expected adults give "4/(3)".
                                foreach (RegistroDesglose registroDesglose in registroDesgloses)
                                {
                                    logAd += registroDesglose.PaxAdultos;
                                    logNi += registroDesglose.PaxNinos;
                                    logBb += registroDesglose.PaxBebes;
                                }
                                // The same expected/(recorded) format as for done stops, but the
                                // recorded side comes from server records instead of the local
                                // log.
                                stopagge.AdultosMostrar = String.Format("{0}/({1})", stopagge.PaxAdultos, logAd);
                                stopagge.NinosMostrar = String.Format("{0}/({1})", stopagge.PaxNinos, logNi);
                                stopagge.BebesMostrar = String.Format("{0}/({1})", stopagge.PaxBebes, logBb);
                            }
                        }
                    }
                }

                // Recorded totals come from the service's breakdown lines. For each line, its
                // single record is fetched in turn, and lines without a record add nothing. A null
                // list from GetDesgloses would throw in the foreach and end in the catch.
                List<Desglose> desgloses = await AppService.GetDesgloses(Service.Id);
                foreach (Desglose desglose in desgloses)
                {
                    // One awaited server call per breakdown line, so the wait grows with the
                    // number of lines.
                    RegistroDesglose registroDesglose = await AppService.GetRegistroByDesglose(desglose.Id);
                    // Lines with no record add nothing, so a service with no records shows
                    // recorded totals of 0.
                    if (registroDesglose != null)
                    {
                        // For example, records with 3 and 2 adults give totalRealAd 5, shown as
                        // "/(5)" in the total line.
                        totalRealAd += registroDesglose.PaxAdultos;
                        totalRealNi += registroDesglose.PaxNinos;
                        totalRealBb += registroDesglose.PaxBebes;
                    }
                }


                // navTitle gets the same text in all three places it is set. Only the button
                // changes differ between started, not started and done.
                if (Service.IsServiceStarted)
                {
                    navTitle.Text = "Hoja de Ruta";
                    // A started service hides Start and shows End. The End value is overwritten a
                    // few steps later by the canFinish rule.
                    StartServiceButton.IsVisible = false;
                    EndServiceButton.IsVisible = true;
                }
                else
                {
                    // Not-started services keep whatever visibility the buttons already had. Only
                    // the title is set here.
                    navTitle.Text = "Hoja de Ruta";
                }

                // This check runs after the started one, so a service flagged both started and
                // done ends with all three action buttons hidden.
                if (Service.IsServiceDone)
                {
                    navTitle.Text = "Hoja de Ruta";
                    StartServiceButton.IsVisible = false;
                    EndServiceButton.IsVisible = false;
                    // The parking button is hidden for a done service, even after being shown in
                    // the entrada check above.
                    SetParkingButton.IsVisible = false;
                }

                // Position 1 of content holds the service card from an earlier appearance. It is
                // removed only when its exact type is Frame, so cards do not stack when the page
                // reappears. content must already have at least two children, or this index
                // throws.
                if (content.Children[1].GetType().Equals(typeof(Frame)))
                {
                    // Removing the card frees position 1 for the new card inserted further down.
                    content.Children.Remove(content.Children[1]);
                }
                
                //check online
                bool isOnline = await ConnectivityService.IsConnectionAvailableAsync();
                // The connection icon shows the result of a new check made at this point, not the
                // checks made near the start of the method.
                if (isOnline)
                {
                    // Online icon.
                    conexionIcon.Source = "connected.png";
                }
                else
                {
                    // Offline icon, shown whenever the check reports no connection.
                    conexionIcon.Source = "notConnected.png";
                }
                
                // End is shown only when every stop is done and the service is not. This overrides
                // the started branch, so a started service with a pending stop loses End. A
                // not-started service with every stop done gains End, unless later checks hide it.
                if (canFinish && !Service.IsServiceDone)
                {
                    // This can still be undone by the read-only, workday and previous-service
                    // checks that follow.
                    EndServiceButton.IsVisible = true;
                }
                else
                {
                    // Hidden when any stop is pending or the service is already done.
                    EndServiceButton.IsVisible = false;
                }

                // The left-edge colour strip encodes the service state with one fixed colour each.
                // Done is tested first, so a service flagged both done and started gets the done
                // colour.
                BoxView serviceColorBv;
                if (Service.IsServiceDone)
                {
                    // Eight-digit hex strings are read as alpha followed by RGB. The leading 50
                    // makes this strip partly transparent. All three strips are 15 by 15 units.
                    serviceColorBv = new BoxView{BackgroundColor = Color.FromHex("#50FF0000"), WidthRequest = 15, HeightRequest = 15};
                }
                else if (Service.IsServiceStarted)
                {
                    // Colour for a started but unfinished service. It is fully opaque because the
                    // six-digit form has no alpha part.
                    serviceColorBv = new BoxView{BackgroundColor = Color.FromHex("#9BCD9B"), WidthRequest = 15, HeightRequest = 15};
                }
                else
                {
                    // Colour for a service that is neither started nor done, using the same
                    // partial alpha as the done colour.
                    serviceColorBv = new BoxView{BackgroundColor = Color.FromHex("#50000000"), WidthRequest = 15, HeightRequest = 15};
                }

                // The header text is cut to at most eight characters, plus an ellipsis when the
                // description is longer.
                string textToShow = "";
                // Descriptions longer than eight characters are cut. "Entrada aeropuerto" becomes
                // "Entrada ...", because the first eight characters include the space.
                if (Service.DescServicio.Length > 8)
                {
                    textToShow = Service.DescServicio.Substring(0, 8) + "...";
                }
                else
                {
                    // Eight characters or fewer are kept whole. "Salida" has six characters and
                    // stays as it is.
                    textToShow = Service.DescServicio;
                }

                // The expander header is chosen by the shortened text, and its body is filled in
                // by the decision tree further down.
                Expander serviceExpander;
                // The highlight header applies only when the shortened text is exactly salida in
                // lowercase. "Salida hotel" becomes "Salida h..." and gets the gray header, even
                // though it later counts as a salida service for the body rows.
                if (textToShow.ToLower() == "salida")
                {
                    // The header row holds the shortened description in the highlight colour, a
                    // calendar icon, the display time HoraMostrar, and a down arrow. The two
                    // images use EndAndExpand, so the spare width goes to their side.
                    Expander header = new Expander
                    {
                        Margin = new Thickness(10, 0, 10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.White,
                        Header = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                new Label { Text = textToShow, FontSize = 30, VerticalOptions = LayoutOptions.End, TextColor = Color.FromHex("#FFD36D")},
                                new Image { Source = "calendar.png", HeightRequest = 20, HorizontalOptions = LayoutOptions.EndAndExpand },
                                new Label { Text = Service.HoraMostrar, FontSize = 20, VerticalOptions = LayoutOptions.Center, TextColor = Color.Gray },
                                new Image { HeightRequest = 20, Source = "arrow_down.png", HorizontalOptions = LayoutOptions.EndAndExpand }
                            }
                        }
                    };
                    // The chosen expander is kept in serviceExpander. Every branch below sets its
                    // Content, so it always ends up with a body.
                    serviceExpander = header;
                }
                else
                {
                    // The same header layout as the salida one, with the description drawn in gray
                    // instead of the highlight colour.
                    Expander header = new Expander
                    {
                        Margin = new Thickness(10, 0, 10, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.White,
                        Header = new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                new Label { Text = textToShow, FontSize = 30, VerticalOptions = LayoutOptions.End, TextColor = Color.Gray},
                                new Image { Source = "calendar.png", HeightRequest = 20, HorizontalOptions = LayoutOptions.EndAndExpand },
                                new Label { Text = Service.HoraMostrar, FontSize = 20, VerticalOptions = LayoutOptions.Center, TextColor = Color.Gray },
                                new Image { HeightRequest = 20, Source = "arrow_down.png", HorizontalOptions = LayoutOptions.EndAndExpand }
                            }
                        }
                    };
                    // The gray header is used for every service whose shortened text is not
                    // exactly salida.
                    serviceExpander = header;
                }

                // The card body comes from a decision tree. First comes the service kind (entrada,
                // then salida, then anything else). Then comes whether Observaciones and Vuelos
                // are non-empty. For salida and other kinds, the driver's OrigenComoDestino
                // setting chooses the destination text. Entrada cards never have a destination
                // row.
                if (Service.DescServicio.ToLower().Contains("entrada"))
                {
                    // In entrada cards, non-empty notes add a captioned notes block at the bottom.
                    // Null and empty strings both count as absent.
                    if (!string.IsNullOrEmpty(Service.Observaciones))
                    {
                        // Non-empty flights add a plane row between the vehicle row and the notes.
                        if (!string.IsNullOrEmpty(Service.Vuelos))
                        {
                            // Entrada with notes and flights gives rows for the pickup place, the
                            // vehicle and the flights, followed by the notes block.
                            serviceExpander.Content = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Children =
                                {
                                    new StackLayout
                                    {
                                        // This StackLayout keeps the default vertical orientation,
                                        // so its rows stack top to bottom in the order listed.
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                // Each info row is a horizontal pair: a 20-unit icon
                                                // and a text block. The icon is aligned to the top,
                                                // so it stays beside the first line when the text
                                                // wraps.
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image { Source = "location.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // The pickup place text is shown as it is. A null
                                                                // value gives an empty label next to the icon.
                                                                Text = Service.LugarPresentacion, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                        { Source = "bus.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start},
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Vehicle information under the bus icon, using the
                                                                // same size and colour as the other rows.
                                                                Text = Service.InfoVehiculo, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                MinimumHeightRequest=500,
                                                VerticalOptions = LayoutOptions.FillAndExpand,
                                                Children =
                                                {
                                                    new Image { Source = "avion.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                    new Label
                                                    {
                                                        Text = Service.Vuelos, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Vertical,MinimumHeightRequest=500,Margin = new Thickness(0,15,0,0),
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // The notes block has a 15-unit top margin and a
                                                        // bold caption, with the notes text under it in the
                                                        // usual row style.
                                                        Text = "Observaciones:", FontAttributes = FontAttributes.Bold,
                                                        TextColor = Color.Gray
                                                    },
                                                    new Label{
                                                        Text = Service.Observaciones, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            };
                        }
                        else
                        {
                            // Entrada with notes but no flights gives the same card as above
                            // without the plane row.
                            serviceExpander.Content = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Children =
                                {
                                    new StackLayout
                                    {
                                        // Rows stack vertically: location, vehicle, then the notes
                                        // block.
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                // Location row, built the same way as in the other
                                                // entrada cards.
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image { Source = "location.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Pickup place text, taken from the same property
                                                                // that every card uses.
                                                                Text = Service.LugarPresentacion, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                        { Source = "bus.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start},
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Vehicle text under the bus icon.
                                                                Text = Service.InfoVehiculo, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Vertical,MinimumHeightRequest=500,Margin = new Thickness(0,15,0,0),
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Captioned notes block, placed last in this card.
                                                        Text = "Observaciones:", FontAttributes = FontAttributes.Bold,
                                                        TextColor = Color.Gray
                                                    },
                                                    new Label{
                                                        Text = Service.Observaciones, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            };
                        }
                    }
                    else if (!string.IsNullOrEmpty(Service.Vuelos))
                    {
                        // Entrada with flights and no notes gives rows for location, vehicle and
                        // flights. Here the flight label is wrapped in its own expanding
                        // StackLayout instead of sitting directly in the row.
                        serviceExpander.Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Children =
                            {
                                new StackLayout
                                {
                                    // These three rows are the whole body. Without notes there is
                                    // no caption block.
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            // Location row.
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image { Source = "location.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Pickup place text, shown without a time.
                                                            Text = Service.LugarPresentacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                    { Source = "bus.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Vehicle text.
                                                            Text = Service.InfoVehiculo, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            VerticalOptions = LayoutOptions.FillAndExpand,
                                            Children =
                                            {
                                                new Image { Source = "avion.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // The flights text sits inside a StackLayout set to
                                                            // FillAndExpand, so that row takes any spare
                                                            // vertical space.
                                                            Text = Service.Vuelos, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        },
                                    }
                                }
                            }
                        };
                    }
                    else
                    {
                        // Entrada with neither notes nor flights gives only the location and
                        // vehicle rows. This is the smallest entrada card.
                        serviceExpander.Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Children =
                            {
                                new StackLayout
                                {
                                    // Two rows only, stacked vertically.
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            // Location row.
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image { Source = "location.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Pickup place text.
                                                            Text = Service.LugarPresentacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                    { Source = "bus.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Vehicle text, the last row of this card.
                                                            Text = Service.InfoVehiculo, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        },
                                    }
                                }
                            }
                        };
                    }
                }
                else if (Service.DescServicio.ToLower().Contains("salida"))
                {
                    // Salida services add a flag row for the destination between location and
                    // vehicle. With notes present, the tree splits further on flights and on the
                    // driver setting.
                    if (!string.IsNullOrEmpty(Service.Observaciones))
                    {
                        // Flights present in a salida card with notes adds the plane row above the
                        // notes.
                        if (!string.IsNullOrEmpty(Service.Vuelos))
                        {
                            // GetConductor is called anew in each branch. When OrigenComoDestino
                            // is on, the flag row shows DescOrigenDestino; otherwise it shows
                            // DescFinalizacion.
                            if (AppService.GetConductor().OrigenComoDestino)
                            {
                                // Salida with notes, flights and OrigenComoDestino on gives rows
                                // for location, DescOrigenDestino, vehicle and flights, followed
                                // by the notes block.
                                serviceExpander.Content = new StackLayout
                                {
                                    Orientation = StackOrientation.Vertical,
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            // Five children in this order: location, destination,
                                            // vehicle, flights, notes.
                                            Children =
                                            {
                                                new StackLayout
                                                {
                                                    // Location row, with the icon aligned to the top.
                                                    Orientation = StackOrientation.Horizontal,
                                                    Children =
                                                    {
                                                        new Image
                                                        {
                                                            // The location icon has a fixed height of 20 units,
                                                            // and its width follows the image.
                                                            Source = "location.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start
                                                        },
                                                        new StackLayout
                                                        {
                                                            Children =
                                                            {
                                                                new Label
                                                                {
                                                                    // Pickup place text.
                                                                    Text = Service.LugarPresentacion,
                                                                    FontSize = 15,
                                                                    VerticalOptions = LayoutOptions.Start,
                                                                    TextColor = Color.Gray
                                                                }
                                                            }
                                                        },
                                                    }
                                                },
                                                new StackLayout
                                                {
                                                    Orientation = StackOrientation.Horizontal,
                                                    Children =
                                                    {
                                                        new Image
                                                        {
                                                            // The flag icon marks the destination row, which
                                                            // only salida and other non-entrada cards have.
                                                            Source = "flag.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start
                                                        },
                                                        new StackLayout
                                                        {
                                                            Children =
                                                            {
                                                                new Label
                                                                {
                                                                    // With OrigenComoDestino on, the destination row
                                                                    // shows DescOrigenDestino.
                                                                    Text = Service.DescOrigenDestino,
                                                                    FontSize = 15,
                                                                    VerticalOptions = LayoutOptions.Start,
                                                                    TextColor = Color.Gray
                                                                }
                                                            }
                                                        },
                                                    }
                                                },
                                                new StackLayout
                                                {
                                                    Orientation = StackOrientation.Horizontal,
                                                    Children =
                                                    {
                                                        new Image
                                                        {
                                                            // Bus icon for the vehicle row.
                                                            Source = "bus.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start
                                                        },
                                                        new StackLayout
                                                        {
                                                            Children =
                                                            {
                                                                new Label
                                                                {
                                                                    // Vehicle text.
                                                                    Text = Service.InfoVehiculo,
                                                                    FontSize = 15,
                                                                    VerticalOptions = LayoutOptions.Start,
                                                                    TextColor = Color.Gray
                                                                }
                                                            }
                                                        }
                                                    }
                                                },
                                                new StackLayout
                                                {
                                                    Orientation = StackOrientation.Horizontal,
                                                    MinimumHeightRequest = 500,
                                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                                    Children =
                                                    {
                                                        new Image
                                                        {
                                                            // Plane icon. Its label sits directly in the row
                                                            // here, not in a nested StackLayout.
                                                            Source = "avion.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start
                                                        },
                                                        new Label
                                                        {
                                                            Text = Service.Vuelos,
                                                            FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start,
                                                            TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                                new StackLayout
                                                {
                                                    Orientation = StackOrientation.Vertical, MinimumHeightRequest = 500,
                                                    Margin = new Thickness(0, 15, 0, 0),
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Captioned notes block, placed last.
                                                            Text = "Observaciones:", FontAttributes = FontAttributes.Bold,
                                                            TextColor = Color.Gray
                                                        },
                                                        new Label
                                                        {
                                                            Text = Service.Observaciones, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                };
                            }
                            else
                            {
                                // Salida with notes and flights but OrigenComoDestino off gives
                                // the same card, except the flag row shows DescFinalizacion.
                                serviceExpander.Content = new StackLayout
                                {
                                    Orientation = StackOrientation.Vertical,
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            // Same five-row order as in the sibling card.
                                            Children =
                                            {
                                                new StackLayout
                                                {
                                                    // Location row.
                                                    Orientation = StackOrientation.Horizontal,
                                                    Children =
                                                    {
                                                        new Image
                                                        {
                                                            // Location icon, 20 units high.
                                                            Source = "location.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start
                                                        },
                                                        new StackLayout
                                                        {
                                                            Children =
                                                            {
                                                                new Label
                                                                {
                                                                    // Pickup place text.
                                                                    Text = Service.LugarPresentacion,
                                                                    FontSize = 15,
                                                                    VerticalOptions = LayoutOptions.Start,
                                                                    TextColor = Color.Gray
                                                                }
                                                            }
                                                        },
                                                    }
                                                },
                                                new StackLayout
                                                {
                                                    Orientation = StackOrientation.Horizontal,
                                                    Children =
                                                    {
                                                        new Image
                                                        {
                                                            // Flag icon for the destination row.
                                                            Source = "flag.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start
                                                        },
                                                        new StackLayout
                                                        {
                                                            Children =
                                                            {
                                                                new Label
                                                                {
                                                                    // DescFinalizacion replaces DescOrigenDestino here.
                                                                    // The rest of the card matches the sibling branch.
                                                                    Text = Service.DescFinalizacion,
                                                                    FontSize = 15,
                                                                    VerticalOptions = LayoutOptions.Start,
                                                                    TextColor = Color.Gray
                                                                }
                                                            }
                                                        },
                                                    }
                                                },
                                                new StackLayout
                                                {
                                                    Orientation = StackOrientation.Horizontal,
                                                    Children =
                                                    {
                                                        new Image
                                                        {
                                                            // Bus icon.
                                                            Source = "bus.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start
                                                        },
                                                        new StackLayout
                                                        {
                                                            Children =
                                                            {
                                                                new Label
                                                                {
                                                                    // Vehicle text.
                                                                    Text = Service.InfoVehiculo,
                                                                    FontSize = 15,
                                                                    VerticalOptions = LayoutOptions.Start,
                                                                    TextColor = Color.Gray
                                                                }
                                                            }
                                                        }
                                                    }
                                                },
                                                new StackLayout
                                                {
                                                    Orientation = StackOrientation.Horizontal,
                                                    MinimumHeightRequest = 500,
                                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                                    Children =
                                                    {
                                                        new Image
                                                        {
                                                            // Plane icon next to the flights text.
                                                            Source = "avion.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start
                                                        },
                                                        new Label
                                                        {
                                                            Text = Service.Vuelos,
                                                            FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start,
                                                            TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                                new StackLayout
                                                {
                                                    Orientation = StackOrientation.Vertical, MinimumHeightRequest = 500,
                                                    Margin = new Thickness(0, 15, 0, 0),
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Notes caption and text close this card.
                                                            Text = "Observaciones:", FontAttributes = FontAttributes.Bold,
                                                            TextColor = Color.Gray
                                                        },
                                                        new Label
                                                        {
                                                            Text = Service.Observaciones, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                };
                            }
                        }
                        else if (AppService.GetConductor().OrigenComoDestino) 
                        {
                            // Salida with notes, no flights and OrigenComoDestino on gives
                            // location, DescOrigenDestino, vehicle and notes, with no plane row.
                            serviceExpander.Content = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Children =
                                {
                                    new StackLayout
                                    {
                                        // Four children, stacked vertically.
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                // Location row.
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Location icon.
                                                        Source = "location.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Pickup place text.
                                                                Text = Service.LugarPresentacion, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Destination flag icon.
                                                        Source = "flag.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Destination text from DescOrigenDestino, because
                                                                // the driver setting is on.
                                                                Text = Service.DescOrigenDestino, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                        { Source = "bus.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start},
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Vehicle text.
                                                                Text = Service.InfoVehiculo, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Vertical,MinimumHeightRequest=500,Margin = new Thickness(0,15,0,0),
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Notes caption, followed by the notes text.
                                                        Text = "Observaciones:", FontAttributes = FontAttributes.Bold, TextColor = Color.Gray
                                                    },
                                                    new Label{
                                                        Text = Service.Observaciones, FontSize = 15, VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            };
                        }
                        else
                        {
                            // Salida with notes, no flights and OrigenComoDestino off: the same
                            // four rows, with DescFinalizacion as the destination.
                            serviceExpander.Content = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Children =
                                {
                                    new StackLayout
                                    {
                                        // Four children, stacked vertically.
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                // Location row.
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Location icon.
                                                        Source = "location.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Pickup place text.
                                                                Text = Service.LugarPresentacion, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Destination flag icon.
                                                        Source = "flag.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Destination text from DescFinalizacion, because
                                                                // the driver setting is off.
                                                                Text = Service.DescFinalizacion, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                        { Source = "bus.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start},
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Vehicle text.
                                                                Text = Service.InfoVehiculo, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Vertical,MinimumHeightRequest=500,Margin = new Thickness(0,15,0,0),
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Notes caption, followed by the notes text.
                                                        Text = "Observaciones:", FontAttributes = FontAttributes.Bold,
                                                        TextColor = Color.Gray
                                                    },
                                                    new Label{
                                                        Text = Service.Observaciones, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            };
                        }
                    }
                    else if (!string.IsNullOrEmpty(Service.Vuelos))
                    {
                        // Salida without notes but with flights: the driver setting again picks
                        // the destination text, and no notes block is added.
                        if (AppService.GetConductor().OrigenComoDestino)
                        {
                            // OrigenComoDestino on: location, DescOrigenDestino, vehicle and
                            // flights.
                            serviceExpander.Content = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Children =
                                {
                                    new StackLayout
                                    {
                                        // Four rows, with the expanding flights row last.
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                // Location row.
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Location icon.
                                                        Source = "location.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Pickup place text.
                                                                Text = Service.LugarPresentacion, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Destination flag icon.
                                                        Source = "flag.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Destination text from DescOrigenDestino.
                                                                Text = Service.DescOrigenDestino, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                        { Source = "bus.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start},
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Vehicle text.
                                                                Text = Service.InfoVehiculo, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,MinimumHeightRequest=500, VerticalOptions = LayoutOptions.FillAndExpand,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Plane icon. This row requests a minimum height of
                                                        // 500 and fills any spare vertical space.
                                                        Source = "avion.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new Label
                                                    {
                                                        Text = Service.Vuelos, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            };
                        }
                        else
                        {
                            // OrigenComoDestino off: the same four rows, with DescFinalizacion as
                            // the destination.
                            serviceExpander.Content = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Children =
                                {
                                    new StackLayout
                                    {
                                        // Four rows, with the flights row last.
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                // Location row.
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Location icon.
                                                        Source = "location.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Pickup place text.
                                                                Text = Service.LugarPresentacion, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Destination flag icon.
                                                        Source = "flag.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Destination text from DescFinalizacion.
                                                                Text = Service.DescFinalizacion, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                        { Source = "bus.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start},
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Vehicle text.
                                                                Text = Service.InfoVehiculo, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,MinimumHeightRequest=500, VerticalOptions = LayoutOptions.FillAndExpand,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Plane icon, next to the flights text.
                                                        Source = "avion.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new Label
                                                    {
                                                        Text = Service.Vuelos, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            };
                        }
                    }
                    else if (AppService.GetConductor().OrigenComoDestino) 
                    {
                        // Salida with neither notes nor flights and OrigenComoDestino on gives
                        // three rows: location, DescOrigenDestino and vehicle.
                        serviceExpander.Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Children =
                            {
                                new StackLayout
                                {
                                    // Three rows, stacked vertically.
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            // Location row.
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Location icon.
                                                    Source = "location.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Pickup place text.
                                                            Text = Service.LugarPresentacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Destination flag icon.
                                                    Source = "flag.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Destination text from DescOrigenDestino.
                                                            Text = Service.DescOrigenDestino, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                    { Source = "bus.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Vehicle text, the last row.
                                                            Text = Service.InfoVehiculo, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        },
                                    }
                                }
                            }
                        };
                    }
                    else
                    {
                        // Salida with neither notes nor flights and OrigenComoDestino off gives
                        // three rows, with DescFinalizacion as the destination.
                        serviceExpander.Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Children =
                            {
                                new StackLayout
                                {
                                    // Three rows, stacked vertically.
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            // Location row.
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Location icon.
                                                    Source = "location.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Pickup place text.
                                                            Text = Service.LugarPresentacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Destination flag icon.
                                                    Source = "flag.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Destination text from DescFinalizacion.
                                                            Text = Service.DescFinalizacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                    { Source = "bus.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Vehicle text, the last row.
                                                            Text = Service.InfoVehiculo, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        },
                                    }
                                }
                            }
                        };
                    }
                }
                else if (!string.IsNullOrEmpty(Service.Observaciones))
                {
                    // Any kind other than entrada or salida with notes is handled here. Only the
                    // card with both notes and flights appends times to the location and
                    // destination texts.
                    if (!string.IsNullOrEmpty(Service.Vuelos))
                    {
                        // With flights as well, the driver setting picks the destination text and
                        // also the way the start time is formatted.
                        if (AppService.GetConductor().OrigenComoDestino)
                        {
                            // OrigenComoDestino on: location with start time, DescOrigenDestino
                            // with end time, vehicle, flights and notes.
                            serviceExpander.Content = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Children =
                                {
                                    new StackLayout
                                    {
                                        // Five children: location, destination, vehicle, flights,
                                        // notes.
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                // Location row.
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Location icon.
                                                        Source = "location.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // HoraInicio is formatted with ToShortTimeString,
                                                                // which follows the current culture, so 14:05 may
                                                                // appear as 14:05 or as 2:05 PM. A space separates
                                                                // it from the pickup place.
                                                                Text = Service.LugarPresentacion +" "+Service.HoraInicio.ToShortTimeString(), FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Destination flag icon.
                                                        Source = "flag.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // HoraFin is appended after a space in its default
                                                                // string form, with no explicit format.
                                                                Text = Service.DescOrigenDestino +" "+Service.HoraFin, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                        { Source = "bus.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start},
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Vehicle text.
                                                                Text = Service.InfoVehiculo, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,MinimumHeightRequest=500, VerticalOptions = LayoutOptions.FillAndExpand,
                                                Children =
                                                {
                                                    new Image { Source = "avion.png", HeightRequest = 20, VerticalOptions = LayoutOptions.Start},
                                                    new Label
                                                    {
                                                        Text = Service.Vuelos, FontSize = 15, VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Vertical,MinimumHeightRequest=500,Margin = new Thickness(0,15,0,0),
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Notes caption and text close the card.
                                                        Text = "Observaciones:", FontAttributes = FontAttributes.Bold,
                                                        TextColor = Color.Gray
                                                    },
                                                    new Label{
                                                        Text = Service.Observaciones, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            };
                        }
                        else
                        {
                            // OrigenComoDestino off: the same five rows, with DescFinalizacion as
                            // the destination and a fixed time format.
                            serviceExpander.Content = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                Children =
                                {
                                    new StackLayout
                                    {
                                        // Five children, in the same order as in the sibling card.
                                        Children =
                                        {
                                            new StackLayout
                                            {
                                                // Location row.
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Location icon.
                                                        Source = "location.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // The start time uses the fixed 24-hour HH:mm
                                                                // pattern, so 14:05 always reads 14:05. The sibling
                                                                // card uses the culture-dependent ToShortTimeString
                                                                // instead.
                                                                Text = Service.LugarPresentacion +" "+Service.HoraInicio.ToString("HH:mm"), FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Destination flag icon.
                                                        Source = "flag.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // DescFinalizacion, followed by a space and HoraFin
                                                                // in its default string form.
                                                                Text = Service.DescFinalizacion +" "+Service.HoraFin, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    },
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children =
                                                {
                                                    new Image
                                                        { Source = "bus.png", HeightRequest = 20,
                                                            VerticalOptions = LayoutOptions.Start},
                                                    new StackLayout
                                                    {
                                                        Children =
                                                        {
                                                            new Label
                                                            {
                                                                // Vehicle text.
                                                                Text = Service.InfoVehiculo, FontSize = 15,
                                                                VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                            }
                                                        }
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,MinimumHeightRequest=500, VerticalOptions = LayoutOptions.FillAndExpand,
                                                Children =
                                                {
                                                    new Image
                                                    {
                                                        // Plane icon, next to the flights text.
                                                        Source = "avion.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start
                                                    },
                                                    new Label
                                                    {
                                                        Text = Service.Vuelos, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            },
                                            new StackLayout
                                            {
                                                Orientation = StackOrientation.Vertical,MinimumHeightRequest=500,Margin = new Thickness(0,15,0,0),
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Notes caption, followed by the notes text.
                                                        Text = "Observaciones:", FontAttributes = FontAttributes.Bold,
                                                        TextColor = Color.Gray
                                                    },
                                                    new Label{
                                                        Text = Service.Observaciones, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            };
                        }
                    }
                    else if (AppService.GetConductor().OrigenComoDestino)
                    {
                        // Other kind with notes, no flights and OrigenComoDestino on: location,
                        // DescOrigenDestino, vehicle and notes, with no times appended.
                        serviceExpander.Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Children =
                            {
                                new StackLayout
                                {
                                    // Four children, stacked vertically.
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            // Location row.
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Location icon.
                                                    Source = "location.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Pickup place text, without a time, unlike the card
                                                            // with flights.
                                                            Text = Service.LugarPresentacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Destination flag icon.
                                                    Source = "flag.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Destination text from DescOrigenDestino, without
                                                            // an end time.
                                                            Text = Service.DescOrigenDestino, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                    { Source = "bus.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Vehicle text.
                                                            Text = Service.InfoVehiculo, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Vertical,MinimumHeightRequest=500,Margin = new Thickness(0,15,0,0),
                                            Children =
                                            {
                                                new Label
                                                {
                                                    // Notes caption, followed by the notes text.
                                                    Text = "Observaciones:", FontAttributes = FontAttributes.Bold,
                                                    TextColor = Color.Gray
                                                },
                                                new Label{
                                                    Text = Service.Observaciones, FontSize = 15,
                                                    VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        };
                    }
                    else
                    {
                        // Other kind with notes, no flights and OrigenComoDestino off: the same
                        // four rows, with DescFinalizacion as the destination.
                        serviceExpander.Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Children =
                            {
                                new StackLayout
                                {
                                    // Four children, stacked vertically.
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            // Location row.
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Location icon.
                                                    Source = "location.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Pickup place text.
                                                            Text = Service.LugarPresentacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Destination flag icon.
                                                    Source = "flag.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Destination text from DescFinalizacion.
                                                            Text = Service.DescFinalizacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                    { Source = "bus.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Vehicle text.
                                                            Text = Service.InfoVehiculo, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Vertical,MinimumHeightRequest=500,Margin = new Thickness(0,15,0,0),
                                            Children =
                                            {
                                                new Label
                                                {
                                                    // Notes caption, followed by the notes text.
                                                    Text = "Observaciones:", FontAttributes = FontAttributes.Bold,
                                                    TextColor = Color.Gray
                                                },
                                                new Label{
                                                    Text = Service.Observaciones, FontSize = 15,
                                                    VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        };
                    }
                }
                else if (!string.IsNullOrEmpty(Service.Vuelos))
                {
                    // Other kind with flights and no notes: the driver setting picks the
                    // destination text, and no times are appended.
                    if (AppService.GetConductor().OrigenComoDestino)
                    {
                        // OrigenComoDestino on: location, DescOrigenDestino, vehicle and flights.
                        serviceExpander.Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Children =
                            {
                                new StackLayout
                                {
                                    // Four rows, with the expanding flights row last.
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            // Location row.
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Location icon.
                                                    Source = "location.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Pickup place text.
                                                            Text = Service.LugarPresentacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Destination flag icon.
                                                    Source = "flag.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Destination text from DescOrigenDestino.
                                                            Text = Service.DescOrigenDestino, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                    { Source = "bus.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Vehicle text.
                                                            Text = Service.InfoVehiculo, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,MinimumHeightRequest=500, VerticalOptions = LayoutOptions.FillAndExpand,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Plane icon. Its row requests a minimum height of
                                                    // 500 and expands to fill spare space.
                                                    Source = "avion.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new Label
                                                {
                                                    Text = Service.Vuelos, FontSize = 15,
                                                    VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        };
                    }
                    else
                    {
                        // OrigenComoDestino off: the same four rows, with DescFinalizacion as the
                        // destination.
                        serviceExpander.Content = new StackLayout
                        {
                            Orientation = StackOrientation.Vertical,
                            Children =
                            {
                                new StackLayout
                                {
                                    // Four rows, with the flights row last.
                                    Children =
                                    {
                                        new StackLayout
                                        {
                                            // Location row.
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Location icon.
                                                    Source = "location.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Pickup place text.
                                                            Text = Service.LugarPresentacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Destination flag icon.
                                                    Source = "flag.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Destination text from DescFinalizacion.
                                                            Text = Service.DescFinalizacion, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                },
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Children =
                                            {
                                                new Image
                                                    { Source = "bus.png", HeightRequest = 20,
                                                        VerticalOptions = LayoutOptions.Start},
                                                new StackLayout
                                                {
                                                    Children =
                                                    {
                                                        new Label
                                                        {
                                                            // Vehicle text.
                                                            Text = Service.InfoVehiculo, FontSize = 15,
                                                            VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                        }
                                                    }
                                                }
                                            }
                                        },
                                        new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,MinimumHeightRequest=500, VerticalOptions = LayoutOptions.FillAndExpand,
                                            Children =
                                            {
                                                new Image
                                                {
                                                    // Plane icon, next to the flights text.
                                                    Source = "avion.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start
                                                },
                                                new Label
                                                {
                                                    Text = Service.Vuelos, FontSize = 15,
                                                    VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        };

                    }
                }
                else if (AppService.GetConductor().OrigenComoDestino)
                {
                    // Other kind with neither notes nor flights and OrigenComoDestino on:
                    // location, DescOrigenDestino and vehicle.
                    serviceExpander.Content = new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        Children =
                        {
                            new StackLayout
                            {
                                // Three rows, stacked vertically.
                                Children =
                                {
                                    new StackLayout
                                    {
                                        // Location row.
                                        Orientation = StackOrientation.Horizontal,
                                        Children =
                                        {
                                            new Image
                                            {
                                                // Location icon.
                                                Source = "location.png", HeightRequest = 20,
                                                VerticalOptions = LayoutOptions.Start
                                            },
                                            new StackLayout
                                            {
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Pickup place text.
                                                        Text = Service.LugarPresentacion, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            },
                                        }
                                    },
                                    new StackLayout
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        Children =
                                        {
                                            new Image
                                            {
                                                // Destination flag icon.
                                                Source = "flag.png", HeightRequest = 20,
                                                VerticalOptions = LayoutOptions.Start
                                            },
                                            new StackLayout
                                            {
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Destination text from DescOrigenDestino.
                                                        Text = Service.DescOrigenDestino, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            },
                                        }
                                    },
                                    new StackLayout
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        Children =
                                        {
                                            new Image
                                                { Source = "bus.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start},
                                            new StackLayout
                                            {
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Vehicle text, the last row.
                                                        Text = Service.InfoVehiculo, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            }
                                        }
                                    },
                                }
                            }
                        }
                    };
                }
                else
                {
                    // Final fallback for a service that is neither entrada nor salida, with no
                    // notes, no flights and OrigenComoDestino off: location, DescFinalizacion and
                    // vehicle.
                    serviceExpander.Content = new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        Children =
                        {
                            new StackLayout
                            {
                                // Three rows, stacked vertically.
                                Children =
                                {
                                    new StackLayout
                                    {
                                        // Location row.
                                        Orientation = StackOrientation.Horizontal,
                                        Children =
                                        {
                                            new Image
                                            {
                                                // Location icon.
                                                Source = "location.png", HeightRequest = 20,
                                                VerticalOptions = LayoutOptions.Start
                                            },
                                            new StackLayout
                                            {
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Pickup place text.
                                                        Text = Service.LugarPresentacion, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            },
                                        }
                                    },
                                    new StackLayout
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        Children =
                                        {
                                            new Image
                                            {
                                                // Destination flag icon.
                                                Source = "flag.png", HeightRequest = 20,
                                                VerticalOptions = LayoutOptions.Start
                                            },
                                            new StackLayout
                                            {
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Destination text from DescFinalizacion.
                                                        Text = Service.DescFinalizacion, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            },
                                        }
                                    },
                                    new StackLayout
                                    {
                                        Orientation = StackOrientation.Horizontal,
                                        Children =
                                        {
                                            new Image
                                                { Source = "bus.png", HeightRequest = 20,
                                                    VerticalOptions = LayoutOptions.Start},
                                            new StackLayout
                                            {
                                                Children =
                                                {
                                                    new Label
                                                    {
                                                        // Vehicle text, the last row of the fallback card.
                                                        Text = Service.InfoVehiculo, FontSize = 15,
                                                        VerticalOptions = LayoutOptions.Start, TextColor = Color.Gray
                                                    }
                                                }
                                            }
                                        }
                                    },
                                }
                            }
                        }
                    };
                }

                // The card is a white Frame with a 10-unit top margin, no padding and a minimum
                // height request of 2000. Inside it, a horizontal row puts the colour strip beside
                // a filling StackLayout that holds the expander.
                Frame serviceFrame = new Frame
                {
                    Margin = new Thickness(0,10,0,0),
                    Padding = 0,
                    BackgroundColor = Color.White,
                    MinimumHeightRequest = 2000,
                    Content = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = Color.White,
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            serviceColorBv,
                            new StackLayout{
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Children = { serviceExpander }}
                        }
                    }
                };
                
                // Services whose IdEmpresa is 62 get the card already expanded. All other services
                // start with it collapsed.
                if (Service.IdEmpresa == 62)
                {
                    serviceExpander.IsExpanded = true;
                }

                // The card goes into position 1, the slot cleared earlier, so it always sits
                // directly after content's first child.
                content.Children.Insert(1, serviceFrame);

                // esIncompatible becomes true only when CurrentWorkDay equals 3. A value of -1, or
                // any other value, leaves it false.
                bool esIncompatible = false;
                if (AppService.CurrentWorkDay != -1)
                {
                    esIncompatible = AppService.CurrentWorkDay == 3 ? true : false;
                }
                
                // Read-only mode or that workday value hides Start and End, overriding the
                // canFinish result. The parking button is left unchanged here.
                if (AppService.READ_ONLY|| esIncompatible)
                {
                    StartServiceButton.IsVisible = false;
                    EndServiceButton.IsVisible = false;
                }

                // ItemsSource is cleared before the list is assigned again. Without that, setting
                // the same list instance would not count as a change to the bound property.
                stoppagesListView.ItemsSource = null;
                stoppagesListView.ItemsSource = serviceDetailViewModel.Stopagges;
                // Each figure in the total line is expected/(recorded). For example, stops with 6
                // and 4 adults and records adding up to 9 adults give "Total AD: 10/(9)". Expected
                // figures come from the stops, recorded ones from the breakdown records.
                total.Text = $"Total AD: {totalAd}/({totalRealAd}) NI: {totalNi}/({totalRealNi}) Bb: {totalBb}/({totalRealBb})";

                // GetNextStoppage picks the next stop, which is kept in the nextStopagge field for
                // the scroll below.
                nextStopagge = GetNextStoppage();

                // The stop's row handle in the DevExpress list view is stored in stopaggeHandle.
                stopaggeHandle = stoppagesListView.FindItemHandle(nextStopagge);

                // Scrolling happens only for a handle above zero. Otherwise the popup is closed at
                // once, with no scroll.
                if(stopaggeHandle>0)
                    Device.BeginInvokeOnMainThread(()=>
                    { 
                        // On the main thread, the list scrolls to the index given by
                        // ItemTemplate.Values.Count, then to the top, then to that index again,
                        // and finally to the next stop's handle. The popup closes only after all
                        // four scroll calls.
                        stoppagesListView.ScrollTo(stoppagesListView.ItemTemplate.Values.Count);
                        stoppagesListView.ScrollTo(0);
                        stoppagesListView.ScrollTo(stoppagesListView.ItemTemplate.Values.Count);
                        stoppagesListView.ScrollTo(stopaggeHandle);
                        // Closes the popup once the scroll calls have been made. The finally block
                        // calls CloseThis on the same object again.
                        loading.CloseThis();
                    });
                else loading.CloseThis();

                // All services are fetched in order to find the one just before this service in
                // the returned list.
                List<Service> services = await AppService.GetAllServices();

                // This service is matched by the Id of the view model's service. If none matches,
                // currentService is null.
                Service currentService = services.FirstOrDefault(service => service.Id == serviceDetailViewModel.Service.Id);
                // IndexOf returns -1 when no service matched, and serviceToCheckPosition then
                // stays 0.
                int servicePosition = services.IndexOf(currentService);
                // Defaults to the first service, which is the one checked when this service is
                // first in the list or was not found.
                int serviceToCheckPosition = 0;

                // The parking place for this service's Parte is loaded into the plazaParking
                // field.
                plazaParking = await AppService.GetPlazaParking(Service.Parte);

                // Position 3 checks the service at position 2. Position 0 keeps 0 and would check
                // itself, but the servicePosition != 0 test below excludes that case.
                if (servicePosition > 0)
                {
                    serviceToCheckPosition = servicePosition - 1;
                }

                // Polls the Count of the same list object every 100 ms until it has at least one
                // item, before indexing into it.
                while (services.Count == 0)
                {
                    await Task.Delay(100);
                }

                // The service just before this one, or the first service in the list when this one
                // is first or missing.
                Service previousService = services[serviceToCheckPosition];
                // Asks whether the current driver's workday has started, by the driver's
                // IDconductor.
                bool jornadaStart = await AppService.isWorkDayStarted(
                    AppService.GetConductor().IDconductor);
                // Without a started workday, all three action buttons are hidden, whatever the
                // earlier steps decided.
                if (!jornadaStart)
                {
                    StartServiceButton.IsVisible = false;
                    EndServiceButton.IsVisible = false;
                    SetParkingButton.IsVisible = false;
                }

                // When the workday configuration's restriccion_servicios flag is set, this service
                // cannot be started, ended or given a parking place until the previous service is
                // done. When IndexOf gave -1, the test is skipped.
                if (!previousService.IsServiceDone && servicePosition > 0 &&
                    AppService.jornadaInicioConf.restriccion_servicios)
                {
                    StartServiceButton.IsVisible = false;
                    EndServiceButton.IsVisible = false;
                    SetParkingButton.IsVisible = false;
                }

                // The dismissal check, like the timer, applies only to a started, unfinished
                // service, and only while online.
                if (!Service.IsServiceDone && Service.IsServiceStarted)
                {
                    if (await ConnectivityService.IsConnectionAvailableAsync())
                    {
                        // It also runs only when AppService.DATOS_DE equals 1. Any other value
                        // skips the server call.
                        if (AppService.DATOS_DE == 1)
                        {
                            // The server is asked whether this service has been marked despedido.
                            bool despedido = await AppService.IsDespedido(Service.Id);
                            if (despedido)
                            {
                                // A true answer shows the Despedir element, vibrates for 200 ms
                                // and plays a sound. A false answer changes nothing, so an element
                                // shown on an earlier visit stays as it was.
                                Despedir.IsVisible = true;

                                // A single 200 ms vibration through Xamarin.Essentials.
                                Vibration.Vibrate(200);

                                // The sound is an embedded resource in the App assembly, found by
                                // its manifest name. GetManifestResourceStream returns null when
                                // no resource has that name.
                                var asm = typeof(App).GetTypeInfo().Assembly;
                                Stream audioStream = asm.GetManifestResourceStream("XamarinApp.Sonido.gta_tone.mp3");
                                // The plugin's shared player instance loads the stream and plays
                                // it.
                                ISimpleAudioPlayer player = Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.Current;
                                player.Load(audioStream);
                                player.Play();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in the steps above is reported with the service's Parte in the title
                // and the full exception text. The page keeps whatever state it had reached.
                AppService.EnviarError($"Error al abrir el servicio {Service.Parte}", $"Exception:{e}");
            }finally
            {
                // Runs on success and on failure. cargando is cleared and the popup closed, which
                // covers exceptions thrown before the scroll callback had a chance to close it.
                cargando = false;
                loading.CloseThis();
            }
        }
    }
}
