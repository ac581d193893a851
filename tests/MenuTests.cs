/*
 * Checks the menu scene's level buttons, the panel MenuNew opens and the free-ride picks. Buttons
 * and Menu load their scripts as a scene would and step one frame before anything is read.
 * MenuNew.Menunumber is static and must be set before loading.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

public class MenuTests : EngineTest
{
	static LevelButton[] Buttons()
	{
		LevelButton[] buttons = null;
		Load(() => buttons = Many(3, i =>
		{
			// levelNum is one-based, and each button gets a child Text for its label.
			var button = Fill(Add<LevelButton>("Level"));
			button.levelNum = i + 1;
			Add<Text>("Text", button.gameObject);
			return button;
		}));
		Step();
		return buttons;
	}

	[Fact]
	public void LevelButtonsShowTheirLabelAndLockUpToTheHighestOpenLevel()
	{
		var buttons = Buttons();
		Assert.Equal(new[] { "Level 1", "Level 2", "Level 3" }, buttons.Select(b => b.GetComponentInChildren<Text>().text));
		// With Unlock_Levels unset only level 1 is open; at 2, levels 1 and 2 are open.
		Assert.Equal(new[] { false, true, true }, buttons.Select(b => b.Lock.activeSelf));

		PlayerPrefs.SetInt("Unlock_Levels", 2);
		Assert.Equal(new[] { false, false, true }, Buttons().Select(b => b.Lock.activeSelf));
	}

	static MenuNew Menu()
	{
		MenuNew menu = null;
		Load(() => menu = Fill(Add<MenuNew>("MenuNew")));
		Step();
		return menu;
	}

	[Fact]
	public void MenuOpensThePanelThatMenunumberNames()
	{
		// Menunumber 2 opens level selection, and 1 opens the main menu.
		MenuNew.Menunumber = 2;
		var menu = Menu();
		Assert.Equal(new[] { false, true, false }, new[] { menu.mainMenu, menu.levelSelection, menu.busSelection }.Select(p => p.activeSelf));

		MenuNew.Menunumber = 1;
		menu = Menu();
		Assert.Equal(new[] { true, false, false }, new[] { menu.mainMenu, menu.levelSelection, menu.busSelection }.Select(p => p.activeSelf));
	}

	[Fact]
	public void FreeRideStoresWeatherAndThemeAndOpensBusSelection()
	{
		MenuNew.Menunumber = 1;
		MenuNew menu = null;
		freeMode free = null;
		Load(() =>
		{
			menu = Fill(Add<MenuNew>("MenuNew"));
			free = Add<freeMode>("FreeRide", menu.mainMenu);
			free.selectedRect = Many(4, i => Obj("Weather" + i, free.gameObject));
		});
		Step();
		Assert.Equal(new[] { true, false, false, false }, free.selectedRect.Select(r => r.activeSelf));

		// This stores SkyBox and highlights only the picked rectangle.
		free.selectWeather(2);
		Assert.Equal(2, PlayerPrefs.GetInt("SkyBox"));
		Assert.Equal(new[] { false, false, true, false }, free.selectedRect.Select(r => r.activeSelf));

		// Rows are theme, road and buildings, and theme 2 keeps buildings 1. Each pick sets
		// FreeRide, and afterwards bus selection is open.
		foreach (var (theme, road, buildings) in new[] { (0, 0, 0), (1, 1, 1), (2, 2, 1) })
		{
			free.SelectTheme(theme);
			Assert.Equal((1, road, buildings), (PlayerPrefs.GetInt("FreeRide"), PlayerPrefs.GetInt("Road"), PlayerPrefs.GetInt("Buildings")));
		}
		Assert.True(menu.busSelection.activeSelf);
		Assert.False(menu.mainMenu.activeSelf);
	}
}
