// Stand-in for Unity's Application, PlayerPrefs and Social: scene loads, quitting, URLs, saves
// kept in a plain text file in the working directory, and the active social platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// Fixed false, also where Unity reports true inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		// The load happens at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }
		public static void LoadLevel(int index) { Engine.pendingLoad = index; }

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}

		/// <summary>
		/// Only prints the URL, where Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("url: " + url);
		}
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
						{
							string[] pair = line.Split('=');
							values[pair[0]] = int.Parse(pair[1]);
						}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(v => v.Key + "=" + v.Value));
		}
	}

	public static class Social
	{
		/// <summary>
		/// Null until set, so the members below throw until then; Unity's Social.Active creates a
		/// local default platform instead.
		/// </summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement { }

	public interface IAchievementDescription { }
}
