// Plain stand-in of Google Play Games (sign-in and the leaderboard service), for the members that the
// scripts call: one local player signs in while the device is online; each player's best score is
// kept per leaderboard, in memory. Not the service itself.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart { TopScores, PlayerCentered }

	public enum LeaderboardCollection { Public, Social }

	public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }

	public class LeaderboardScoreData
	{
		public IScore[] Scores { get; internal set; }
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		readonly LocalPlayer player = new LocalPlayer();
		readonly Dictionary<string, Dictionary<string, long>> best = new Dictionary<string, Dictionary<string, long>>();

		/// <summary>Makes Instance the Social.Active platform.</summary>
		public static void Activate() => Social.Active = Instance;

		public ILocalUser localUser => player;

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (player.authenticated)
			{
				if (!best.ContainsKey(board))
					best[board] = new Dictionary<string, long>();
				if (!best[board].TryGetValue(player.id, out long old) || score > old)
					best[board][player.id] = score;
			}
			callback(player.authenticated);
		}

		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) =>
			callback(userIDs.Contains(player.id) ? new IUserProfile[] { player } : new IUserProfile[0]);

		public ILeaderboard CreateLeaderboard() => new Leaderboard();

		/// <summary>Scores best first: from the top, or a window of rowCount around the local player.</summary>
		public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			List<Score> rows = (best.TryGetValue(board, out Dictionary<string, long> scores) ? scores : new Dictionary<string, long>())
				.OrderByDescending(s => s.Value).Select(s => new Score { userID = s.Key, value = s.Value }).ToList();
			int first = start == LeaderboardStart.PlayerCentered ? Math.Max(0, Math.Min(rows.FindIndex(r => r.userID == player.id) - rowCount / 2, rows.Count - rowCount)) : 0;
			callback(new LeaderboardScoreData { Scores = rows.Skip(first).Take(rowCount).ToArray() });
		}

		class LocalPlayer : ILocalUser
		{
			public string id => "local";
			public string userName => "Player";
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = Application.internetReachability != NetworkReachability.NotReachable;
				callback(authenticated);
			}
		}

		class Score : IScore
		{
			public string userID { get; set; }
			public long value { get; set; }
			public string formattedValue => value.ToString();
		}

		class Leaderboard : ILeaderboard
		{
			public string id { get; set; }
			public void LoadScores(Action<bool> callback) => callback(Instance.player.authenticated);
		}
	}
}
