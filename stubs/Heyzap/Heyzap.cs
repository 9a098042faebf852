// Stand-in for the Heyzap ad SDK, which is not here and is not rebuilt: no ad is fetched or shown,
// each call prints one line of what was asked.
using System;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int flags) {
		Console.WriteLine ("ads start for " + publisherId + ", flags " + flags);
	}
}

public static class HZInterstitialAd {
	public static void show (string tag) {
		Console.WriteLine ("ads show interstitial " + tag);
	}
}
