/*
 * Holds references to the scene's sound objects and exposes the component through a static field
 * once Start runs.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
	public static Sounds soundsNew;
	public GameObject button;
	public GameObject cityTraffic;
	public GameObject fail;
	public GameObject menuBG;
	public GameObject playBG;
	public GameObject LevelComplete;
    public GameObject busHorn;
    public GameObject kidsScream,kidsScream2;
    public GameObject wiper;
    public GameObject indicator;
    public GameObject parking;
    public GameObject trainPass;
	
	
	void Start () 
	{

		// Set in Start, so another script's Awake sees it unset.
		soundsNew = this;
	
	}

	
	void Update () {
	
	}
}
