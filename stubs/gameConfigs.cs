// Stand-in for the ad plug-in gameConfigs: it keeps the pages that ads were asked for and shows each toast as
// a line of output.
using System.Collections.Generic;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public const int LEVELCOMPLETE_page = 1, LEVELFAIL_page = 2;
	public readonly List<int> pagesAsked = new List<int>();
	public readonly List<string> toasts = new List<string>();

	void Awake()
	{
		mee = this;
	}

	public void runActions(int page, int action)
	{
		pagesAsked.Add(page);
		Debug.Log("gameConfigs: ad for page " + page);
	}

	public void jarToast(string text)
	{
		toasts.Add(text);
		Debug.Log("toast: " + text);
	}
}
