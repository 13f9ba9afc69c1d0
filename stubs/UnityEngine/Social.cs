// Stand-in for the Unity engine's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms): the active platform,
// by default a local one whose local player signs in at once; scores and achievement progress are recorded (and
// printed). A store's platform (Google Play Games) can be made the active one.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
		bool isFriend { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		bool underage { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void Authenticate(ILocalUser user, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}

	/// <summary>A score or achievement progress a platform was given.</summary>
	public struct SocialReport
	{
		public string id;
		public double value;
		public SocialReport(string id, double value) { this.id = id; this.value = value; }
		public override string ToString() { return id + " = " + value; }
	}

	/// <summary>The default platform: a local player who signs in at once; everything reported is kept in lists.</summary>
	public class Local : ISocialPlatform
	{
		readonly LocalUser m_User = new LocalUser("Local Player", "0");
		/// <summary>Each Social.ReportScore (board id, score), in order.</summary>
		public readonly List<SocialReport> scores = new List<SocialReport>();
		/// <summary>Each Social.ReportProgress (achievement id, percent), in order.</summary>
		public readonly List<SocialReport> achievements = new List<SocialReport>();

		public ILocalUser localUser { get { return m_User; } }

		public void Authenticate(ILocalUser user, Action<bool> callback)
		{
			LocalUser u = user as LocalUser;
			bool ok = u == null || u.signInSucceeds;
			if (u != null) u.SetAuthenticated(ok);
			Debug.Log("Social: " + user.userName + (ok ? " signed in" : " failed to sign in"));
			if (callback != null) callback(ok);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = m_User.authenticated;
			if (ok) scores.Add(new SocialReport(board, score));
			Debug.Log("Social: score " + score + " on " + board + (ok ? "" : " not reported (not signed in)"));
			if (callback != null) callback(ok);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = m_User.authenticated;
			if (ok) achievements.Add(new SocialReport(achievementID, progress));
			Debug.Log("Social: achievement " + achievementID + " " + progress + "%" + (ok ? "" : " not reported (not signed in)"));
			if (callback != null) callback(ok);
		}
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	/// <summary>A player on this device. Authenticate signs in through the active platform (signInSucceeds false makes it fail).</summary>
	public class LocalUser : ILocalUser
	{
		string m_UserName, m_Id;
		bool m_Authenticated;
		public bool signInSucceeds = true;

		public LocalUser() : this("Local Player", "0") { }
		public LocalUser(string userName, string id) { m_UserName = userName; m_Id = id; }

		public string userName { get { return m_UserName; } }
		public string id { get { return m_Id; } }
		public bool isFriend { get { return false; } }
		public bool underage { get { return false; } }
		public bool authenticated { get { return m_Authenticated; } }
		public void SetAuthenticated(bool value) { m_Authenticated = value; }

		public void Authenticate(Action<bool> callback) { Social.Active.Authenticate(this, callback); }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static ISocialPlatform s_Active;

		/// <summary>The platform the calls go to: a Local one unless another was made active.</summary>
		public static ISocialPlatform Active
		{
			get { if (s_Active == null) s_Active = new Local(); return s_Active; }
			set { s_Active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

		/// <summary>Back to a fresh Local platform (nobody signed in, nothing recorded), as at a program start.</summary>
		public static void Reset() { s_Active = null; }
	}
}
