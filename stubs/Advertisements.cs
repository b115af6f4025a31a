// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is shown; once initialised it
// is ready, and Show reports the result the stand-in holds (Finished unless a test sets another).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool hazir;
        /// <summary>Stand-in only: what the next ad reports.</summary>
        public static ShowResult sonuc = ShowResult.Finished;
        public static bool isSupported { get { return true; } }
        public static void Initialize(string oyunId) { hazir = true; }
        public static bool IsReady() { return hazir; }
        public static void Show(string yer, ShowOptions secenekler) { secenekler.resultCallback(sonuc); }
    }
}
