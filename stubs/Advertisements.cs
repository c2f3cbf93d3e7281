// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad service here. It always has a video unless a test
// says otherwise, and showing one only prints that it was shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready = true;

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            Console.WriteLine("Advertisement: a video was shown");
        }
    }
}
