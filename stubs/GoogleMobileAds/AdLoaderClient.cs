// Ad plugin stand-in: an ad loader for a machine with no ad network. Every request fails, and the
// failure says so.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public class AdLoaderClient : IAdLoaderClient
	{
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		public void LoadAd(AdRequest request)
		{
			OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad network: the ad was not loaded" });
		}
	}
}
