// Stand-in for the Google Play Games plug-in: sign-in needs no account (only a network), and what would be
// sent to Play Games is kept here and printed, as the platform's screens would show it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesLocalUser
	{
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = Application.internetReachability != NetworkReachability.NotReachable;
			callback(authenticated);
		}
	}

	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public PlayGamesLocalUser localUser { get; } = new PlayGamesLocalUser();
		public HashSet<string> unlocked = new HashSet<string>();
		public List<(long score, string board)> scores = new List<(long, string)>();

		public static PlayGamesPlatform Activate() => Instance;

		public void SignOut() => localUser.authenticated = false;

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			if (localUser.authenticated && progress >= 100.0 && unlocked.Add(achievementId)) Engine.Print("play games: achievement " + achievementId);
			callback(localUser.authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated) { scores.Add((score, board)); Engine.Print("play games: score " + score + " to " + board); }
			callback(localUser.authenticated);
		}

		public void ShowLeaderboardUI() => Engine.Print("play games: leaderboard " + string.Join(", ", scores));
		public void ShowAchievementsUI() => Engine.Print("play games: achievements " + string.Join(", ", unlocked));
	}
}

namespace GooglePlayGames.BasicApi
{
	// The scripts import this namespace but call nothing in it; C# cannot import an empty namespace.
	public enum Placeholder { }
}
