// Stand-in for the Unity Ads service (UnityEngine.Advertisements): there is no ad network here,
// so no ad is ever ready.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() { return false; }
        public static void Show() { Console.WriteLine("unity ads: show"); }
    }
}
