/*
 * Purchase processor contract: supplies an Android public key, checks a SKU with IsValidPurchase
 * and handles completed results.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api {
    public interface IDefaultInAppPurchaseProcessor {
        string AndroidPublicKey { get; }

        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
    }
}
