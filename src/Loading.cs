using UnityEngine;

public class Loading : MonoBehaviour {
	public GUITexture bar_1, bar_2;
	
	public static string levelName = "";
	public GUIText percentage;

    private AsyncOperation checkThisForProgress;
    private float diff;
	
	private float buildTextureWidth = 1280;
	private float buildTextureHeight = 800;
	
	void Start()
	{
		//Adjust Loading Bar 

        GuiTextureResizer(bar_1, 406, 20);
        GuiTextureResizer(bar_2, 17, 17);

		
		// levelName is static and must be set before this object starts.
		checkThisForProgress = Application.LoadLevelAsync(levelName);
        // This must run after the resize in Start, so diff holds the scaled bar width rather than
        // the inspector width.
        diff = bar_1.pixelInset.width;
		percentage.fontSize =  Screen.width / 30;


	}
		/*Our diff variable is the width of our bar_1, taken after bar_1 has been resized
	to the screen in Start.

		It is essentially saying, set our width of the guiTexture to that of checkThisForProgress 
	multiplied by our original diff variables value (width of Loading Bar).
	
		We access the bar_2's pixelInset value, to simply resize the width and to use the reference 
	of this variable so it stays the same in all instances, so we do not need to alter the original 
	height, X and Y variables. The second bar is our fill bar.
	
		As we keep track of the progress, the width of our second bar changes which shows the 
	needed progress bar look in the end.
	
					*/
	void Update () {
		// Unity reports async load progress up to 0.9 before the level activates, so adding 0.1
		// lets the text reach 100%; at 0.9 it shows (0.9 + 0.1) * 100 = 100.
		float progress = (checkThisForProgress.progress + .1f) * 100f;
		progress = (float)System.Math.Round(progress,0);
		Debug.Log("Progress: " + checkThisForProgress.progress);
		if(!checkThisForProgress.isDone)
		{
			// The fill width is (progress + 0.1) * diff, so the fill already shows 10% of the full
			// bar at progress 0.
			bar_2.pixelInset = new Rect(bar_2.pixelInset.x,bar_2.pixelInset.y,(checkThisForProgress.progress + .1f) * diff, bar_2.pixelInset.height);
			percentage.GetComponent<GUIText>().text = "" + progress + "%"; 
		}
		
	}
	/* Apply name of the GuiTexture (Bar 1 and 2), apply texture file width and height. 
	It will resize the texture to fit the resolution of the device properly. */
	void GuiTextureResizer(GUITexture guiTextureName,float textureWidth, float textureHeight)
	{
		// The size is a fraction of the 1280x800 layout, so on a 1920 wide screen a 406 wide bar
		// becomes 1920 * 406 / 1280 = 609 pixels.
		guiTextureName.pixelInset = new Rect(0,0,Screen.width * (textureWidth/buildTextureWidth), Screen.height * (textureHeight/ buildTextureHeight));
	}
}
