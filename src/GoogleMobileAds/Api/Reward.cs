using GoogleMobileAds.Common;
using System;

namespace GoogleMobileAds.Api
{
    // Represents the reward that a user is given for using a rewarded video ad.
    public class Reward : EventArgs
    {
        // The type of the reward.
        public string Type { get; set; }

        // The amount of the reward.
        public double Amount { get; set; }
    }
}
