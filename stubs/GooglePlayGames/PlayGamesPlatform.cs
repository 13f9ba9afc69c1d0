// Stands in for the Google Play Games plugin (GooglePlayGames.PlayGamesPlatform): a Unity Social platform whose local
// player signs in at once. Activate makes it Social.Active; scores, achievement progress and the leaderboard screens
// asked for are recorded (and printed); nothing is opened.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform s_Instance;

		readonly LocalUser m_User = new LocalUser("Play Games Player", "g0");
		/// <summary>Each ReportScore (leaderboard id, score), in order.</summary>
		public readonly List<SocialReport> scores = new List<SocialReport>();
		/// <summary>Each ReportProgress (achievement id, percent), in order.</summary>
		public readonly List<SocialReport> achievements = new List<SocialReport>();
		/// <summary>The leaderboard id of each leaderboard screen asked for ("" for all boards).</summary>
		public readonly List<string> leaderboardsShown = new List<string>();

		public static PlayGamesPlatform Instance { get { if (s_Instance == null) s_Instance = new PlayGamesPlatform(); return s_Instance; } }

		/// <summary>Makes Play Games the platform of Social.localUser, Social.ReportScore and the rest.</summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return m_User; } }

		public void Authenticate(ILocalUser user, Action<bool> callback)
		{
			LocalUser u = user as LocalUser;
			bool ok = u == null || u.signInSucceeds;
			if (u != null) u.SetAuthenticated(ok);
			Debug.Log("Play Games: " + user.userName + (ok ? " signed in" : " failed to sign in"));
			if (callback != null) callback(ok);
		}

		/// <summary>The signed-in player's access token; empty when nobody is signed in.</summary>
		public string GetToken() { return m_User.authenticated ? "local-play-games-token" : ""; }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = m_User.authenticated;
			if (ok) scores.Add(new SocialReport(board, score));
			Debug.Log("Play Games: score " + score + " on " + board + (ok ? "" : " not reported (not signed in)"));
			if (callback != null) callback(ok);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = m_User.authenticated;
			if (ok) achievements.Add(new SocialReport(achievementID, progress));
			Debug.Log("Play Games: achievement " + achievementID + " " + progress + "%" + (ok ? "" : " not reported (not signed in)"));
			if (callback != null) callback(ok);
		}

		/// <summary>Records that the leaderboard screen of this id was asked for.</summary>
		public void ShowLeaderboardUI(string leaderboardId)
		{
			leaderboardsShown.Add(leaderboardId ?? "");
			Debug.Log("Play Games: leaderboard screen " + leaderboardId);
		}
	}
}
