/*
 * Enumerates the gender values Unknown, Male and Female for ad requests.
 */
namespace GoogleMobileAds.Api
{
    using UnityEngine;

    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }
}
