/*
 * Holds the app's fixed English texts as public string constants. UI_ names are short button and
 * option labels. UMT_ names are short titles, each listed just before a longer UM_ message on the
 * same subject. Because these are const, their values are copied into calling code at compile
 * time, so changing a text requires rebuilding every project that uses it.
 */
using System;

namespace XamarinApp
{
    public class AppStrings
    {

        /// <summary>
        /// This is a single space, not an empty string.
        /// </summary>
        public const String UI_EMPTY_SPACE = " ";

        public const String UI_OK = "Ok";
        public const String UI_YES = "Yes";
        public const String UI_NO = "No";
        public const String UI_CANCEL = "Cancel";
        public const String UI_RATE_NOW = "Rate Now";

        public const String UI_UPGRADE = "Upgrade";
        public const String UI_UPGRADE_NOW = "Upgrade Now";

        public const String UI_MORE_OPTIONS = "More Options";
        public const String UI_MAYBE_LATER = "Maybe Later";
        public const String UI_WATCH_NOW = "Watch Now";

        public const String UI_CURRENTLY_UNAVAILABLE = "Currently Unavailable";

        /// <summary>
        /// These two choices answer the privacy question defined further down, with the first
        /// keeping tailored ads.
        /// </summary>
        public const String UI_YES_CONTINUE_TO_SEE_RELEVANT_ADS = "Yes, continue to see relevant ads";
        public const String UI_NO_SEE_ADS_THAT_ARE_LESS_RELEVANT = "No, see ads that are less relevant";

        /// <summary>
        /// Shown when a rewarded ad is closed early, so no content is unlocked.
        /// </summary>
        public const String UM_COMPLETE_WATCHING_AD_TO_THE_END = "You Should Complete Watching Ad To The End In Order To Unlock A Premium Content.";

        public const String UM_AD_NOT_AVAILABLE = "Ad Not Available, Please Try Again Later.";

        public const String UM_CONGRATS_CONTENT_UNLOCKED = "Congratulations, A Premium Content Unlocked Successfully.";

        public const String UMT_EXIT_CONFIRMATION = "Exit Confirmation";
        /// <summary>
        /// The title and this question go together in an exit prompt, answered with UI_YES or
        /// UI_NO.
        /// </summary>
        public const String UM_Do_YOU_WANT_TO_EXIT = "Do you really want to exit?";

        public const String UMT_RATING_THANK_YOU = "Thank You For Using This App";
        /// <summary>
        /// Kept as one long line of text with no line breaks.
        /// </summary>
        public const String UM_RATING_REQUEST = "We Need Your Help! Please take a moment to rate this App. It will help us continue to make great Apps for you. If you like this App, please give it 5 Stars :)";

        public const String UMT_LIFETIME_UPGRADE = "Lifetime Premium Upgrade";
        public const String UM_UPGRADE_UNLOCK_AND_REMOVE_ADS = "Upgrade To Unlock All Premium Content, And Remove Ads.";

        public const String UMT_UNLOCK_A_PREMIUM_CONTENT = "Unlock A Premium Content";
        /// <summary>
        /// The unlock lasts only for the current session, unlike the lifetime upgrade offered
        /// above.
        /// </summary>
        public const String UM_WATCH_AD_TO_UNLOCK_PREMIUM_CONTENT = "Watch An Ad To Unlock A Premium Content For Current Session.";

        public const String UMT_WE_CARE_ABOUT_YOUR_PRIVACY = "We care about your privacy and data security.";
        /// <summary>
        /// The \n\n pairs insert blank lines between the three parts of the consent message, and
        /// the text tells the user that their choice can be changed later from the side menu.
        /// </summary>
        public const String UM_CAN_WE_CONTINUE_TO_USE_YOUR_DATA = "We keep this app free by showing ads.\n\nCan we continue to use your data to tailor ads for you?\n\n(You can change your choice anytime from the side menu)";

        /// <summary>
        /// The two connectivity messages differ only in their closing purpose clause: radio
        /// playback here, premium unlocking below.
        /// </summary>
        public const String UM_PROPER_INTERNET_RADIO = "Please Make Sure You Have A Proper Internet Connection To Play Online Radio Stations.";
        public const String UM_PROPER_INTERNET_PREMIUM_CONTENT = "Please Make Sure You Have A Proper Internet Connection To Unlock A Premium Content.";
    }
}
