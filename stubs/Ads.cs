// Stand-ins for the ad services (Unity Ads, the AdsManager of the AdMob and Heyzap plug-ins, and
// StartApp). They are not rebuilt: each call prints a line, and Unity Ads is ready once initialized.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		public static void Initialize(string gameId, bool testMode) {
			Console.WriteLine("Advertisement.Initialize " + gameId);
			initialized = true;
		}

		public static bool IsReady() {
			return initialized;
		}

		public static void Show() {
			Console.WriteLine("Advertisement.Show");
		}
	}
}

namespace StartApp {
	public static class StartAppWrapper {
		public static void showAd() {
			Console.WriteLine("StartAppWrapper.showAd");
		}

		public static void loadAd() {
			Console.WriteLine("StartAppWrapper.loadAd");
		}
	}
}

public static class AdsManager {
	public static void ShowBanner() { Console.WriteLine("AdsManager.ShowBanner"); }
	public static void HideBanner() { Console.WriteLine("AdsManager.HideBanner"); }
	public static void LoadAdmobInterstitial() { Console.WriteLine("AdsManager.LoadAdmobInterstitial"); }
	public static void ShowAdmobInterstitial() { Console.WriteLine("AdsManager.ShowAdmobInterstitial"); }
	public static void CancelAdmobInterstitial() { Console.WriteLine("AdsManager.CancelAdmobInterstitial"); }
	public static void ShowHeyzapInterstitial() { Console.WriteLine("AdsManager.ShowHeyzapInterstitial"); }
}
