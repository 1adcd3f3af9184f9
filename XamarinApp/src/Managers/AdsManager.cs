/*
 * Static ad helper shared by every page. It picks ad IDs by network, by platform and, for test
 * devices, by phone or tablet. It keeps at most one banner reference in the static AdBanner, which
 * ShowBannerAd fills and HideBannerAd clears. It forwards interstitial and rewarded calls to
 * platform services resolved through DependencyService. It also asks for and records
 * ad-personalisation consent. Init hooks connectivity changes so that, when Internet access
 * returns, the banner on the current page is rebuilt and the AdMob interstitial is reloaded.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using XamarinApp.Platform;
using XamarinApp.Controls.Ads;
using XamarinApp.Pages;

namespace XamarinApp.Managers
{
    /// <summary>
    /// AdBanner holds one banner for the whole app, not one per page, so HideBannerAd must be given
    /// the page that actually holds it, or the view is removed from a layout it is not in.
    /// </summary>
    public class AdsManager
    {
        // AdBanner
        public static AdBannerViewBase AdBanner;

        // TEST DEVICE IDs

        private const string TEST_DEVICE_ID_ANDROID_PHONE = "YOUR_TEST_DEVICE_ID_ANDROID_PHONE";
        /// <summary>
        /// GetTestDeviceId chooses among these four values.
        /// </summary>
        private const string TEST_DEVICE_ID_ANDROID_TABLET = "YOUR_TEST_DEVICE_ID_ANDROID_TABLET";
        private const string TEST_DEVICE_ID_IOS_IPHONE = "YOUR_TEST_DEVICE_ID_IOS_IPHONE";
        private const string TEST_DEVICE_ID_IOS_IPAD = "";


        // GOOGLE ADMOB

        // AdMob Publisher ID
        private const string ADMOB_PUBLISHER_ID = "YOUR_ADMOB_PUBLISHER_ID";

        // AdMob App IDs
        private const string ADMOB_APP_ID_ANDROID = "YOUR_ADMOB_APP_ID_ANDROID";
        private const string ADMOB_APP_ID_IOS = "YOUR_ADMOB_APP_ID_IOS";

        // AdMob Banner Ad Unit IDs
        private const string ADMOB_BANNER_ADUNIT_ID_ANDROID = "YOUR_ADMOB_BANNER_ADUNIT_ID_ANDROID";
        private const string ADMOB_BANNER_ADUNIT_ID_IOS = "YOUR_ADMOB_BANNER_ADUNIT_ID_IOS";

        // AdMob Interstitial Ad Unit IDs
        private const string ADMOB_INTERSTITIAL_ADUNIT_ID_ANDROID = "YOUR_ADMOB_INTERSTITIAL_ADUNIT_ID_ANDROID";
        private const string ADMOB_INTERSTITIAL_ADUNIT_ID_IOS = "YOUR_ADMOB_INTERSTITIAL_ADUNIT_ID_IOS";

        // AdMob Rewarded Ad Unit IDs
        private const string ADMOB_REWARDED_ADUNIT_ID_ANDROID = "";
        private const string ADMOB_REWARDED_ADUNIT_ID_IOS = "";


        // UNITY ADS

        // UnityAds App IDs
        private const string UNITYADS_APP_ID_ANDROID = "";
        private const string UNITYADS_APP_ID_IOS = "";

        // UnityAds Banner Ad Unit IDs
        private const string UNITYADS_BANNER_ADUNIT_ID_ANDROID = "banner";
        private const string UNITYADS_BANNER_ADUNIT_ID_IOS = "banner";

        // UnityAds Interstitial Ad Unit IDs
        private const string UNITYADS_INTERSTITIAL_ADUNIT_ID_ANDROID = "interstitial_video";
        private const string UNITYADS_INTERSTITIAL_ADUNIT_ID_IOS = "interstitial_video";

        // UnityAds Rewarded Ad Unit IDs
        private const string UNITYADS_REWARDED_ADUNIT_ID_ANDROID = "";
        private const string UNITYADS_REWARDED_ADUNIT_ID_IOS = "";


        // FACEBOOK AUDIENCE NETWORK

        // Facebook Banner Ad Placement IDs
        private const string FACEBOOK_BANNER_ADUNIT_ID_ANDROID = "";
        private const string FACEBOOK_BANNER_ADUNIT_ID_IOS = "";

        // Facebook Interstitial Ad Placement Ids
        private const string FACEBOOK_INTERSTITIAL_ADUNIT_ID_ANDROID = "";
        private const string FACEBOOK_INTERSTITIAL_ADUNIT_ID_IOS = "";

        // Facebook Rewarded Ad Placement Ids
        private const string FACEBOOK_REWARDED_ADUNIT_ID_ANDROID = "";
        private const string FACEBOOK_REWARDED_ADUNIT_ID_IOS = "";


        #region Init

        /// <summary>
        /// Each call adds one more handler to the static ConnectivityChanged event, so calling Init
        /// twice would make every network change rebuild the banner twice.
        /// </summary>
        public static void Init()
        {
            Connectivity.ConnectivityChanged += (sender, e) =>
            {
                // Do we have an Internet connection and are Ads enabled?
                if (e.NetworkAccess == NetworkAccess.Internet && SettingsManager.AdsEnabled)
                {
                    // Try to reload current Banner
                    if (AdBanner != null)
                    {
                        // Hiding before showing takes the old banner out of the layout and doubles
                        // the top padding back before ShowBannerAd halves it again, so the padding
                        // ends where it was; for example, 10 goes to 20 and back to 10.
                        HideBannerAd(NavigationManager.CurrentPage);
                    }
                    ShowBannerAd(NavigationManager.CurrentPage);

                    // Try to reload Interstitial
                    ReloadInterstitial(AdNetwork.AdMob);
                }
            };
        }

        #endregion
        
        
        #region Device Id

        /// <summary>
        /// The tablet check comes first, then the platform; any platform that is not Android gets
        /// the iOS value. For example, an Android tablet returns the Android tablet ID and a
        /// non-tablet iPhone returns the iPhone ID.
        /// </summary>
        public static string GetTestDeviceId()
        {
            if (SettingsManager.DeviceIsTablet)
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return TEST_DEVICE_ID_ANDROID_TABLET;
                }
                return TEST_DEVICE_ID_IOS_IPAD;
            }

            if (Device.RuntimePlatform == Device.Android)
            {
                return TEST_DEVICE_ID_ANDROID_PHONE;
            }
            return TEST_DEVICE_ID_IOS_IPHONE;
        }

        #endregion


        #region Ad Unit Ids

        /// <summary>
        /// Only AdMob has a publisher ID; every other network gets an empty string.
        /// </summary>
        public static string GetPublisherId(AdNetwork adNetwork)
        {
            switch (adNetwork)
            {
                case AdNetwork.AdMob:
                    return ADMOB_PUBLISHER_ID;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Any runtime platform that is not Android gets the iOS value. Networks other than AdMob
        /// and UnityAds, including Facebook, fall to the default and get an empty string.
        /// </summary>
        public static string GetAdAppId(AdNetwork adNetwork)
        {
            switch (adNetwork)
            {
                case AdNetwork.AdMob:
                    return Device.RuntimePlatform == Device.Android ? ADMOB_APP_ID_ANDROID : ADMOB_APP_ID_IOS;
                case AdNetwork.UnityAds:
                    return Device.RuntimePlatform == Device.Android ? UNITYADS_APP_ID_ANDROID : UNITYADS_APP_ID_IOS;
                default:
                    return "";
            }
        }

        /// <summary>
        /// The outer switch picks the ad format and the inner one picks the network, then the
        /// platform chooses between the two constants. For example, Banner with Facebook on Android
        /// returns FACEBOOK_BANNER_ADUNIT_ID_ANDROID. A network with no inner case breaks out to
        /// the final empty-string return, as does an unknown ad type.
        /// </summary>
        public static string GetAdUnitId(AdUnitType adUnitType, AdNetwork adNetwork)
        {
            switch (adUnitType)
            {
                case AdUnitType.Banner:
                    switch (adNetwork)
                    {
                        case AdNetwork.AdMob:
                            return Device.RuntimePlatform == Device.Android ? ADMOB_BANNER_ADUNIT_ID_ANDROID : ADMOB_BANNER_ADUNIT_ID_IOS;
                        case AdNetwork.UnityAds:
                            return Device.RuntimePlatform == Device.Android ? UNITYADS_BANNER_ADUNIT_ID_ANDROID : UNITYADS_BANNER_ADUNIT_ID_IOS;
                        case AdNetwork.Facebook:
                            return Device.RuntimePlatform == Device.Android ? FACEBOOK_BANNER_ADUNIT_ID_ANDROID : FACEBOOK_BANNER_ADUNIT_ID_IOS;
                    }
                    break;
                case AdUnitType.Interstitial:
                    switch (adNetwork)
                    {
                        case AdNetwork.AdMob:
                            return Device.RuntimePlatform == Device.Android ? ADMOB_INTERSTITIAL_ADUNIT_ID_ANDROID : ADMOB_INTERSTITIAL_ADUNIT_ID_IOS;
                        case AdNetwork.UnityAds:
                            return Device.RuntimePlatform == Device.Android ? UNITYADS_INTERSTITIAL_ADUNIT_ID_ANDROID : UNITYADS_INTERSTITIAL_ADUNIT_ID_IOS;
                        case AdNetwork.Facebook:
                            return Device.RuntimePlatform == Device.Android ? FACEBOOK_INTERSTITIAL_ADUNIT_ID_ANDROID : FACEBOOK_INTERSTITIAL_ADUNIT_ID_IOS;
                    }
                    break;
                case AdUnitType.Rewarded:
                    switch (adNetwork)
                    {
                        case AdNetwork.AdMob:
                            return Device.RuntimePlatform == Device.Android ? ADMOB_REWARDED_ADUNIT_ID_ANDROID : ADMOB_REWARDED_ADUNIT_ID_IOS;
                        case AdNetwork.UnityAds:
                            return Device.RuntimePlatform == Device.Android ? UNITYADS_REWARDED_ADUNIT_ID_ANDROID : UNITYADS_REWARDED_ADUNIT_ID_IOS;
                        case AdNetwork.Facebook:
                            return Device.RuntimePlatform == Device.Android ? FACEBOOK_REWARDED_ADUNIT_ID_ANDROID : FACEBOOK_REWARDED_ADUNIT_ID_IOS;
                    }
                    break;
            }
            return "";
        }

        #endregion


        #region Consent for GDPR

        /// <summary>
        /// Asks nothing unless GeolocationManager reports a GDPR country. "No" sets
        /// NonPersonalisedAds to true, while "Yes" leaves whatever value was stored before. Either
        /// answer marks consent as provided and broadcasts "AdsConsentProvided". Outside those
        /// countries no consent flag is written.
        /// </summary>
        public static async Task ShowConsentForGDPR()
        {
            // Ask user if we can continue to use his/her data (in the GDPR countries only)
            if (await GeolocationManager.IsGDPRCountry())
            {
                if (!await PopupManager.ShowDialog(
                    "We care about your privacy and data security.",
                    "We keep this app free by showing ads.\n\nCan we continue to use your data to tailor ads for you?\n\n(You can change your choice anytime from the side menu)",
                    "Yes, continue to see relevant ads",
                    "No, see ads that are less relevant"))
                {
                    SettingsManager.NonPersonalisedAds = true;
                }
                SettingsManager.AdsConsentProvided = true;

                // Send Message
                MessagingManager.Send("AdsConsentProvided");
            }
        }

        /// <summary>
        /// Unlike ShowConsentForGDPR, this has no country check and writes NonPersonalisedAds for
        /// both answers. It leaves AdsConsentProvided unchanged. It then rebuilds the banner on the
        /// current page, so the next banner request is made after the new setting is stored.
        /// </summary>
        public static async Task ChangeAdsConsent()
        {
            if (await PopupManager.ShowDialog(
                    "We care about your privacy and data security.",
                    "We keep this app free by showing ads.\n\nCan we continue to use your data to tailor ads for you?\n\n(You can change your choice anytime from the side menu)",
                    "Yes, continue to see relevant ads",
                    "No, see ads that are less relevant"))
            {
                SettingsManager.NonPersonalisedAds = false;
            }
            else
            {
                SettingsManager.NonPersonalisedAds = true;
            }

            // First of all, we need to remove Banner Ad (if present) so new request can be sent
            HideBannerAd(NavigationManager.CurrentPage);

            // Show Banner Ad
            ShowBannerAd(NavigationManager.CurrentPage);
        }

        #endregion


        #region Banner

        /// <summary>
        /// The network is fixed to AdMob here. A new banner is created on every call and replaces
        /// the static reference, so this is meant to follow a HideBannerAd for the same page.
        /// </summary>
        public static void ShowBannerAd(XamarinAppPageBase xamarinAppPageBase)
        {
            // Target ad network
            AdNetwork adNetwork = AdNetwork.AdMob;

            // Create Banner
            AdBanner = CreateBanner(adNetwork);

            // Add Banner and push ContentView down
            if (AdBanner != null)
            {
                AdBanner.HorizontalOptions = LayoutOptions.FillAndExpand;
                // Index 0 puts the banner above pageContent inside the outer stack, which pushes
                // the content down.
                xamarinAppPageBase.PageStackLayout.Children.Insert(0, AdBanner);
            }

            // Halve the top padding
            xamarinAppPageBase.PageContentLayout.Padding = new Thickness(
                xamarinAppPageBase.PageContentLayout.Padding.Left,
                xamarinAppPageBase.PageContentLayout.Padding.Top * 0.5,
                xamarinAppPageBase.PageContentLayout.Padding.Right,
                xamarinAppPageBase.PageContentLayout.Padding.Bottom);
        }

        /// <summary>
        /// Clears the view's visibility and input, detaches it from the page, and drops the static
        /// reference so a later ShowBannerAd starts fresh. The padding is doubled whether or not a
        /// banner was present; for example, a phone top of 10 returns to 20.
        /// </summary>
        public static void HideBannerAd(XamarinAppPageBase xamarinAppPageBase)
        {
            // Remove Banner and fire ContentView back up
            if (AdBanner != null)
            {
                AdBanner.IsVisible = false;
                AdBanner.IsEnabled = false;
                xamarinAppPageBase.PageStackLayout.Children.Remove(AdBanner);
                AdBanner = null;
            }

            // Double the top padding
            xamarinAppPageBase.PageContentLayout.Padding = new Thickness(
                xamarinAppPageBase.PageContentLayout.Padding.Left,
                xamarinAppPageBase.PageContentLayout.Padding.Top * 2.0,
                xamarinAppPageBase.PageContentLayout.Padding.Right,
                xamarinAppPageBase.PageContentLayout.Padding.Bottom);
        }

        /// <summary>
        /// Only AdMob and UnityAds produce a banner view; Facebook and any other network return
        /// null, and ShowBannerAd then inserts nothing.
        /// </summary>
        private static AdBannerViewBase CreateBanner(AdNetwork adNetwork)
        {
            switch (adNetwork)
            {
                case AdNetwork.AdMob:
                    return new AdMobBanner
                    {
                        IsVisible = true,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.End,
                    };

                case AdNetwork.UnityAds:
                    return new UnityAdsBanner
                    {
                        IsVisible = true,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.End,
                    };

                case AdNetwork.Facebook:
                    return null;

                default:
                    return null;
            }
        }

        #endregion


        #region Interstitial

        // Reload Interstitial
        public static void ReloadInterstitial(AdNetwork adNetwork = AdNetwork.AdMob)
        {
            // Each case resolves that network's platform service through DependencyService; a
            // network outside the three cases does nothing.
            switch (adNetwork)
            {
                case AdNetwork.AdMob:
                    DependencyService.Get<IAdServiceAdMob>().ReloadInterstitial();
                    break;

                case AdNetwork.UnityAds:
                    DependencyService.Get<IAdServiceUnityAds>().ReloadInterstitial();
                    break;

                case AdNetwork.Facebook:
                    DependencyService.Get<IAdServiceFacebook>().ReloadInterstitial();
                    break;
            }
        }

        // Show Interstitial
        public static async Task ShowInterstitial(AdNetwork adNetwork = AdNetwork.AdMob, bool showOnePerTwoUserActionsEnabled = false)
        {
            // Do not await call here!!!
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Show Interstitial
                switch (adNetwork)
                {
                    // The switch runs inside a lambda queued on the main thread, so
                    // ShowInterstitial returns before any ad is shown. The flag is handed
                    // unchanged to the platform service, which decides how to use it.
                    case AdNetwork.AdMob:
                        await DependencyService.Get<IAdServiceAdMob>().ShowInterstitial(showOnePerTwoUserActionsEnabled);
                        break;

                    case AdNetwork.UnityAds:
                        await DependencyService.Get<IAdServiceUnityAds>().ShowInterstitial(showOnePerTwoUserActionsEnabled);
                        break;

                    case AdNetwork.Facebook:
                        await DependencyService.Get<IAdServiceFacebook>().ShowInterstitial(showOnePerTwoUserActionsEnabled);
                        break;
                }
            });
        }

        #endregion


        #region Rewarded

        // Show Rewarded
        public static async Task ShowRewarded(AdNetwork adNetwork = AdNetwork.AdMob)
        {
            // Do not await call here!!!
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Show Rewarded
                switch (adNetwork)
                {
                    // As with interstitials, the work is queued on the main thread and
                    // ShowRewarded does not wait for the ad or its result.
                    case AdNetwork.AdMob:
                        await DependencyService.Get<IAdServiceAdMob>().ShowRewarded();
                        break;

                    case AdNetwork.UnityAds:
                        await DependencyService.Get<IAdServiceUnityAds>().ShowRewarded();
                        break;

                    case AdNetwork.Facebook:
                        await DependencyService.Get<IAdServiceFacebook>().ShowRewarded();
                        break;
                }
            });
        }

        #endregion
    }
}
