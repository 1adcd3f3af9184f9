/*
 * Builds the side menu page and keeps its entries in step with stored settings and app events. The
 * constructor applies the iOS top inset, then removes or re-adds entries in menuItemsStack based
 * on SettingsManager flags. For each flag not yet set, it subscribes through MessagingManager so
 * the matching entry changes when that event arrives, and each handler then unsubscribes itself.
 * UpdateAppUpgradedUI is shared by the startup check and the upgrade event. MenuItemTapped handles
 * taps on every entry and picks the action from the tapped entry's ClassId.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

using XamarinApp.Managers;
using Xamarin.Essentials;

namespace XamarinApp.Pages
{
	// Learn more about making custom code visible in the Xamarin.Forms previewer
	// by visiting https://aka.ms/xamarinforms-previewer
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MasterPage : ContentPage
    {
		public MasterPage()
		{
			InitializeComponent();

            // Before iOS 11 there is no safe area to opt into, so a fixed 20-unit top padding is
            // applied instead; later versions use the safe area.
            if (Device.RuntimePlatform == "iOS")
            {
                if (DeviceInfo.Version.Major < 11) 
                {
                    Padding = new Thickness(0, 20, 0, 0);
                } 
                else 
                {
                    On<iOS>().SetUseSafeArea(true);
                }
            }
            
            // The rate entry is taken out of the stack until rating has been asked; the
            // AppRatingAsked handler below puts it back.
            if (!SettingsManager.AppRatingAsked)
            {
                rateAppStack.IsVisible = false;
                menuItemsStack.Children.Remove(rateAppStack);
            }

            // This runs before the ads block below, so whatever that block does to adsConsent
            // overrides the removal made here.
            if (SettingsManager.PremiumApp || SettingsManager.AppUpgraded)
                UpdateAppUpgradedUI();

            // When ads are disabled, adsConsent is left where the XAML placed it.
            if (SettingsManager.AdsEnabled && adsConsent != null)
            {
                if (SettingsManager.AdsConsentProvided)
                {
                    adsConsent.IsVisible = true;
                    menuItemsStack.Children.Add(adsConsent);
                }
                else
                {
                    adsConsent.IsVisible = false;
                    menuItemsStack.Children.Remove(adsConsent);
                }
            }

            // Each subscription is made only while its flag is still unset, and each handler
            // unsubscribes after its first run, so its change is applied once.
            if (!SettingsManager.AppUpgraded)
            {
                MessagingManager.Subscribe(this, "AppUpgraded", (sender, args) =>
                {
                    UpdateAppUpgradedUI();

                    MessagingManager.Unsubscribe(this, "AppUpgraded", args);
                });
            }

            if (!SettingsManager.AdsConsentProvided)
            {
                MessagingManager.Subscribe(this, "AdsConsentProvided", (sender) =>
                {
                    if (adsConsent != null)
                    {
                        adsConsent.IsVisible = true;
                        menuItemsStack.Children.Add(adsConsent);
                    }
                    MessagingManager.Unsubscribe(this, "AdsConsentProvided");
                });
            }

            if (!SettingsManager.AppRatingAsked)
            {
                MessagingManager.Subscribe(this, "AppRatingAsked", (sender) =>
                {
                    if (rateAppStack != null)
                    {
                        rateAppStack.IsVisible = true;
                        // Index 0 returns the rate entry to the top, where the XAML declares it.
                        menuItemsStack.Children.Insert(0, rateAppStack);
                    }
                    MessagingManager.Unsubscribe(this, "AppRatingAsked");
                });
            }
        }

        /// <summary>
        /// Each entry is checked for null before it is hidden and removed. Every call then widens
        /// the gap between the remaining entries by 10; for example, phone spacing on Android goes
        /// from 15 to 25.
        /// </summary>
        private void UpdateAppUpgradedUI()
        {
            if (upgradeAppStack != null)
            {
                upgradeAppStack.IsVisible = false;
                menuItemsStack.Children.Remove(upgradeAppStack);
            }

            if (restorePurchaseStack != null)
            {
                restorePurchaseStack.IsVisible = false;
                menuItemsStack.Children.Remove(restorePurchaseStack);
            }

            if (adsConsent != null)
            {
                adsConsent.IsVisible = false;
                menuItemsStack.Children.Remove(adsConsent);
            }

            menuItemsStack.Spacing += 10;
        }

        /// <summary>
        /// Each tappable entry in the XAML is a StackLayout whose ClassId matches one case here; a
        /// ClassId with no case does nothing.
        /// </summary>
        async void MenuItemTapped(object sender, EventArgs e)
        {
            switch ((sender as View).ClassId)
            {
                case "rateMenuItem":
                    AppRatingManager.RateApp();
                    break;
                case "shareMenuItem":
                    await Share.RequestAsync(new ShareTextRequest
                    {
                        Title = "Share App",
                        Uri = AppConstants.StoreURL
                    });
                    break;
                case "upgradeMenuItem":
                    // Purchase and Restore both act on the same upgrade product id.
                    InAppBillingManager.Purchase(AppConstants.InAppPurchaseId_UpgradeApp);
                    break;
                case "restorePurchaseMenuItem":
                    InAppBillingManager.Restore(AppConstants.InAppPurchaseId_UpgradeApp);
                    break;
                case "devPageMenuItem":
                    await Launcher.OpenAsync(new Uri(AppConstants.DevPageURL));
                    break;
                case "adsConsentMenuItem":
                    await AdsManager.ChangeAdsConsent();
                    break;
            }
        }
	}
}
