using System;
using System.Linq;
using Facebook.Unity;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Program;

public class LevelEndTests : EngineTest
{
	// Each screen is shown as the level's end shows it, with the prefs that the level left.
	static T Show<T>(int level, int time, Func<T> build, int frames)
	{
		// These are written before the build, so the screen finds them when it wakes. Time is
		// stored as a float, and PlayerPrefs keeps the type a key was set with, so only a float
		// read sees it.
		PlayerPrefs.SetInt("CurrentLevel", level);
		PlayerPrefs.SetFloat("Time", time);
		T screen = default;
		Load(() =>
		{
			Add<gameConfigs>("gameConfigs");
			Add<FBMainMenu>("FBMainMenu");
			screen = build();
		});
		// LevelComplete gets one frame, so its tests can see the count-up before it ends; the
		// other two screens get 15 and 10.
		Step(frames);
		return screen;
	}

	static LevelComplete Complete(int level, int time) => Show(level, time, BuildLevelComplete, 1);
	static LevelcompleteNew CompleteNew(int level, int time) => Show(level, time, () => Fill(Add<LevelcompleteNew>("LevelcompleteNew")), 15);

	static LevelFailed Failed(int health, int time, string message = null)
	{
		PlayerPrefs.SetInt("Health", health);
		// This is a static set before loading: null means a plain failure, and a message marks a
		// missed pick-up.
		LevelFailed.newText = message;
		return Show(3, time, () => Fill(Add<LevelFailed>("LevelFailed")), 10);
	}

	static (int, int, int) Awards() => (PlayerPrefs.GetInt("Unlock_Levels"), PlayerPrefs.GetInt("Total_Coins"), PlayerPrefs.GetInt("Total_Score"));

	static void AssertLoads(Action press, string scene, int menuNumber, string levelName)
	{
		// These seeds make a button that writes nothing fail. The exception is where the expected
		// value equals the seed, as retry's 0 and Gameplay do; there only the loaded scene name
		// proves the click.
		MenuNew.Menunumber = 0;
		Loading.levelName = "Gameplay";
		// A load lands only at the end of a frame, so press must step one. The CompleteNew cases
		// call Step themselves after the method.
		press();
		Assert.Equal((scene, menuNumber, levelName), (Application.loadedLevelName, MenuNew.Menunumber, Loading.levelName));
	}

	static void Escape()
	{
		Input.Press(KeyCode.Escape);
		Step();
	}

	/// <summary>
	/// Level 1 with 40 seconds left. After one frame, unlock 2, 10000 coins and 2000 score are
	/// already saved, while the coin label still reads 200 and no ad has been asked. Sixty frames
	/// later the labels, the third star, the board, the buttons, the leaderboard and one
	/// level-complete ad are all in place.
	/// </summary>
	[Fact]
	public void LevelCompletePaysUnlocksCountsUpAndSlidesIn()
	{
		var screen = Complete(1, 40);
		Assert.Equal((2, 10000, 2000), Awards());
		Assert.Equal("200", screen.totalCoins.text);
		Assert.Empty(gameConfigs.mee.pagesAsked);

		Step(60);
		Assert.Equal(new[] { "1000", "1000", "2000", "10000" }, new[] { screen.scoreBonus, screen.levelScore, screen.totalScore, screen.totalCoins }.Select(t => t.text));
		Assert.Equal(1f, screen.star_3.color.a, 3);
		Assert.Equal(0.15f, screen.board.transform.position.x, 3);
		Assert.Equal(0.175f, screen.next.transform.position.y, 3);
		Assert.Equal(2000, PlayGameServices.scores[GSConfig.LeaderBoardID]);
		Assert.Equal(new[] { gameConfigs.LEVELCOMPLETE_page }, gameConfigs.mee.pagesAsked);

		int shares = FB.shared.Count;
		Click(screen.facebook);
		Assert.Equal(shares + 1, FB.shared.Count);

		// Level 2 adds 10000 coins and 2000 score and opens level 3. Replaying level 1 keeps the
		// unlock at 3 and adds 5000 coins and 2000 score.
		Complete(2, 40);
		Assert.Equal((3, 20000, 4000), Awards());
		Complete(1, 40);
		Assert.Equal((3, 25000, 6000), Awards());
	}

