// Stand-in for the engine's ad service: no ads are fetched; Initialize is only recorded and printed.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported
        {
            get { return true; }
        }

        public static bool allowPrecache { get; set; }

        public static bool isInitialized { get; private set; }

        public static void Initialize(string appId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("[ads] Advertisement.Initialize " + appId + (testMode ? " (test mode)" : string.Empty));
        }
    }
}
