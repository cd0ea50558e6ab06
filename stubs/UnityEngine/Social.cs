// Plain stand-in of the Unity engine: the social platform interfaces and Social, with Unity's
// meaning for the members that the scripts call. Not Unity itself.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
		string formattedValue { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		void LoadScores(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
		ILeaderboard CreateLeaderboard();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>Until a platform is activated, one whose user never signs in, as on a device without a games service.</summary>
		public static ISocialPlatform Active = new None();
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) => Active.LoadUsers(userIDs, callback);
		public static ILeaderboard CreateLeaderboard() => Active.CreateLeaderboard();

		class None : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser => this;
			public string id => "0";
			public string userName => "";
			public bool authenticated => false;
			public void Authenticate(Action<bool> callback) => callback(false);
			public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
			public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) => callback(new IUserProfile[0]);
			public ILeaderboard CreateLeaderboard() => null;
		}
	}
}
