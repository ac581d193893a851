/*
 * Results screen for a cleared level, built on UI Text and public action methods instead of
 * polling clicks in Update. Start pays the coin reward, opens the next level on a first clear,
 * adds the score and time bonus to the stored total, shows one to three stars from "Time", fills
 * the labels and submits the score. Ads alternate between two kinds through a static flag that
 * persists across screens. A rewarded video can add 500 more coins after the screen is shown.
 */
using UnityEngine;
using System;
using Prime31;
using UnityEngine.UI;


public class LevelcompleteNew : MonoBehaviour {
	public GameObject star_1;
	public GameObject star_2;
	public GameObject  star_3;
	private  int CurrentLevel;
	/// <summary>
	/// Starts at 0, so it holds only this level's reward, not the stored total.
	/// </summary>
	private int total_Coins;
	
	private int score_Bonus;
	
	private int level_Score;
	
	private int total_Score;
	private int total_Score_i;
	
	public Text scoreBonus;
	public Text levelScore;
	public Text totalScore;
	public Text totalCoins;

	private static Action<UnityEngine.Advertisements.ShowResult> cx;

	void Start () {
		
		Invoke ("ShowAd", 0.45f);
		iTween.FadeTo(star_1.gameObject, iTween.Hash("alpha", 0, "time", 0.3, "easetype", "easeOutQuint"));
		iTween.FadeTo(star_2.gameObject, iTween.Hash("alpha", 0, "time", 0.3, "easetype", "easeOutQuint"));
		iTween.FadeTo(star_3.gameObject, iTween.Hash("alpha", 0,"time", 0.3, "easetype", "easeOutQuint"));
		CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
		if (CurrentLevel == PlayerPrefs.GetInt("Unlock_Levels", 1)) {
			PlayerPrefs.SetInt("Unlock_Levels", CurrentLevel +1);
			total_Coins+=10000;
		}
		else
		{
			total_Coins += 5000;
		}
		// Adds the reward to the stored total: 20000 stored plus a first-clear 10000 gives 30000.
		PlayerPrefs.SetInt("Total_Coins", PlayerPrefs.GetInt("Total_Coins") + total_Coins);
		if(PlayerPrefs.GetFloat("Time") > 50){
			score_Bonus = 500;
		}
		else if(PlayerPrefs.GetFloat("Time") <=50 && PlayerPrefs.GetFloat("Time") > 30){
			score_Bonus = 1000;
		}
		else if(PlayerPrefs.GetFloat("Time") <=30){
			score_Bonus = 1500;
		}

		level_Score = 1000;
		total_Score_i = PlayerPrefs.GetInt("Total_Score");
		total_Score = PlayerPrefs.GetInt("Total_Score");
		total_Score += level_Score + score_Bonus;
		PlayerPrefs.SetInt("Total_Score", total_Score);


		
		

		// Stars are switched on or off at once: above 10 gives three, above 5 up to 10 gives two,
		// and 5 or less gives one.
		if(PlayerPrefs.GetFloat("Time") > 10){
			star_1.gameObject.SetActive(true);
			star_2.gameObject.SetActive(true);
			star_3.gameObject.SetActive(true);
			
			
		}
		else if(PlayerPrefs.GetFloat("Time") <= 10 && PlayerPrefs.GetFloat("Time") > 5){
			star_1.gameObject.SetActive(true);
			star_2.gameObject.SetActive(true);
			star_3.gameObject.SetActive(false);	
		}
		else if(PlayerPrefs.GetFloat("Time") <= 5){
			star_1.gameObject.SetActive(true);
			star_2.gameObject.SetActive(false);
			star_3.gameObject.SetActive(false);		
		}
	
		scoreBonus.text = "Score Bonus:		" +score_Bonus;
		levelScore.text = "Level Score:		" +level_Score;
		totalScore.text = "Total Score:		" +total_Score;
		totalCoins.text = "Total Cash :		" +PlayerPrefs.GetInt("Total_Coins");
		PlayGameServices.submitScore (GSConfig.LeaderBoardID, total_Score);
		GSConfig.CheckAchievments();
	}
	/// <summary>
	/// Alternates ad kinds: while InGameManager.Adtype is false it runs the level-complete action,
	/// otherwise it shows a "video" ad, then flips the flag. Nothing happens, and the flag stays
	/// the same, when gameConfigs.mee is absent.
	/// </summary>
	void ShowAd(){
		
		if (gameConfigs.mee) {

			if(!InGameManager.Adtype)
			{
				gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,2);
			}

			else
			{
				UnityEngine.Advertisements.Advertisement.Show("video");
			}
			InGameManager.Adtype = !InGameManager.Adtype;
		}
	}
	public void purchaseAllbus(){
		// Buys the SKU at index 6 of InAppPurchaseManager.allSkus.
		GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus[6]);
	}
	void Update () {
	}

	public  void FBShare()
	{
		FBMainMenu.Instance.ShareLevelCompleteNormal();
	}

	public void Retry()
	{
		Application.LoadLevel("Loading");
	
	}
	
	public void Next()
	{
		MenuNew.Menunumber = 2;
		Application.LoadLevel("MenuManager");
	}
	
	public void Home()
	{
		MenuNew.Menunumber = 1;
		Application.LoadLevel("Loading");
		Loading.levelName = "MenuManager";		
	}

	public void WatchVideo()
	{
	
		// Shows a rewarded video only when it is ready; otherwise a toast asks the player to wait.
		if (UnityEngine.Advertisements.Advertisement.IsReady ("rewardedVideo")) {
			var options = new UnityEngine.Advertisements.ShowOptions{resultCallback = result => {
						Debug.Log("UnityAdsss=" + result.ToString());
						// Only a result whose text is "Finished" pays the 500 coins. Skipped or
						// failed views add nothing.
						if(result.ToString() == "Finished")
						{

							PlayerPrefs.SetInt("Total_Coins",PlayerPrefs.GetInt("Total_Coins")+500);
							gameConfigs.mee.jarToast("Congratulations! 500 Cash added succesfully.");
						}
					}
				};
		UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
			}
		else {
			gameConfigs.mee.jarToast("Video is getting ready, please wait");
				}
	}
}
