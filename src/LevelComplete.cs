/*
score mechanics
rate popup
*/


using UnityEngine;
using System;
using Prime31;
/// <summary>
/// Panel, buttons and score labels start off-screen and slide in after the win, unless the rating
/// popup is up, which holds the slide-in until Yes or No is clicked.
/// </summary>
public class LevelComplete : MonoBehaviour {

	public GUITexture board;
	public GUITexture retry;
	public GUITexture next;
	public GUITexture home;
	public GUITexture facebook;
	public GUIText scoreBonus;
	public GUIText levelScore;
	public GUIText totalScore;
	public GUIText totalCoins;
	/// <summary>
	/// Targets for this win: bonus and level score for the level just cleared, and the new stored
	/// totals of score and coins.
	/// </summary>
	private int score_Bonus;
	private int level_Score;
	private int total_Score;
	private int total_Coins;

	/// <summary>
	/// Counters drawn on screen, which Update raises toward the targets every frame so the numbers
	/// count up; the total ones start from the stored totals as they were before this win.
	/// </summary>
	private int score_Bonus_i;
	private int level_Score_i;
	private int total_Score_i;
	private int total_Coins_i;
	public GUITexture star_1;
	public GUITexture star_2;
	public GUITexture star_3;
	public GUITexture star_Shdw1;
	public GUITexture star_Shdw2;
	public GUITexture star_Shdw3;
	public GUITexture ratePop;
	public GUITexture yes;
	public GUITexture no;
	private int CurrentLevel;
	public GUITexture[] allTextures;


	private bool isLevel3;

	//change tento image size
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

