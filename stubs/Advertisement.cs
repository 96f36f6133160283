// Stand-in for Unity's ad service, which these machines lack: no network, ready once initialised,
// and Show counts one ad shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static int shown;

        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady() => initialized;
        public static void Show() => shown++;
    }
}
