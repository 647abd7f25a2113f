/*
 * Three gender values, with Unknown first and so the enum's default zero value.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender {
        Unknown,
        Male,
        Female
    }
}
