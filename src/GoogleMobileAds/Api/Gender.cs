/*
 * Gender values with explicit codes: Unknown is zero, Male is one and Female is two.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
