using UnityEngine;

public class driveScript : MonoBehaviour {
	public Texture2D driveNormal;
	public Texture2D  driveRed;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // A missing Drive key reads as 0, so the red texture shows by default.
        if(PlayerPrefs.GetInt("Drive")==0)
        {
			this.GetComponent<GUITexture> ().texture = driveRed;
		}
		else
		{
			this.GetComponent<GUITexture> ().texture = driveNormal;

		}
	}
}
