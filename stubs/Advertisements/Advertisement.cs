// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here; an ad "shown" is printed.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;
		public static void Initialize(string gameId) => initialized = true;
		public static bool IsReady() => initialized;
		public static void Show() => Engine.Print("ad: interstitial shown");
	}
}
