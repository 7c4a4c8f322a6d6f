// Stand-in for the Google Play Games service: the client interface, the editor's dummy client
// (nobody signs in) and the device's client, which signs a local player in and keeps unlocked
// achievements and best scores in memory.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
	public interface IPlayGamesClient
	{
		bool IsAuthenticated();
		void Authenticate(Action<bool> callback);
		void UnlockAchievement(string achievementId, Action<bool> callback);
		void SubmitScore(string leaderboardId, long score, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace GooglePlayGames.BasicApi
{
	public class DummyClient : IPlayGamesClient
	{
		public bool IsAuthenticated() { return false; }

		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("play games: no sign-in in the editor");
			callback(false);
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback) { callback(false); }
		public void SubmitScore(string leaderboardId, long score, Action<bool> callback) { callback(false); }
		public void ShowAchievementsUI() { }
		public void ShowLeaderboardUI() { }
	}
}

namespace GooglePlayGames.Android
{
	public class AndroidClient : IPlayGamesClient
	{
		bool signedIn;
		readonly SortedSet<string> achievements = new SortedSet<string>();
		readonly SortedDictionary<string, long> bestScores = new SortedDictionary<string, long>();

		public bool IsAuthenticated() { return signedIn; }

		public void Authenticate(Action<bool> callback)
		{
			// Sign-in here succeeds at once with no account picker, while the Play Games client on
			// a device goes through Google Play services and can fail or be cancelled.
			signedIn = true;
			Console.WriteLine("play games: signed in as Local Player");
			callback(true);
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback)
		{
			if (signedIn && achievements.Add(achievementId))
				Console.WriteLine("play games: achievement " + achievementId + " unlocked");
			callback(signedIn);
		}

		public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
		{
			if (signedIn)
			{
				long best;
				if (!bestScores.TryGetValue(leaderboardId, out best) || score > best)
					bestScores[leaderboardId] = score;
				Console.WriteLine("play games: score " + score + " submitted to " + leaderboardId);
			}
			callback(signedIn);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("play games: achievements unlocked: " + string.Join(", ", achievements));
		}

		public void ShowLeaderboardUI()
		{
			// The stub prints the scores instead of opening the Play Games leaderboard screen.
			foreach (var score in bestScores)
				Console.WriteLine("play games: leaderboard " + score.Key + " best " + score.Value);
			Console.WriteLine("play games: leaderboards shown");
		}
	}
}
