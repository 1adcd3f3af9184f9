/*
 * Resolves store-related identifiers and links at run time by switching on Xamarin.Forms
 * Device.RuntimePlatform, keeping one private constant per platform for each value. Every static
 * property re-reads the platform on each get, and any platform other than Android or iOS gets an
 * empty string. StoreURL is built from the same app id constants that AppId returns, so the two
 * stay consistent.
 */
using System;

namespace XamarinApp
{
    public class AppConstants
    {
        const String APP_ID_ANDROID = "com.example.app";
        const String APP_ID_IOS = "0000000000";


        /// <summary>
        /// The Android and iOS product ids are kept as separate constants even though they
        /// currently match, so either store's product can be renamed on its own.
        /// </summary>
        const String IN_APP_PURCHASE_ID_UPGRADE_APP_ANDROID = "remove_ads";
        const String IN_APP_PURCHASE_ID_UPGRADE_APP_IOS = "remove_ads";

        const String STORE_URL_ANDROID = "https://play.google.com/store/apps/details?id=";
        /// <summary>
        /// The iOS link uses the itms-apps scheme rather than https.
        /// </summary>
        const String STORE_URL_IOS = "itms-apps://itunes.apple.com/app/id";

        const String DEVPAGE_URL_ANDROID = "http://play.google.com/store/apps/dev?id=0000000000000000000";
        const String DEVPAGE_URL_IOS = "https://apps.apple.com/us/developer/jane-doe/id000000000";

        public static String AppId
        {
            get
            {
                switch (Xamarin.Forms.Device.RuntimePlatform)
                {
                    case Xamarin.Forms.Device.Android: return APP_ID_ANDROID;
                    case Xamarin.Forms.Device.iOS: return APP_ID_IOS;
                    default: return "";
                }
            }
        }

        public static String InAppPurchaseId_UpgradeApp
        {
            get
            {
                switch (Xamarin.Forms.Device.RuntimePlatform)
                {
                    case Xamarin.Forms.Device.Android: return IN_APP_PURCHASE_ID_UPGRADE_APP_ANDROID;
                    case Xamarin.Forms.Device.iOS: return IN_APP_PURCHASE_ID_UPGRADE_APP_IOS;
                    default: return "";
                }
            }
        }

        /// <summary>
        /// This property concatenates the private constants directly instead of calling AppId, so a
        /// new platform case must be added to both switches.
        /// </summary>
        public static String StoreURL
        {
            get
            {
                switch (Xamarin.Forms.Device.RuntimePlatform)
                {
                    case Xamarin.Forms.Device.Android: return STORE_URL_ANDROID + APP_ID_ANDROID;
                    case Xamarin.Forms.Device.iOS: return STORE_URL_IOS + APP_ID_IOS;
                    default: return "";
                }
            }
        }

        /// <summary>
        /// Developer page links are stored whole, with no app id appended.
        /// </summary>
        public static String DevPageURL
        {
            get
            {
                switch (Xamarin.Forms.Device.RuntimePlatform)
                {
                    case Xamarin.Forms.Device.Android: return DEVPAGE_URL_ANDROID;
                    case Xamarin.Forms.Device.iOS: return DEVPAGE_URL_IOS;
                    default: return "";
                }
            }
        }
    }
}
