// Stand-in for Prime31's Play Games and Google billing plug-ins. PlayGameServices keeps the scores submitted
// and the achievements unlocked; GoogleIAB keeps each purchase asked for and always answers unpaid.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public static readonly HashSet<string> unlockedAchievements = new HashSet<string>();

		public static void submitScore(string leaderboardId, long score)
		{
			scores[leaderboardId] = score;
			Debug.Log("PlayGameServices: score " + score + " to " + leaderboardId);
		}

		public static void showAchievements() => Debug.Log("PlayGameServices: achievements shown (" + string.Join(", ", unlockedAchievements) + ")");

		public static void unlockAchievement(string achievementId)
		{
			if (unlockedAchievements.Add(achievementId))
				Debug.Log("PlayGameServices: unlocked " + achievementId);
		}
	}

	public static class GoogleIAB
	{
		public static readonly List<string> purchasesAsked = new List<string>();

		public static void purchaseProduct(string sku)
		{
			purchasesAsked.Add(sku);
			Debug.Log("GoogleIAB: " + sku + " not paid");
		}
	}
}