	[Fact]
	public void BothScreensGiveBonusAndStarsByTheTimeLeft()
	{
		// Rows are seconds left, bonus and stars. 51 gives 500 and 50 gives 1000, both with three
		// stars; 10 gives 1500 with two; 5 gives 1500 with one. Both screens must agree on each
		// row.
		foreach (var (time, bonus, stars) in new[] { (51, 500, 3), (50, 1000, 3), (10, 1500, 2), (5, 1500, 1) })
		{
			var screen = Complete(1, time);
			Step(60);
			Assert.Equal(bonus.ToString(), screen.scoreBonus.text);
			Assert.Equal(stars, new[] { screen.star_1, screen.star_2, screen.star_3 }.Count(s => s.gameObject.activeSelf));

			var ui = CompleteNew(1, time);
			Assert.Equal("Score Bonus:\t\t" + bonus, ui.scoreBonus.text);
			Assert.Equal(stars, new[] { ui.star_1, ui.star_2, ui.star_3 }.Count(s => s.activeSelf));
		}
	}

	/// <summary>
	/// On level 3 with Rate unset, the popup shows and the stars are hidden. Pressing no sets Rate
	/// to 1 and opens nothing, so level 3 does not ask again.
	/// </summary>
	[Fact]
	public void RatingPopupShowsOnLevelThreeUntilRated()
	{
		var screen = Complete(3, 40);
		Assert.True(screen.ratePop.gameObject.activeSelf);
		Assert.False(screen.star_1.gameObject.activeSelf);
		Click(screen.no);
		Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
		Assert.False(screen.ratePop.gameObject.activeSelf);
		Assert.True(screen.star_1.gameObject.activeSelf);
		Assert.Null(Application.openedURL);
		Assert.False(Complete(3, 40).ratePop.gameObject.activeSelf);

		// Only level 3 asks. Pressing yes opens the store page and also sets Rate, and the stars
		// then fade in as usual.
		PlayerPrefs.SetInt("Rate", 0);
		Assert.False(Complete(2, 40).ratePop.gameObject.activeSelf);
		screen = Complete(3, 40);
		Click(screen.yes);
		Assert.Equal("market://details?id=com.example.bussimulator2017", Application.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
		Step(60);
		Assert.Equal(1f, screen.star_1.color.a, 3);
	}

	[Fact]
	public void LevelEndButtonsLeadToTheirScenes()
	{
		// Retry and home pass through Loading, with levelName naming the target. Next goes to
		// MenuManager with Menunumber 2, and so does Escape.
		foreach (var (button, scene, menuNumber, levelName) in new (Func<LevelComplete, GUITexture>, string, int, string)[] {
			(s => s.retry, "Loading", 0, "Gameplay"), (s => s.next, "MenuManager", 2, "Gameplay"), (s => s.home, "Loading", 1, "MenuManager") })
		{
			var screen = Complete(2, 40);
			Step(60);
			AssertLoads(() => Click(button(screen)), scene, menuNumber, levelName);
		}
		AssertLoads(() => { Complete(2, 40); Escape(); }, "MenuManager", 2, "Gameplay");

		AssertLoads(() => { CompleteNew(2, 40).Retry(); Step(); }, "Loading", 0, "Gameplay");
		AssertLoads(() => { CompleteNew(2, 40).Next(); Step(); }, "MenuManager", 2, "Gameplay");
		AssertLoads(() => { CompleteNew(2, 40).Home(); Step(); }, "Loading", 1, "MenuManager");

		AssertLoads(() => Click(Failed(0, 30).retry), "Loading", 0, "Gameplay");
		AssertLoads(() => Click(Failed(0, 30).home), "Loading", 1, "MenuManager");
		AssertLoads(() => { Failed(0, 30); Escape(); }, "MenuManager", 2, "Gameplay");
		Click(Failed(0, 30).moreGames);
		Assert.Equal("market://search?q=pub:Example Studio", Application.openedURL);
	}

	[Fact]
	public void LevelcompleteNewPaysUnlocksShowsAndShares()
	{
		var screen = CompleteNew(1, 40);
		Assert.Equal((2, 10000, 2000), Awards());
		Assert.Equal(new[] { "Score Bonus:\t\t1000", "Level Score:\t\t1000", "Total Score:\t\t2000", "Total Cash :\t\t10000" },
			new[] { screen.scoreBonus, screen.levelScore, screen.totalScore, screen.totalCoins }.Select(t => t.text));
		Assert.Equal(2000, PlayGameServices.scores[GSConfig.LeaderBoardID]);
		Assert.Contains("achievement_level_1", PlayGameServices.unlockedAchievements);

		screen.FBShare();
		Assert.StartsWith("Level 1 complete: Total score: 2000", FB.shared.Last());
		screen.purchaseAllbus();
		Assert.Equal("com.example.bussimulator2017.allbuses", GoogleIAB.purchasesAsked.Last());

		CompleteNew(2, 40);
		Assert.Equal((3, 20000, 4000), Awards());
		CompleteNew(1, 40);
		Assert.Equal((3, 25000, 6000), Awards());
	}

	[Fact]
	public void LevelCompleteAdAlternatesBetweenThePluginAndAVideo()
	{
		// pagesAsked belongs to the newest scene's gameConfigs, so each check sees one screen
		// only. The order is a plugin ad, then a finished video, then the plugin again.
		InGameManager.Adtype = false;
		Advertisement.ready = true;
		int videos = Advertisement.shown.Count;
		CompleteNew(1, 40);
		Assert.Equal(new[] { gameConfigs.LEVELCOMPLETE_page }, gameConfigs.mee.pagesAsked);
		Assert.Equal(videos, Advertisement.shown.Count);
		CompleteNew(2, 40);
		Assert.Empty(gameConfigs.mee.pagesAsked);
		Assert.Equal("video: Finished", Advertisement.shown.Last());
		CompleteNew(3, 40);
		Assert.Equal(new[] { gameConfigs.LEVELCOMPLETE_page }, gameConfigs.mee.pagesAsked);
	}

	[Fact]
	public void WatchVideoPaysOnlyForAFinishedVideo()
	{
		var screen = CompleteNew(1, 40);
		// Rows are ready, skips and the expected toast. Only a finished video pays 500, taking
		// 10000 to 10500, and coins stay there through the skipped and unready rows.
		foreach (var (ready, skips, toast) in new[] { (true, false, "Congratulations! 500 Cash added succesfully."), (true, true, null), (false, false, "Video is getting ready, please wait") })
		{
			Advertisement.ready = ready;
			Advertisement.playerSkips = skips;
			int toasts = gameConfigs.mee.toasts.Count;
			screen.WatchVideo();
			Assert.Equal(10500, PlayerPrefs.GetInt("Total_Coins"));
			Assert.Equal(toast, gameConfigs.mee.toasts.Skip(toasts).SingleOrDefault());
		}
	}

	[Fact]
	public void LevelFailedTitlesFollowHealthTimeAndTheMissedPickUp()
	{
		// Health 3 with time left gets one of three crash titles, and 1 second left gives Time
		// Over. Either pick-up message gives Pick up Missed, with the message shown as the body.
		var crashed = Failed(3, 30);
		Assert.Contains(crashed.text_2.text, new[] { "Crashed", "Damaged", "Repair" });
		Assert.Equal(new[] { gameConfigs.LEVELFAIL_page }, gameConfigs.mee.pagesAsked);
		Assert.Equal("Time Over", Failed(3, 1).text_2.text);
		var missed = Failed(0, 30, "You missed a pick up!");
		Assert.Equal(("Pick up Missed", "You missed a pick up!"), (missed.text_2.text, missed.text.text));
		Assert.Equal("Pick up Missed", Failed(0, 30, "Children are waiting, never miss your pick-up").text_2.text);
	}
}
