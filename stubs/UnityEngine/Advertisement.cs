// Stand-in for Unity Ads: an ad service is not rebuilt here, so Show prints the placement it would show.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) => Console.WriteLine("Ad: " + placementId);
    }
}
