// Stand-in for the Unity Ads service (UnityEngine.Advertisements): the game's target is Android,
// so ads are supported; Initialize only records that it ran. No ad is ever shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId, bool testMode)
		{
			isInitialized = true;
			Debug.Log ("Advertisement initialized: " + gameId + (testMode ? " (test mode)" : ""));
		}

		internal static void Reset () { isInitialized = false; }
	}
}
