using Prime31;
using UnityEngine;

/// <summary>
/// Play Games set-up: the leaderboard for the total score, and an achievement for each of a few levels.
/// </summary>
public static class GSConfig {
	public static string LeaderBoardID = "leaderboard_total_score";
	// A level's achievement unlocks once the level is completed, that is once the next one is open.
	static int[] achievementLevels = { 1, 10, 20, 30 };

	public static void ShowAchievements () {
		PlayGameServices.showAchievements();
	}

	public static void CheckAchievments () {
		for (int i = 0; i < achievementLevels.Length; i++) {
			if (PlayerPrefs.GetInt("Unlock_Levels", 1) > achievementLevels[i]) {
				PlayGameServices.unlockAchievement("achievement_level_" + achievementLevels[i]);
			}
		}
	}
}
