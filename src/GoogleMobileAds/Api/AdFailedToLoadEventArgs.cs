/*
 * Event data holding one settable message string for ad load failures.
 */
using GoogleMobileAds.Common;
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
