// Plain stand-ins for the ad networks (AdMob, StartApp, AppLovin, Unity Ads): no ad network is
// reached here, so nothing is ever ready, and each show or remove prints what would appear or go.

namespace admob {

	public class AdSize {
		public int width, height;

		public AdSize (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public enum AdPosition { TOP_CENTER }

	public class Admob {
		static readonly Admob instance = new Admob ();

		public static Admob Instance () {
			return instance;
		}

		public void showNativeBannerRelative (AdSize size, AdPosition position, int marginY, string unitId, string tag) {
			Console.WriteLine ($"ad: AdMob native banner {tag} ({size.width}x{size.height}, {position}) would show");
		}

		public void removeNativeBanner (string tag) {
			Console.WriteLine ($"ad: AdMob native banner {tag} would go");
		}

		public bool isInterstitialReady () {
			return false;
		}

		public void showInterstitial () {
			Console.WriteLine ("ad: AdMob interstitial would show");
		}
	}
}

namespace StartApp {

	public static class StartAppWrapper {
		public static void showSplash () {
			Console.WriteLine ("ad: StartApp splash would show");
		}
	}
}

public static class AppLovin {
	public static void ShowInterstitial () {
		Console.WriteLine ("ad: AppLovin interstitial would show");
	}
}

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool IsReady () {
			return false;
		}

		public static void Show () {
			Console.WriteLine ("ad: Unity Ads video would show");
		}
	}
}
