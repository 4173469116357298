// Stand-ins for the AdMob, Heyzap and Chartboost plugins: no network is reached. Each keeps what
// it was asked to load and prints a line naming the network and the ad it shows.

#region

using System;
using System.Collections.Generic;

#endregion

namespace admob
{
    public enum AdPosition
    {
        MIDDLE_LEFT,
        TOP_RIGHT,
        BOTTOM_RIGHT,
        BOTTOM_LEFT
    }

    public class AdSize
    {
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        private readonly int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return width + "x" + height;
        }
    }

    public class Admob
    {
        private static Admob instance;
        private string bannerId, interstitialId;
        private bool interstitialLoaded;

        public static Admob Instance()
        {
            return instance ?? (instance = new Admob());
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            this.bannerId = bannerId;
            this.interstitialId = interstitialId;
        }

        public void loadInterstitial()
        {
            interstitialLoaded = interstitialId != null;
        }

        public bool isInterstitialReady()
        {
            return interstitialLoaded;
        }

        public void showInterstitial()
        {
            if (interstitialLoaded)
            {
                Console.WriteLine("AdMob interstitial " + interstitialId);
            }
            interstitialLoaded = false;
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string name)
        {
            if (bannerId != null)
            {
                Console.WriteLine("AdMob banner " + name + " " + size + " " + position + " " + bannerId);
            }
        }

        public void removeBanner(string name)
        {
            if (bannerId != null)
            {
                Console.WriteLine("AdMob removes banner " + name);
            }
        }

        public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string nativeId, string name)
        {
            Console.WriteLine("AdMob native banner " + name + " " + size + " " + position + " " + nativeId);
        }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        internal static string publisher;

        public static void Start(string publisherId, int flags)
        {
            publisher = publisherId;
        }
    }

    public static class HZInterstitialAd
    {
        private static bool available;

        public static void Fetch()
        {
            available = HeyzapAds.publisher != null;
        }

        public static bool IsAvailable()
        {
            return available;
        }

        public static void Show()
        {
            if (available)
            {
                Console.WriteLine("Heyzap interstitial " + HeyzapAds.publisher);
            }
            available = false;
        }
    }
}

namespace ChartboostSDK
{
    public enum CBLocation
    {
        MainMenu,
        Pause,
        LevelComplete,
        GameOver,
        HomeScreen
    }

    public static class Chartboost
    {
        private static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return cached.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
            {
                Console.WriteLine("Chartboost interstitial " + location);
            }
        }
    }
}
