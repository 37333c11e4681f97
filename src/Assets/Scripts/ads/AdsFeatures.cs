/*
 * Initializes Unity Ads with the game ID, and shows the default ad only when one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

namespace CylaLio
{
	public static class AdsFeatures  
	{
		public static void cargarAnuncio() {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		}

		public static void ShowIntertitial ()
		{
			if (Advertisement.IsReady()) {
				Advertisement.Show ();
			}
		}
	}
}
