// Stand-in for the Facebook SDK (Facebook.Unity): log in needs no account (only a network); a feed share
// is kept and printed as Facebook's dialog would show it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void FacebookDelegate<T>(T result);

	public interface ILoginResult
	{
		string Error { get; }
	}

	class LoginResult : ILoginResult
	{
		public string Error { get; set; }
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get; private set; }
		public static List<string> shared = new List<string>();

		public static void Init(InitDelegate onInit) { IsInitialized = true; onInit(); }

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			IsLoggedIn = IsInitialized && Application.internetReachability != NetworkReachability.NotReachable;
			callback(new LoginResult { Error = IsLoggedIn ? null : "no connection" });
		}

		public static void LogOut() => IsLoggedIn = false;

		public static void FeedShare(Uri link, string linkName, string linkCaption, string linkDescription, Uri picture)
		{
			if (!IsLoggedIn) return;
			shared.Add(linkName);
			Engine.Print("facebook: shared \"" + linkName + "\" " + linkCaption + " / " + linkDescription + " " + link + " " + picture);
		}
	}
}
