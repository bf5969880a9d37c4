// Stands in for the Chartboost ad SDK (ChartboostSDK): interstitials are only reported on the console.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Console.WriteLine("ad: cached");
        public static void showInterstitial(CBLocation location) => Console.WriteLine("ad: shown");
    }
}
