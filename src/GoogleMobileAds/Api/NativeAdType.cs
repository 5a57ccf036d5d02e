namespace GoogleMobileAds.Api
{
    // Each format should have a corresponding native ad template object.
    public enum NativeAdType
    {
        // A custom defined ad format.
        CustomTemplate
    }
}