	/// <summary>
	/// Scales a texture's size, set against a 1280x800 layout, to the current screen and zeroes its
	/// inset offset; a 256 px wide texture on a 1920 px wide screen becomes 1920 * (256 / 1280) =
	/// 384 px. Running it twice on one texture would scale the already scaled size again.
	/// </summary>
	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		guitextureName.pixelInset = new Rect(0,0, Screen.width * (textureWidth / (buildTexPageWidth)), Screen.height * (textureHeight / buildTexPageHeight));
	}


	/// <summary>
	/// Runs 0.45 s after Start through Invoke, and only when gameConfigs.mee is present.
	/// </summary>
	private void ShowAd(){
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page,2);
		}
	}



	void Start () {
		// Stars fade to alpha 0 first so that TweenLevelComplete can fade them back in one by one.
		iTween.FadeTo(star_1.gameObject, iTween.Hash("alpha", 0, "time", 0.3, "easetype", "easeOutQuint"));
		iTween.FadeTo(star_2.gameObject, iTween.Hash("alpha", 0, "time", 0.3, "easetype", "easeOutQuint"));
		iTween.FadeTo(star_3.gameObject, iTween.Hash("alpha", 0,"time", 0.3, "easetype", "easeOutQuint"));
		Invoke ("ShowAd", 0.45f);
		total_Coins = PlayerPrefs.GetInt("Total_Coins");
		total_Coins_i = PlayerPrefs.GetInt("Total_Coins");
		CurrentLevel = PlayerPrefs.GetInt("CurrentLevel");
		// Only clearing the highest open level opens the next one and pays 10000. A replay pays
		// 5000.
		if (CurrentLevel == PlayerPrefs.GetInt("Unlock_Levels", 1)) {
			PlayerPrefs.SetInt("Unlock_Levels", CurrentLevel +1);
			total_Coins += 10000;
		}
		else
		{
			total_Coins += 5000;
		}
		PlayerPrefs.SetInt("Total_Coins", total_Coins);
		// Lower Time pays more: above 50 gives 500, 31 to 50 gives 1000, 30 or less gives 1500. A
		// missing "Time" key reads as 0 and pays 1500.
		if(PlayerPrefs.GetFloat("Time") > 50){
			score_Bonus = 500;
		}
		else if(PlayerPrefs.GetFloat("Time") <= 50 && PlayerPrefs.GetFloat("Time") > 30){
			score_Bonus = 1000;
		}
		else if(PlayerPrefs.GetFloat("Time") <= 30){
			score_Bonus = 1500;
		}
		
		level_Score = 1000;
		// The old total is kept as the counter's start value before the new total is stored.
		total_Score_i = PlayerPrefs.GetInt("Total_Score");
		total_Score = PlayerPrefs.GetInt("Total_Score");
		total_Score += level_Score + score_Bonus;
		PlayerPrefs.SetInt("Total_Score", total_Score);


		// Every child GUITexture is resized once here, before Positions places them.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		foreach(GUITexture texture in allTextures){
			GuiTextureSizer(texture, texture.pixelInset.width, texture.pixelInset.height);

		}
		// Positions must run before TweenLevelComplete so the tweens start from the off-screen
		// spots.
		Positions();
		// The rating popup appears only on level 3 while "Rate" is still 0; it hides the stars and
		// skips the slide-in, which the Yes or No handlers start later.
		if(CurrentLevel == 3 && PlayerPrefs.GetInt("Rate") == 0){
			ratePop.gameObject.SetActive(true);
			yes.gameObject.SetActive(true);
			no.gameObject.SetActive(true);
			star_1.gameObject.SetActive(false);
			star_2.gameObject.SetActive(false);
			star_3.gameObject.SetActive(false);
			star_Shdw1.gameObject.SetActive(false);
			star_Shdw2.gameObject.SetActive(false);
			star_Shdw3.gameObject.SetActive(false);
		}
		else{
			ratePop.gameObject.SetActive(false);
			yes.gameObject.SetActive(false);
			no.gameObject.SetActive(false);
			TweenLevelComplete();
		}
		// Label size follows screen width: 1280 px gives 36.
		scoreBonus.fontSize = Screen.width/35;
		levelScore.fontSize = Screen.width/35;
		totalScore.fontSize = Screen.width/35;
		totalCoins.fontSize = Screen.width/35;
		// Labels start at x 1.5, off-screen right; TweenLevelComplete moves them to x 0.53.
		scoreBonus.transform.position = new Vector3(1.5f,0.600f,10);
		levelScore.transform.position = new Vector3(1.5f,0.535f,10);
		totalScore.transform.position = new Vector3(1.5f,0.46f,10);
		totalCoins.transform.position = new Vector3(1.5f,0.400f,10);
		// The new total score goes to the leaderboard each time a level is cleared.
		PlayGameServices.submitScore (GSConfig.LeaderBoardID, total_Score);
		GSConfig.ShowAchievements ();
	}


	void NoTrue(){
		no.gameObject.SetActive(true);
	}
	void ShowAch(){
		GSConfig.ShowAchievements();
	}
	void Update () {

		// The activeInHierarchy check keeps the hidden Yes button from reacting. Setting "Rate" to
		// 1 stops the popup from showing again; the slide-in waits 1.2 s and the store page opens.
		if(yes.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && yes.gameObject.activeInHierarchy){
			PlayerPrefs.SetInt("Rate",1);
			ratePop.gameObject.SetActive(false);
			yes.gameObject.SetActive(false);
			no.gameObject.SetActive(false);
		
			star_1.gameObject.SetActive(true);
			star_2.gameObject.SetActive(true);
			star_3.gameObject.SetActive(true);
			star_Shdw1.gameObject.SetActive(true);
			star_Shdw2.gameObject.SetActive(true);
			star_Shdw3.gameObject.SetActive(true);
			Invoke("TweenLevelComplete", 1.2f);
			Application.OpenURL("market://details?id=com.example.bussimulator2017");
		}
		// By the time this check runs, the Yes branch above has already hidden No, so one click
		// can't fire both.
		if(no.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0) && no.gameObject.activeInHierarchy){
			PlayerPrefs.SetInt("Rate",1);
			ratePop.gameObject.SetActive(false);
			yes.gameObject.SetActive(false);
			no.gameObject.SetActive(false);
			TweenLevelComplete();
			star_1.gameObject.SetActive(true);
			star_2.gameObject.SetActive(true);
			star_3.gameObject.SetActive(true);
			star_Shdw1.gameObject.SetActive(true);
			star_Shdw2.gameObject.SetActive(true);
			star_Shdw3.gameObject.SetActive(true);
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
			MenuNew.Menunumber = 2;
			Application.LoadLevel("MenuManager");
		}
		// The steps land exactly on the targets, since each gap is a multiple of the step: a 1500
		// bonus takes 30 frames at 50 per frame, and the level score of 1000 takes 20. The speed
		// depends on the frame rate.
		if(score_Bonus_i < score_Bonus){
			score_Bonus_i+= 50;
		}
		if(level_Score_i < level_Score){
			level_Score_i+= 50;
		}
		if(total_Score_i < PlayerPrefs.GetInt("Total_Score")){
			total_Score_i+= 50;
		}
		// Coins climb 200 per frame, so a 10000 first-clear reward takes 50 frames and a 5000
		// replay reward takes 25.
		if(total_Coins_i < PlayerPrefs.GetInt("Total_Coins")){
			total_Coins_i+= 200;
		}
		scoreBonus.GetComponent<GUIText>().text = ""+score_Bonus_i;
		levelScore.GetComponent<GUIText>().text = ""+level_Score_i;
		totalScore.GetComponent<GUIText>().text = ""+total_Score_i;
		totalCoins.GetComponent<GUIText>().text = ""+total_Coins_i;
		// Retry loads the Loading scene and leaves Loading.levelName as it is.
		if(retry.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			Application.LoadLevel("Loading");

		}
		if(next.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			MenuNew.Menunumber = 2;
			Application.LoadLevel("MenuManager");
		}
		if(facebook.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			FBMainMenu.Instance.ShareNew();
		}
		// Home sets the menu page and the Loading target. The assignment after LoadLevel still
		// runs, because the rest of this method keeps going.
		if(home.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			MenuNew.Menunumber = 1;
			Application.LoadLevel("Loading");
			Loading.levelName = "MenuManager";
		}
		
	}



	/// <summary>
	/// Positions are in screen fractions. The board goes to x 1.5 and the buttons to y -1.5, both
	/// off-screen, and tweens bring them in. Each star sits at z 10, above its shadow at z 5, at
	/// the same spot.
	/// </summary>
	void Positions(){
		board.transform.position = new Vector3(1.5f,0.15f,0);
		retry.transform.position = new Vector3(0.45f,-1.5f,5);
		next.transform.position = new Vector3(0.65f,-1.5f,5);
		home.transform.position = new Vector3(0.27f,-1.5f,5);
		facebook.transform.position = new Vector3(0.4f,-1.5f,10);
		star_1.transform.position = new Vector3(0.35f,0.62f,10);
		star_2.transform.position = new Vector3(0.46f,0.62f,10);
		star_3.transform.position = new Vector3(0.57f,0.62f,10);
		star_Shdw1.transform.position = new Vector3(0.35f,0.62f,5);
		star_Shdw2.transform.position = new Vector3(0.46f,0.62f,5);
		star_Shdw3.transform.position = new Vector3(0.57f,0.62f,5);
	}
	/// <summary>
	/// Star count follows Time: above 10 gives three, above 5 up to 10 gives two, and 5 or less
	/// gives one. Stars not earned are deactivated, and the earned ones fade in with staggered
	/// delays.
	/// </summary>
	void TweenLevelComplete(){
		if(PlayerPrefs.GetFloat("Time") > 10){
			iTween.ScaleTo(star_1.gameObject, iTween.Hash("x", 0, "y",0, "time", 0.4, "delay", 0.2, "easetype", "easeOutQuint"));
			iTween.FadeTo(star_1.gameObject, iTween.Hash("alpha", 1, "time", 0.3,"delay",0.2,  "easetype", "easeOutQuint"));
			iTween.ScaleTo(star_2.gameObject, iTween.Hash("x", 0, "y",0, "time", 0.4, "delay", 0.4, "easetype", "easeOutQuint"));
			iTween.FadeTo(star_2.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay",0.4,  "easetype", "easeOutQuint"));
			iTween.ScaleTo(star_3.gameObject, iTween.Hash("x", 0, "y",0, "time", 0.4, "delay", 0.6, "easetype", "easeOutQuint"));
			iTween.FadeTo(star_3.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay",0.6,  "easetype", "easeOutQuint"));
			
			
		}
		else if(PlayerPrefs.GetFloat("Time") <= 10 && PlayerPrefs.GetFloat("Time") > 5){
			iTween.ScaleTo(star_1.gameObject, iTween.Hash("x", 0, "y",0, "time", 0.4, "delay", 0.4, "easetype", "easeOutQuint"));
			iTween.FadeTo(star_1.gameObject, iTween.Hash("alpha", 1, "time", 0.3,"delay",0.4,  "easetype", "easeOutQuint"));
			iTween.ScaleTo(star_2.gameObject, iTween.Hash("x", 0, "y",0, "time", 0.4, "delay", 0.6, "easetype", "easeOutQuint"));
			iTween.FadeTo(star_2.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay",0.6,  "easetype", "easeOutQuint"));
			star_3.gameObject.SetActive(false);	
		}
		else if(PlayerPrefs.GetFloat("Time") <= 5){
			iTween.ScaleTo(star_1.gameObject, iTween.Hash("x", 0, "y",0, "time", 0.4, "delay", 0.2, "easetype", "easeOutQuint"));
			iTween.FadeTo(star_1.gameObject, iTween.Hash("alpha", 1, "time", 0.3,"delay",0.2,  "easetype", "easeOutQuint"));
			star_2.gameObject.SetActive(false);
			star_3.gameObject.SetActive(false);		
		}
		// Board, labels and buttons slide in with delays that grow by 0.05 to 0.1 s, so they
		// arrive one after another.
		iTween.MoveTo(board.gameObject, iTween.Hash("x", 0.15f, "time", 0.75, "delay",0, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(scoreBonus.gameObject, iTween.Hash("x", 0.53f, "time", 0.75,"delay",0.05, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(levelScore.gameObject, iTween.Hash("x", 0.53f, "time", 0.75,"delay",0.1, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(totalScore.gameObject, iTween.Hash("x", 0.53f, "time", 0.75,"delay",0.15, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(totalCoins.gameObject, iTween.Hash("x", 0.53f, "time", 0.75,"delay",0.2, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(retry.gameObject, iTween.Hash("y", 0.175f, "time", 0.75,"delay",0.1,"easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(next.gameObject, iTween.Hash("y", 0.175f, "time", 0.75,"delay",0.2, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(home.gameObject, iTween.Hash("y", 0.175f, "time", 0.75,"delay",0.3, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(facebook.gameObject, iTween.Hash("y", 0.05f, "time", 0.75,"delay",0.35, "easetype", iTween.EaseType.easeOutBack));
	
	}
}
