using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

	public int levelNum;
	Text levelText;
	public GameObject Lock;
	void Start () {
		levelText = GetComponentInChildren <Text>();
		levelText.text = "Level "+levelNum;

		// Unlock_Levels is the highest open level; unset, only level 1 is open.
		if (PlayerPrefs.GetInt("Unlock_Levels", 1) < levelNum) {

			Lock.SetActive(true);
		} else {

			Lock.SetActive(false);

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
