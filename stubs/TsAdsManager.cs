// Stand-in for TsAdsManager, the game's ad services (AdMob, Chartboost, Unity Ads), which are not
// rebuilt: each call shows no ad and prints its name. GoogleMobileAds' types below are names only,
// for the interfaces in src/GoogleMobileAds.
public static class TsAdsManager {
	public static void ShowChartboost () { Called ("ShowChartboost"); }
	public static void ShowUnityAd () { Called ("ShowUnityAd"); }
	public static void InitializeAdmobInterstitial () { Called ("InitializeAdmobInterstitial"); }
	public static void HideAdmob () { Called ("HideAdmob"); }
	public static void ShowAdmobInterstitial () { Called ("ShowAdmobInterstitial"); }
	public static void VisibleAdmob () { Called ("VisibleAdmob"); }

	static void Called (string name) { System.Console.WriteLine ("ad: TsAdsManager." + name); }
}

namespace GoogleMobileAds.Api {
	public class AdRequest { }
	public class AdSize { }
	public class AdFailedToLoadEventArgs : System.EventArgs { }
	public class CustomNativeEventArgs : System.EventArgs { }
}
