// Ad plugin stand-in: the plugin's request and event types that src/GoogleMobileAds uses but does
// not hold. There is no ad network on this machine.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class CustomNativeEventArgs : EventArgs { }
}
