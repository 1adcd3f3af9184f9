/*
 * Prompts for a store rating at most once, and only on the exact app start that matches the
 * condition. The asked flag is stored before the dialog is shown, and RateApp marks the app as
 * rated before it opens the store page or requests an in-app review.
 */
using Plugin.StoreReview;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace XamarinApp.Managers
{
    public class AppRatingManager
    {
        /// <summary>
        /// The counter is compared with equality, so with the default of 3 a counter of 3 prompts
        /// while 2 or 4 does not.
        /// </summary>
        public static void RequestRating(int appStartCondition = 3)
        {
            // Check
            if (SettingsManager.AppStartCounter == appStartCondition && !SettingsManager.AppRated && !SettingsManager.AppRatingAsked)
            {
                // Device.BeginInvokeOnMainThread method to avoid blocking OnAppearing() (and app launch)!!
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Send message that we asked for a review
                    SettingsManager.AppRatingAsked = true;
                    // The flag and the message come before the dialog, so even "Maybe Later"
                    // leaves AppRatingAsked true, and the prompt does not appear again.
                    MessagingManager.Send("AppRatingAsked");

                    // Prompt for a rating
                    if (await PopupManager.ShowDialog(
                        "Thank You For Using This App",
                        "We Need Your Help! Please take a moment to rate this App. It will help us continue to make great Apps for you. If you like this App, please give it 5 Stars :)",
                        "Rate Now",
                        "Maybe Later"))
                    {
                        RateApp();
                    }
                });
            }
        }

        public static void RateApp()
        {
            // AppRated is set before the platform checks, so it becomes true even where store
            // review is not supported.
            SettingsManager.AppRated = true;

            // Try to show a review dialog
            if (CrossStoreReview.IsSupported)
            {
                // Android
                if (Device.RuntimePlatform == Device.Android)
                {
                    CrossStoreReview.Current.OpenStoreReviewPage(AppConstants.AppId);
                    return;
                }

                // iOS
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // In-app review works only on iOS 10.3 and higher
                    if (DeviceInfo.Version >= new System.Version(10, 3))
                    {
                        // System.Version comparison decides the path: 10.3 or 11.0 gets the in-app
                        // request, while 10.2 falls through to the store page.
                        CrossStoreReview.Current.RequestReview();
                        return;
                    }
                    CrossStoreReview.Current.OpenStoreReviewPage(AppConstants.AppId);
                }
            }
        }
    }
}
