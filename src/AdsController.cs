/*
 * Starts Heyzap ads when the scene loads, then shows an interstitial.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {
	void Start () {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		
		HZInterstitialAd.show("default");
	}

	void Update () {
	}
}
