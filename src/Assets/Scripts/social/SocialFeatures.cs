/*
 * Wraps Google Play Games and Facebook behind static calls. onlineGP and onlineFB change in login
 * callbacks and logouts, and the other Play Games calls and the feed share do nothing while their
 * flag is false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using Facebook.Unity;

namespace CylaLio
{
	// Google Play Games y Facebook
	public static class SocialFeatures
	{
		public static bool onlineGP = false;
		public static bool onlineFB = false;

		public const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

		// Los logros 1..15
		private static string[] logros = {
			"YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_3", "YOUR_ACHIEVEMENT_ID_4", "YOUR_ACHIEVEMENT_ID_5",
			"YOUR_ACHIEVEMENT_ID_6", "YOUR_ACHIEVEMENT_ID_7", "YOUR_ACHIEVEMENT_ID_8", "YOUR_ACHIEVEMENT_ID_9", "YOUR_ACHIEVEMENT_ID_10",
			"YOUR_ACHIEVEMENT_ID_11", "YOUR_ACHIEVEMENT_ID_12", "YOUR_ACHIEVEMENT_ID_13", "YOUR_ACHIEVEMENT_ID_14", "YOUR_ACHIEVEMENT_ID_15"
		};

		public static void loginGP() {
			// onlineGP changes only when the callback runs, and it takes the result that
			// Authenticate reports.
			PlayGamesPlatform.Instance.localUser.Authenticate ((bool conectado) => {
				onlineGP = conectado;
			});
		}

		public static void logOutGP() {
			PlayGamesPlatform.Instance.SignOut ();
			onlineGP = false;
		}

		/// <summary>
		/// numero counts from 1: achievement 1 is logros[0], so a numero of 0 or above 15 is out of
		/// range.
		/// </summary>
		public static void unlockAchievement(int numero) {
			if (onlineGP) {
				PlayGamesPlatform.Instance.ReportProgress (logros [numero - 1], 100.0, (bool hecho) => {});
			}
		}

		public static void uploadScore(int puntos) {
			if (onlineGP) {
				PlayGamesPlatform.Instance.ReportScore (puntos, LEADERBOARD_ID, (bool hecho) => {});
			}
		}

		public static void showRankingGP() {
			if (onlineGP) {
				PlayGamesPlatform.Instance.ShowLeaderboardUI ();
			}
		}

		public static void showAchievements() {
			if (onlineGP) {
				PlayGamesPlatform.Instance.ShowAchievementsUI ();
			}
		}

		public static void awakeFB() {
			// Initializes only once, then copies the existing login state into onlineFB.
			if (!FB.IsInitialized) {
				FB.Init (() => {
					onlineFB = FB.IsLoggedIn;
				});
			}
		}

		/// <summary>
		/// Reads FB directly, so it can differ from onlineFB, which changes only in the callbacks
		/// and logOutFB.
		/// </summary>
		public static bool isLoggedFB() {
			return FB.IsLoggedIn;
		}

		public static void loginFB() {
			FB.LogInWithReadPermissions (new List<string> () { "public_profile" }, (ILoginResult resultado) => {
				onlineFB = FB.IsLoggedIn;
			});
		}

		public static void logOutFB() {
			FB.LogOut ();
			onlineFB = false;
		}

		public static void shareScoreFB(string link, string title, string caption, string description, string picture) {
			if (onlineFB) {
				// link and picture must be absolute URIs, or the Uri constructor throws.
				FB.FeedShare (new Uri (link), title, caption, description, new Uri (picture));
			}
		}
	}
}
