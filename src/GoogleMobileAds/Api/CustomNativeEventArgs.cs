/*
 * Event arguments that carry a single settable CustomNativeTemplateAd to event handlers.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
