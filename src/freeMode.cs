/*
 * Stores free-ride menu choices in PlayerPrefs. Weather buttons save a SkyBox index and highlight
 * the matching rect, and theme buttons save Road and Buildings values before calling Busselection.
 */
using UnityEngine;

public class freeMode : MonoBehaviour {
    public GameObject[] selectedRect;
	// Use this for initialization
	void Start ()
    {
        for(int i=0;i<selectedRect.Length;i++)
        {
            selectedRect[i].SetActive(false);
        }
        // Starts with the first entry highlighted, so an empty array throws here.
        selectedRect[0].SetActive(true);
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void selectWeather(int value)
    {
        PlayerPrefs.SetInt("SkyBox", value);
        for (int i = 0; i < selectedRect.Length; i++)
        {
            selectedRect[i].SetActive(false);
        }
        // value indexes selectedRect, so it must lie between 0 and Length-1.
        selectedRect[value].SetActive(true);
    }

    public void SelectTheme(int value)
    {
        PlayerPrefs.SetInt("FreeRide", 1);

        if (value==0) // Road ,Bulidings 0
        {
            PlayerPrefs.SetInt("Road", 0);
            PlayerPrefs.SetInt("Buildings", 0);
        }
        else if (value == 1) // Road ,Bulidings 1
        {
            PlayerPrefs.SetInt("Road", 1);
            PlayerPrefs.SetInt("Buildings", 1);
        }
        else // Road ,Bulidings 2
        {
            // Any value other than 0 or 1 lands here; for example, 2 gives Road 2 and Buildings 1.
            PlayerPrefs.SetInt("Road", 2);
            PlayerPrefs.SetInt("Buildings", 1);
        }
		MenuNew.instance.Busselection();
    }
}
