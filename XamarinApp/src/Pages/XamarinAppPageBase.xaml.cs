/*
 * Provides a shared page shell that derived pages fill in. Because of
 * ContentProperty("PageContent"), content a subclass declares in XAML goes into the padded inner
 * stack, while AdsManager places a banner above it in the outer stack. The constructor hides the
 * navigation bar, reserves status bar space on iOS, and subscribes to an "AppUpgraded" message
 * that removes the banner. A Back press is intercepted and turned into an exit confirmation.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using XamarinApp.Managers;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ContentProperty("PageContent")]
    public partial class XamarinAppPageBase : ContentPage
    {
        public XamarinAppPageBase()
        {
            InitializeComponent();

            // Hide the entire NavigationBar
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            // Fix or Ignore iOS Notch/Status Bar (For Landscape Mode only)
            if (Device.RuntimePlatform == Device.iOS)
            {
                // iOS versions before 11 get a fixed 20-point top inset on the whole page, for
                // example 10.3 gives Padding (0,20,0,0); 11 and later rely on the safe area
                // instead.
                if (DeviceInfo.Version.Major < 11)
                {
                    Padding = new Thickness(0, 20, 0, 0);
                }
                else
                {
                    On<iOS>().SetUseSafeArea(true);
                }
            }

            // Init MessagingManager
            MessagingManager.Subscribe(this, "AppUpgraded", (sender, args) =>
            {
                // The handler removes its own subscription before it updates the UI, so it is not
                // left registered for this page once it has run.
                MessagingManager.Unsubscribe(this, "AppUpgraded", args);
                UpdateAppUpgradedUI();
            });
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Derived pages that override this need to call base, or the banner stays on the page
        /// after an upgrade.
        /// </summary>
        protected virtual void UpdateAppUpgradedUI()
        {
            AdsManager.HideBannerAd(this);
        }

        public Grid PageGridLayout
        {
            get { return this.pageGridLayout; }
        }

        public Image PageBackground
        {
            get { return this.pageBackground; }
        }

        public StackLayout PageStackLayout
        {
            get { return this.pageStackLayout; }
        }

        public StackLayout PageContentLayout
        {
            get { return this.pageContent; }
        }

        /// <summary>
        /// Returns the live Children list of the inner stack, so adding to it adds views to the
        /// page layout below any banner slot.
        /// </summary>
        public System.Collections.Generic.IList<View> PageContent
        {
            get { return this.pageContent.Children; }
        }

        /// <summary>
        /// The override has to return a bool at once, so the async dialog is queued on the main
        /// thread rather than awaited, and true is returned before the user answers; the app exits
        /// only after a "Yes".
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Do not await call here!!!
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Exit prompt
                if (await PopupManager.ShowDialog("Exit Confirmation", "Do you really want to exit?", "Yes", "No"))
                {
                    DependencyService.Get<IAppUtilities>().ExitApp();
                }
            });

            // Disable default back button behavior
            return true;
        }
    }
}
