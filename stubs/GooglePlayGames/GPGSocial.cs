// Stand-in for the Play Games social platform: the ISocialPlatform that LoaderScript activates.
// It takes its client from PlayGamesClientFactory and forwards to it.
using System;
using GooglePlayGames;

namespace UnityEngine.SocialPlatforms
{
	public class GPGSocial : ISocialPlatform, ILocalUser
	{
		readonly IPlayGamesClient client = PlayGamesClientFactory.GetPlatformPlayGamesClient();

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return client.IsAuthenticated(); } }

		public void Authenticate(Action<bool> callback) { client.Authenticate(callback); }

		// Progress of 100 or more unlocks the achievement.
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100)
				client.UnlockAchievement(achievementID, callback);
			else
				callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback) { client.SubmitScore(board, score, callback); }
		public void ShowLeaderboardUI() { client.ShowLeaderboardUI(); }
		public void ShowAchievementsUI() { client.ShowAchievementsUI(); }
	}
}
