// Stand-in for the AdMob plug-in (admob): there is no ad network here, so each call that shows
// or removes an ad prints one line, and an interstitial is ready only once loaded.
using System;

namespace admob
{
    public enum AdSize { Banner, MediumRectangle }

    public enum AdPosition { BOTTOM_CENTER, MIDDLE_LEFT }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        bool interstitialLoaded;

        public static Admob Instance() { return instance; }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            Console.WriteLine("admob: banner " + size + " at " + position + " (" + instanceName + ")");
        }

        public void removeBanner(string instanceName) { Console.WriteLine("admob: remove banner " + instanceName); }

        public void loadInterstitial() { interstitialLoaded = true; }

        public bool isInterstitialReady() { return interstitialLoaded; }

        public void showInterstitial()
        {
            if (!interstitialLoaded) return;
            interstitialLoaded = false;
            Console.WriteLine("admob: interstitial");
        }
    }
}
