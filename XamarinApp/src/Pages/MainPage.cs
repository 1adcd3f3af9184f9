/*
 * Sets up the home page: after the XAML controls are built, it listens for a "View_Reset" message
 * that scrolls back to the top, hides the remove-ads image for premium or upgraded apps, and shows
 * a banner ad when ads are enabled. Each time the page appears it may ask for GDPR consent before
 * requesting a store rating.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using XamarinApp.Managers;

namespace XamarinApp.Pages
{
    [DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : XamarinAppPageBase
    {
        #region Constructors

        public MainPage()
        {
            // This must run first, since it creates mainScrollView and removeAdsIcon, which the
            // next lines use.
            InitializeComponent();

            MessagingManager.Subscribe(this, "View_Reset", args => mainScrollView.ScrollToAsync(0, 0, true));

            if (SettingsManager.PremiumApp || SettingsManager.AppUpgraded)
            {
                if (removeAdsIcon != null)
                {
                    removeAdsIcon.IsEnabled = false;
                    removeAdsIcon.IsVisible = false;
                }
            }

            if (SettingsManager.AdsEnabled)
                AdsManager.ShowBannerAd(this);
        }

        #endregion

        #region Protected Methods

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Consent is asked only on the first counted start, only while ads are on and no
            // consent is stored.
            if (SettingsManager.AdsEnabled && !SettingsManager.AdsConsentProvided && SettingsManager.AppStartCounter == 1)
                await AdsManager.ShowConsentForGDPR();

            AppRatingManager.RequestRating(3);

            return;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Hides the remove-ads image the same way the constructor does for premium or upgraded
        /// apps.
        /// </summary>
        protected override void UpdateAppUpgradedUI()
        {
            base.UpdateAppUpgradedUI();

            if (removeAdsIcon != null)
            {
                removeAdsIcon.IsEnabled = false;
                removeAdsIcon.IsVisible = false;
            }
        }

        #endregion

        #region Eventos

        void MenuIconTapped(object sender, EventArgs e)
        {
            NavigationManager.ShowHideMasterPage();
        }

        void RemoveAdsIconTapped(object sender, EventArgs e)
        {
            InAppBillingManager.Purchase(AppConstants.InAppPurchaseId_UpgradeApp);
        }

        #endregion
    }
}
