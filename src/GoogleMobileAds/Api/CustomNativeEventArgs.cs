/*
 * Event data holding one settable custom native template ad object.
 */
using GoogleMobileAds.Common;
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
