using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

	public int levelNum;
	Text levelText;
	public GameObject Lock;
	void Start () {
		levelText = GetComponentInChildren <Text>();
		levelText.text = "Level "+levelNum;

		// An unset Unlock_Levels reads as 0, so every level from 1 up starts locked.
		if (PlayerPrefs.GetInt("Unlock_Levels") < levelNum) {

			Lock.SetActive(true);
		} else {

			Lock.SetActive(false);

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
