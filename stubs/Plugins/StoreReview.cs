// Stand-in for Plugin.StoreReview (not served here): there is no store on this machine.
namespace Plugin.StoreReview
{
    public class CrossStoreReview
    {
        public static bool IsSupported => false;
        public static CrossStoreReview Current { get; } = new CrossStoreReview();
        public void OpenStoreReviewPage(string appId) { }
        public void RequestReview() { }
    }
}
