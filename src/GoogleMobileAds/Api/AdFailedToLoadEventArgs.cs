/*
 * Event arguments that carry one settable Message string to event handlers.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set;}
    }
}
