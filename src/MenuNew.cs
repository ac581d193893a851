using UnityEngine;

/// <summary>
/// Menu panels. The menu opens on the panel that Menunumber names: 2 the level selection, otherwise the main
/// menu. The level-end screens set it before they load "MenuManager".
/// </summary>
public class MenuNew : MonoBehaviour {
	public static MenuNew instance;
	public static int Menunumber = 1;
	public GameObject mainMenu;
	public GameObject levelSelection;
	public GameObject busSelection;

	void Awake () {
		instance = this;
	}

	void Start () {
		if (Menunumber == 2) {
			ShowPanel(levelSelection);
		} else {
			ShowPanel(mainMenu);
		}
	}

	public void Busselection () {
		ShowPanel(busSelection);
	}

	void ShowPanel (GameObject panel) {
		mainMenu.SetActive(panel == mainMenu);
		levelSelection.SetActive(panel == levelSelection);
		busSelection.SetActive(panel == busSelection);
	}
}
