// Stand-in for Google Play Games: sign-in succeeds as a local player, best scores are kept per board.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private readonly LocalPlayer player = new LocalPlayer();
		private readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static PlayGamesPlatform Activate()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser
		{
			get { return player; }
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!player.authenticated)
			{
				if (callback != null)
				{
					callback(false);
				}
				return;
			}
			long old;
			if (!best.TryGetValue(board, out old) || score > old)
			{
				best[board] = score;
			}
			if (callback != null)
			{
				callback(true);
			}
		}

		public void ShowLeaderboardUI(string board)
		{
			long score;
			best.TryGetValue(board, out score);
			Debug.Log("Play Games leaderboard " + board + ": best " + score);
		}

		private class LocalPlayer : ILocalUser
		{
			public bool authenticated { get; private set; }

			/// <summary>
			/// Always succeeds with no sign-in screen, unlike Play Games, where sign-in can fail or
			/// be cancelled.
			/// </summary>
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				if (callback != null)
				{
					callback(true);
				}
			}
		}
	}
}
