/*
 * One in-app purchase: its product id, plus RecordResolution to report how it ended.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api {
    public interface ICustomInAppPurchase {
        string ProductId { get; }
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
