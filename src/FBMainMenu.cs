using System;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Facebook sharing: the game's store page, or the level just completed with the score.
/// </summary>
public class FBMainMenu : MonoBehaviour {
	public static FBMainMenu Instance;
	Uri storePage = new Uri("https://play.google.com/store/apps/details?id=com.example.bussimulator2017");

	void Awake () {
		Instance = this;
	}

	public void ShareNew () {
		FB.ShareLink(storePage, "Bus driving", "Drive the bus through the city and pick up every passenger!");
	}

	public void ShareLevelCompleteNormal () {
		FB.ShareLink(storePage, "Level " + PlayerPrefs.GetInt("CurrentLevel") + " complete", "Total score: " + PlayerPrefs.GetInt("Total_Score"));
	}
}
