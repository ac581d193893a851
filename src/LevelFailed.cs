/*
Level Fail mechanics
random messgae generation
*/

using UnityEngine;

/// <summary>
/// Shows a random failure message picked from "Health" and "Time", plus retry, more-games and home
/// buttons.
/// </summary>
public class LevelFailed : MonoBehaviour {

	public GUITexture board;
	public GUITexture retry;
	public GUITexture moreGames;
	public GUITexture home;
	public GUIText text;
	public GUIText text_2;
	/// <summary>
	/// Static, so these strings keep whatever was last assigned, even from before this scene
	/// started.
	/// </summary>
	public static string newText;
	public static string newText_2;


	int randomNumber;
	int randomNumber_2;
	int randomNumber_3;
	public GUITexture[] allTextures;
	
	//change tento image size
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;
	/// <summary>
	/// Scales each texture's 1280x800 layout size to the current screen, just as on the
	/// level-complete screen.
	/// </summary>
	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		guitextureName.pixelInset = new Rect(0,0, Screen.width * (textureWidth / (buildTexPageWidth)), Screen.height * (textureHeight / buildTexPageHeight));
	}


	/// <summary>
	/// Called 0.2 s after Start through Invoke.
	/// </summary>
	private void ShowAd(){
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,2);
	}
	void Start () {
		Invoke ("ShowAd", 0.2f);
		// Random.Range with ints excludes the upper bound, so randomNumber is 0 to 5 and
		// randomNumber_2 is 0 to 2.
		randomNumber = Random.Range(0,6);
		randomNumber_2 = Random.Range(0,3);
		randomNumber_3 = Random.Range(0,1);
		
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		foreach(GUITexture texture in allTextures){
			GuiTextureSizer(texture, texture.pixelInset.width, texture.pixelInset.height);
			
		}
		// At 1280 px wide the body text is 42 and the headline 51.
		text.fontSize = Screen.width/30;
		text_2.fontSize = Screen.width/25;
		// With "Health" at 3, one of six crash or damage messages is picked. Longer sentences
		// start further left, at x 0.245, than the shortest ones, at 0.31 to 0.315.
		if(PlayerPrefs.GetInt("Health") == 3){
			if(randomNumber == 0){
				newText_2 = "Crashed";text_2.transform.position = new Vector3(0.43f,0.67f,10);
				newText = "Drive smart and avoid crashing!";text.transform.position = new Vector3(0.31f,0.5f,10);
			}
			else if(randomNumber == 1){
				newText_2 = "Crashed";text_2.transform.position = new Vector3(0.43f,0.67f,10);
				newText = "Your destination is reward for safe driving!";text.transform.position = new Vector3(0.245f,0.5f,10);
			}
			
			else if(randomNumber == 2){
				newText_2 = "Damaged";text_2.transform.position = new Vector3(0.43f,0.67f,10);
				newText = "Careful driving will help you reach on time!";text.transform.position = new Vector3(0.245f,0.5f,10);
			}
			else if(randomNumber == 3){
				newText_2 = "Damaged";text_2.transform.position = new Vector3(0.43f,0.67f,10);
				newText = "Drive safe and avoid crashing!";text.transform.position = new Vector3(0.315f,0.5f,10);
			}
			else if(randomNumber == 4){
				newText_2 = "Repair";text_2.transform.position = new Vector3(0.445f,0.67f,10);
				newText = "Drive carefully and drop passengers safe!";text.transform.position = new Vector3(0.28f,0.5f,10);
			}
			else if(randomNumber == 5){
				newText_2 = "Repair";text_2.transform.position = new Vector3(0.445f,0.67f,10);
				newText = "Avoid crashing and be the safe driver!";text.transform.position = new Vector3(0.28f,0.5f,10);
			}
		}
		
		// This check runs after the health check, so a time-over message replaces a crash message
		// when both apply. If neither applies, the static text keeps its earlier value.
		if(PlayerPrefs.GetFloat("Time") < 2){
			if(randomNumber_2 == 0){
				newText_2 = "Time Over";text_2.transform.position = new Vector3(0.42f,0.67f,10);
				newText = "Hurry Up. Drive as fast as you can!";text.transform.position = new Vector3(0.3f,0.5f,10);
			}
			else if(randomNumber_2 == 1){
				newText_2 = "Time Over";text_2.transform.position = new Vector3(0.42f,0.67f,10);
				newText = "Is it a great feeling to be a slow driver?";text.transform.position = new Vector3(0.27f,0.5f,10);
			}
			else if(randomNumber_2 == 2){
				newText_2 = "Time Over";text_2.transform.position = new Vector3(0.42f,0.67f,10);
				newText = "You need to hurry up before time up!";text.transform.position = new Vector3(0.275f,0.5f,10);
			}
		}
		
		// If the static text already holds one of these pick-up messages, its headline becomes
		// "Pick up Missed" and both lines are moved.
		if(newText == "You missed a pick up!"){
			newText_2 = "Pick up Missed";text.transform.position = new Vector3(0.375f,0.55f,10);text_2.transform.position = new Vector3(0.385f,0.67f,10);
		}
		else if(newText == "Children are waiting, never miss your pick-up"){
			newText_2 = "Pick up Missed";text.transform.position = new Vector3(0.235f,0.55f,10);text_2.transform.position = new Vector3(0.385f,0.67f,10);
		}
		text.GetComponent<GUIText>().text = newText;
		text_2.GetComponent<GUIText>().text = newText_2;
		// Unlike the level-complete screen, everything is placed on-screen at once, with no
		// slide-in.
		Positions();

	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			MenuNew.Menunumber = 2;
			Application.LoadLevel("MenuManager");
		}
		if(retry.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			Application.LoadLevel("Loading");
			
		}
		// Opens a store search page and logs the click.
		if(moreGames.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			Application.OpenURL("market://search?q=pub:Example Studio");
			print("moregames");
		}
		if(home.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)){
			MenuNew.Menunumber = 1;
			Application.LoadLevel("Loading");
			Loading.levelName = "MenuManager";
		}
		
	}
	void Positions(){
		board.transform.position = new Vector3(0.15f,0.15f,0);
		retry.transform.position = new Vector3(0.46f,0.15f,5);
		moreGames.transform.position = new Vector3(0.65f,0.15f,5);
		home.transform.position = new Vector3(0.27f,0.15f,5);
	}
}
