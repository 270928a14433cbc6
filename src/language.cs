using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// The current language's strings, filled by the scene, and the ad request the game makes at its
/// checkpoints.
/// </summary>
public class language : MonoBehaviour {

	public string[] text;

	private IAdLoaderClient adLoader;

	public void adv_show_now() {
		if (adLoader == null) {
			adLoader = new AdLoaderClient ();
			adLoader.OnAdFailedToLoad += (sender, args) => Debug.Log (args.Message);
		}
		adLoader.LoadAd (new AdRequest ());
	}
}
