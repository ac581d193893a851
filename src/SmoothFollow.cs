/*
 * Configures a driving scene from saved preferences and moves the camera around the player's
 * vehicle. Awake rotates a four-step theme counter, turns on the chosen level or the free-ride
 * area and one vehicle, sets the follow distance and height for that vehicle, and applies road
 * textures, buildings, skybox and weather particles. Start publishes the instance, finds the
 * object tagged Player, moves it to a spawn point, stores CurrentLevel, and looks up parking
 * triggers and camera anchors by name. Each frame Update picks a camera mode from trigger state
 * and InGameManager.camSelection, and LateUpdate places the camera for that mode.
 */
using UnityEngine;
using UnityEngine.UI;
public class SmoothFollow : MonoBehaviour
{
	//target is to follow
	public static SmoothFollow _instance;
	/// <summary>
	/// Overwritten in Start by the object tagged Player, so any value set in the Inspector is
	/// replaced.
	/// </summary>
	public Transform target;
	/// <summary>
	/// Horizontal offset behind the target in mode 1; Awake replaces it with a per-vehicle value
	/// when SelectBus is 0 to 9.
	/// </summary>
	public float distance = 10.0f;
	public float height= 5f;
	/// <summary>
	/// Both damping factors are multiplied by Time.deltaTime to form the Lerp fraction; at 60 fps,
	/// 2.0 gives about 0.033, so each frame closes roughly 3% of the remaining gap.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
    /// <summary>
    /// Camera mode read by LateUpdate: 0 and 2 glide toward camLocation1 and camLocation2, 1
    /// follows behind the target, and 3 to 5 snap to camLocation3 to camLocation5.
    /// </summary>
    public int CamSwitcher;
    /// <summary>
    /// Latch that lets the second trigger pair schedule CameraSwitcher only once; nothing in this
    /// file clears it.
    /// </summary>
    public bool isCamMode=false;
    /// <summary>
    /// pr and pr3 are read through stopped and stopped2 respectively, and the same holds for pr2
    /// and pr4; all four are looked up in Start only outside free ride.
    /// </summary>
    public ParkingTrigger pr,pr3;
    public ParkingTrigger2 pr2,pr4;
    /// <summary>
    /// Found by name in Start, which replaces any Inspector assignment.
    /// </summary>
    public GameObject camLocation1, camLocation2,camLocation3,camLocation4, camLocation5;
  
    /// <summary>
    /// busPos[i] is the spawn point for Levels[i]; Start reads Levels[0] through Levels[29] until
    /// it finds an active one, so when none is active it needs 30 entries.
    /// </summary>
    public GameObject[] Levels,busPos;
    /// <summary>
    /// buses is indexed by SelectBus; LevelObjs runs parallel to Levels and is switched together
    /// with it.
    /// </summary>
    public GameObject[] buses, LevelObjs;
    /// <summary>
    /// Awake fills slots 0 to 6: slots 0 to 3 take texture 0 of the chosen set, slot 4 takes
    /// texture 1, and slots 5 and 6 take texture 2.
    /// </summary>
    public Material[] matForSnowNormal;
    public Texture2D[] snowTextures,normalTextures,countyTextures;
    public GameObject city, county, freeRide;
    /// <summary>
    /// Indexed directly by the SkyBox preference, so it needs an entry for each value from 0 to 3.
    /// </summary>
    public Material[] skyBox;
    public GameObject snowParticles, rainParticles;
    /// <summary>
    /// Theme counter that cycles 0, 1, 2, 3 through PlayerPrefs across scene loads.
    /// </summary>
    int randomThemes;
    public Image fader;

    //test cases
    public bool isTest;
    public int testLevel;
    public int testBus;
    public InGameManager camSel;
    /// <summary>
    /// Awake runs before Start, so the level and vehicle activated here are what Start's
    /// activeInHierarchy checks see.
    /// </summary>
    void Awake()
    {
        if(isTest)
        {
            PlayerPrefs.SetInt("SelectLevel", testLevel);
            PlayerPrefs.SetInt("SelectBus", testBus);
        }
        // The theme advances only outside free ride: a stored value below 3 is incremented and 3
        // wraps to 0. A missing key reads as 0, so the first run gets theme 1. A negative value
        // increments without matching any branch below, so SkyBox, Road and Buildings keep their
        // earlier values.
        if (PlayerPrefs.GetInt("FreeRide") == 0)
        {
            randomThemes = PlayerPrefs.GetInt("RandomTheme");
            if (randomThemes < 3)
            {
                randomThemes++;
                PlayerPrefs.SetInt("RandomTheme", randomThemes);
            }
            else
            {
                randomThemes = 0;
                PlayerPrefs.SetInt("RandomTheme", randomThemes);
            }

            // Each theme fixes one SkyBox, Road and Buildings combination; for example, theme 2
            // gives skybox 2, the texture set in countyTextures, and buildings 1.
            if (PlayerPrefs.GetInt("RandomTheme") == 0)
            {
                PlayerPrefs.SetInt("SkyBox", 0);
                PlayerPrefs.SetInt("Road", 0);
                PlayerPrefs.SetInt("Buildings", 1);
            }
            else if (PlayerPrefs.GetInt("RandomTheme") == 1)
            {
                PlayerPrefs.SetInt("SkyBox", 1);
                PlayerPrefs.SetInt("Road", 1);
                PlayerPrefs.SetInt("Buildings", 0);
            }
            else if (PlayerPrefs.GetInt("RandomTheme") == 2)
            {
                PlayerPrefs.SetInt("SkyBox", 2);
                PlayerPrefs.SetInt("Road", 2);
                PlayerPrefs.SetInt("Buildings", 1);
            }
            else if (PlayerPrefs.GetInt("RandomTheme") == 3)
            {
                PlayerPrefs.SetInt("SkyBox", 3);
                PlayerPrefs.SetInt("Road", 0);
                PlayerPrefs.SetInt("Buildings", 0);
            }
        }

        // SelectLevel is 1-based while Levels and LevelObjs are 0-based, so level i activates
        // index i-1, up to the last entry of Levels.
        for (int i=1; i<=Levels.Length; i++)
        {
            // A SelectLevel outside 1 to Levels.Length, or a FreeRide value other than 0 or 1,
            // matches neither branch, so the free-ride root keeps the active state it had in the
            // scene.
            if (PlayerPrefs.GetInt("SelectLevel") == i && PlayerPrefs.GetInt("FreeRide") == 0)
            {
                Levels[i - 1].SetActive(true);
                LevelObjs[i - 1].SetActive(true);
                freeRide.gameObject.SetActive(false);
               
            }
            else if (PlayerPrefs.GetInt("SelectLevel") == i && PlayerPrefs.GetInt("FreeRide") == 1)
            {
                freeRide.gameObject.SetActive(true);
                Levels[i - 1].SetActive(false);
                LevelObjs[i - 1].SetActive(false);
            }
        }
        // Only the vehicle whose index equals SelectBus stays active; an out-of-range SelectBus
        // hides every one.
        for (int i = 0; i < buses.Length; i++)
        {
            if (PlayerPrefs.GetInt("SelectBus") == i)
            {
                buses[i].SetActive(true);
            }
            else
            {
                buses[i].SetActive(false);
            }


            // The distance and height chain sits inside the loop, so it runs once per vehicle with
            // the same result; with an empty buses array, or a SelectBus above 9, the Inspector
            // values stay. For example, SelectBus 7 gives distance 24 and height 9.
            if (PlayerPrefs.GetInt("SelectBus") == 0)
            {
                distance = 30;
                height = 10;
            }

            else if (PlayerPrefs.GetInt("SelectBus") == 1)
            {
                distance = 27;
                height = 10;
            }

            else if (PlayerPrefs.GetInt("SelectBus") == 2)
            {
                distance = 26;
                height = 9;
            }

            else if (PlayerPrefs.GetInt("SelectBus") == 3)
            {
                distance = 30;
                height = 10;
            }

            else if (PlayerPrefs.GetInt("SelectBus") == 4)
            {
                distance = 30;
                height = 8;
            }

            else if (PlayerPrefs.GetInt("SelectBus") == 5)
            {
                distance =31;
                height = 9;
            }

            else if (PlayerPrefs.GetInt("SelectBus") == 6)
            {
                distance = 29;
                height = 9;
            }

            else if (PlayerPrefs.GetInt("SelectBus") == 7)
            {
                distance =24;
                height = 9;
            }
            else if (PlayerPrefs.GetInt("SelectBus") == 8)
            {
                distance = 30;
                height = 10;
            }

            else if (PlayerPrefs.GetInt("SelectBus") == 9)
            {
                distance = 25;
                height = 9;
            }
           
        }

        // Road 0, 1 and 2 choose normalTextures, snowTextures and countyTextures; any other value
        // leaves the materials' current textures in place.
        if (PlayerPrefs.GetInt("Road") == 0)
        {
            matForSnowNormal[0].mainTexture = normalTextures[0];
            matForSnowNormal[1].mainTexture = normalTextures[0];
            matForSnowNormal[2].mainTexture = normalTextures[0];
            matForSnowNormal[3].mainTexture = normalTextures[0];
            matForSnowNormal[4].mainTexture = normalTextures[1];
            matForSnowNormal[5].mainTexture = normalTextures[2];
            matForSnowNormal[6].mainTexture = normalTextures[2];
        }
        else if (PlayerPrefs.GetInt("Road") == 1)
        {
            matForSnowNormal[0].mainTexture = snowTextures[0];
            matForSnowNormal[1].mainTexture = snowTextures[0];
            matForSnowNormal[2].mainTexture = snowTextures[0];
            matForSnowNormal[3].mainTexture = snowTextures[0];
            matForSnowNormal[4].mainTexture = snowTextures[1];
            matForSnowNormal[5].mainTexture = snowTextures[2];
            matForSnowNormal[6].mainTexture = snowTextures[2];
        }
        else if (PlayerPrefs.GetInt("Road") == 2)
        {
            matForSnowNormal[0].mainTexture = countyTextures[0];
            matForSnowNormal[1].mainTexture = countyTextures[0];
            matForSnowNormal[2].mainTexture = countyTextures[0];
            matForSnowNormal[3].mainTexture = countyTextures[0];
            matForSnowNormal[4].mainTexture = countyTextures[1];
            matForSnowNormal[5].mainTexture = countyTextures[2];
            matForSnowNormal[6].mainTexture = countyTextures[2];
        }


        // Buildings 0 shows the city, 1 the county.
        city.SetActive(PlayerPrefs.GetInt("Buildings") == 0);
        county.SetActive(PlayerPrefs.GetInt("Buildings") == 1);

        // SkyBox 0 pairs skybox 0 with rain, 1 pairs skybox 1 with snow, and 2 and 3 show neither
        // particle system.
        if (PlayerPrefs.GetInt("SkyBox") == 0)
        {
            RenderSettings.skybox = skyBox[0];
            snowParticles.SetActive(false);
            rainParticles.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("SkyBox") == 1)
        {
            RenderSettings.skybox = skyBox[1];
            snowParticles.SetActive(true);
            rainParticles.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("SkyBox") == 2)
        {
            RenderSettings.skybox = skyBox[2];
            snowParticles.SetActive(false);
            rainParticles.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("SkyBox") == 3)
        {
            RenderSettings.skybox = skyBox[3];
            snowParticles.SetActive(false);
            rainParticles.SetActive(false);
        }
    }
	void Start ()
	{
        _instance = this;
        // FindGameObjectWithTag returns null when no active object carries the tag, and reading
        // .transform then throws, so the scene needs an active Player.
        target = GameObject.FindGameObjectWithTag("Player").transform;

        // The free-ride spawn is applied first; if a level is also active, the chain below
        // overrides it.
        if (freeRide.activeInHierarchy)
        {
            target.transform.position = freeRide.transform.position;
            target.transform.rotation = freeRide.transform.rotation;
        }
        
        // The first active level in index order wins. It supplies the spawn pose and a 1-based
        // CurrentLevel; for example, an active Levels[4] uses busPos[4] and stores 5.
        if (Levels[0].activeInHierarchy)
        {
            target.transform.position = busPos[0].transform.position;
            target.transform.rotation = busPos[0].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 1);
        }
        else if (Levels[1].activeInHierarchy)
        {
            target.transform.position = busPos[1].transform.position;
            target.transform.rotation = busPos[1].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 2);
        }
        else if (Levels[2].activeInHierarchy)
        {
            target.transform.position = busPos[2].transform.position;
            target.transform.rotation = busPos[2].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 3);
        }
        else if (Levels[3].activeInHierarchy)
        {
            target.transform.position = busPos[3].transform.position;
            target.transform.rotation = busPos[3].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 4);
        }
        else if (Levels[4].activeInHierarchy)
        {
            target.transform.position = busPos[4].transform.position;
            target.transform.rotation = busPos[4].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 5);
        }
        else if (Levels[5].activeInHierarchy)
        {
            target.transform.position = busPos[5].transform.position;
            target.transform.rotation = busPos[5].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 6);
        }
        else if (Levels[6].activeInHierarchy)
        {
            target.transform.position = busPos[6].transform.position;
            target.transform.rotation = busPos[6].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 7);
        }
        else if (Levels[7].activeInHierarchy)
        {
            target.transform.position = busPos[7].transform.position;
            target.transform.rotation = busPos[7].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 8);
        }
        else if (Levels[8].activeInHierarchy)
        {
            target.transform.position = busPos[8].transform.position;
            target.transform.rotation = busPos[8].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 9);
        }
        else if (Levels[9].activeInHierarchy)
        {
            target.transform.position = busPos[9].transform.position;
            target.transform.rotation = busPos[9].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 10);
        }
        else if (Levels[10].activeInHierarchy)
        {
            target.transform.position = busPos[10].transform.position;
            target.transform.rotation = busPos[10].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 11);
        }
        else if (Levels[11].activeInHierarchy)
        {
            target.transform.position = busPos[11].transform.position;
            target.transform.rotation = busPos[11].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 12);
        }
        else if (Levels[12].activeInHierarchy)
        {
            target.transform.position = busPos[12].transform.position;
            target.transform.rotation = busPos[12].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 13);
        }
        else if (Levels[13].activeInHierarchy)
        {
            target.transform.position = busPos[13].transform.position;
            target.transform.rotation = busPos[13].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 14);
        }
        else if (Levels[14].activeInHierarchy)
        {
            target.transform.position = busPos[14].transform.position;
            target.transform.rotation = busPos[14].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 15);
        }
        else if (Levels[15].activeInHierarchy)
        {
            target.transform.position = busPos[15].transform.position;
            target.transform.rotation = busPos[15].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 16);
        }
        else if (Levels[16].activeInHierarchy)
        {
            target.transform.position = busPos[16].transform.position;
            target.transform.rotation = busPos[16].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 17);
        }
        else if (Levels[17].activeInHierarchy)
        {
            target.transform.position = busPos[17].transform.position;
            target.transform.rotation = busPos[17].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 18);
        }
        else if (Levels[18].activeInHierarchy)
        {
            target.transform.position = busPos[18].transform.position;
            target.transform.rotation = busPos[18].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 19);
        }
        else if (Levels[19].activeInHierarchy)
        {
            target.transform.position = busPos[19].transform.position;
            target.transform.rotation = busPos[19].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 20);
        }
        else if (Levels[20].activeInHierarchy)
        {
            target.transform.position = busPos[20].transform.position;
            target.transform.rotation = busPos[20].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 21);
        }
        else if (Levels[21].activeInHierarchy)
        {
            target.transform.position = busPos[21].transform.position;
            target.transform.rotation = busPos[21].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 22);
        }
        else if (Levels[22].activeInHierarchy)
        {
            target.transform.position = busPos[22].transform.position;
            target.transform.rotation = busPos[22].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 23);
        }

        else if (Levels[23].activeInHierarchy)
        {
            target.transform.position = busPos[23].transform.position;
            target.transform.rotation = busPos[23].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 24);
        }
        else if (Levels[24].activeInHierarchy)
        {
            target.transform.position = busPos[24].transform.position;
            target.transform.rotation = busPos[24].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 25);
        }
        else if (Levels[25].activeInHierarchy)
        {
            target.transform.position = busPos[25].transform.position;
            target.transform.rotation = busPos[25].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 26);
        }
        else if (Levels[26].activeInHierarchy)
        {
            target.transform.position = busPos[26].transform.position;
            target.transform.rotation = busPos[26].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 27);
        }
        else if (Levels[27].activeInHierarchy)
        {
            target.transform.position = busPos[27].transform.position;
            target.transform.rotation = busPos[27].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 28);
        }
        else if (Levels[28].activeInHierarchy)
        {
            target.transform.position = busPos[28].transform.position;
            target.transform.rotation = busPos[28].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 29);
        }
        else if (Levels[29].activeInHierarchy)
        {
            target.transform.position = busPos[29].transform.position;
            target.transform.rotation = busPos[29].transform.rotation;
            PlayerPrefs.SetInt("CurrentLevel", 30);
        }
        // Update reads these triggers under the same condition; GameObject.Find returns only
        // active objects, so Trigger1 to Trigger4 must be active in the loaded level.
        if (!freeRide.activeInHierarchy)
        {
            pr = GameObject.Find("Trigger1").GetComponent<ParkingTrigger>();
            pr2 = GameObject.Find("Trigger2").GetComponent<ParkingTrigger2>();
            pr3 = GameObject.Find("Trigger3").GetComponent<ParkingTrigger>();
            pr4 = GameObject.Find("Trigger4").GetComponent<ParkingTrigger2>();
        }

        // GameObject.Find returns null for any anchor that is missing or inactive, and LateUpdate
        // reads an anchor only in the mode that uses it.
        camLocation1 = GameObject.Find("CamLocation1");
        camLocation2 = GameObject.Find("CamLocation2");
        camLocation3 = GameObject.Find("CamLocation3");
        camLocation4 = GameObject.Find("CamLocation4");
        camLocation5 = GameObject.Find("CamLocation5");

    }
	/// <summary>
	/// LateUpdate runs after every Update in the same frame, so the mode chosen here takes effect
	/// immediately.
	/// </summary>
	void Update ()
    {
        if (!freeRide.activeInHierarchy)
        {
            // When the first pair has stopped, mode 0 is forced every frame. When the second pair
            // has stopped, mode 0 is set once and mode 2 follows three seconds later through
            // CameraSwitcher. After that, no branch matches while the second pair stays stopped,
            // so the mode holds.
            if (pr.stopped && pr2.stopped)
            {
                CamSwitcher = 0;
            }
            else if (pr3.stopped2 && pr4.stopped2 && !isCamMode)
            {
                CamSwitcher = 0;
                isCamMode = true;
                    Invoke("CameraSwitcher", 3);
            }
            else if (!pr.stopped && !pr2.stopped && !pr3.stopped2 && !pr4.stopped2 && InGameManager.camSelection == 0)
            {
                CamSwitcher = 1;
            }
            else if (!pr.stopped && !pr2.stopped && !pr3.stopped2 && !pr4.stopped2 && InGameManager.camSelection == 1)
            {
                CamSwitcher = 3;
            }
            
            else if (!pr.stopped && !pr2.stopped && !pr3.stopped2 && !pr4.stopped2 && InGameManager.camSelection == 2)
            {
                CamSwitcher = 4;
            }
            else if (!pr.stopped && !pr2.stopped && !pr3.stopped2 && !pr4.stopped2 && InGameManager.camSelection == 3)
            {
                CamSwitcher = 5;
            }
        }
        else
        {
            
            // Free ride has no triggers, so camSelection alone picks the mode, with the same
            // mapping.
            if (InGameManager.camSelection == 0)
            {
                CamSwitcher = 1;
            }
            else if (InGameManager.camSelection == 1)
            {
                CamSwitcher = 3;
            }
            else if (InGameManager.camSelection == 2)
            {
                CamSwitcher = 4;
            }
            else if (InGameManager.camSelection == 3)
            {
                CamSwitcher = 5;
            }
        }

        

	}


    /// <summary>
    /// Called by name through Invoke, so renaming it without changing the string silently stops the
    /// switch.
    /// </summary>
    void CameraSwitcher()
    {

        // Update can overwrite this on a later frame if the first pair stops or every trigger
        // clears.
        CamSwitcher = 2;

    }


    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        // The damped yaw and height computed here are used only by modes 1, 4 and 5.
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        if (CamSwitcher == 0)
        {
            // Modes 0 and 2 use Time.deltaTime as the fraction, so each frame covers that share of
            // the remaining gap (about 1.7% at 60 fps); the camera approaches the anchor ever more
            // slowly and never quite reaches it.
            transform.position = Vector3.Lerp(transform.position, camLocation1.transform.position, Time.deltaTime);
            transform.rotation = Quaternion.Lerp(transform.rotation, camLocation1.transform.rotation, Time.deltaTime);
        }
        else if (CamSwitcher == 1)
        {
            
            // Start at the target and step back distance along the damped yaw, then replace y with
            // the damped height; with yaw 90 and distance 30, the camera sits 30 units toward
            // negative x from the target.
            transform.position = target.position;
            transform.position -= currentRotation * Vector3.forward * distance;
            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
            // Always look at the target
            transform.LookAt(target);
        }
        else if (CamSwitcher == 2)
        {
           
            transform.position = Vector3.Lerp(transform.position, camLocation2.transform.position, Time.deltaTime);
            transform.rotation = Quaternion.Lerp(transform.rotation, camLocation2.transform.rotation, Time.deltaTime);
        }
        else if(CamSwitcher == 3)
        {

            
            // The third assignment replaces the offset position, so the net result is that the
            // camera copies camLocation3's position and rotation exactly.
            transform.position = camLocation3.transform.position;
            transform.position -= currentRotation * Vector3.forward * distance;
            transform.position = new Vector3(camLocation3.transform.position.x, camLocation3.transform.position.y, camLocation3.transform.position.z);
            transform.rotation = camLocation3.transform.rotation;
        }
        else if (CamSwitcher == 4)
        {
           
            // x and z come from camLocation4 and y is the damped height; since currentHeight
            // starts from the camera's own y, the height eases toward target y plus height rather
            // than jumping.
            transform.position = camLocation4.transform.position;
            transform.position -= currentRotation * Vector3.forward * distance;
            // Set the height of the camera
            transform.position = new Vector3(camLocation4.transform.position.x, currentHeight, camLocation4.transform.position.z);
            transform.rotation = camLocation4.transform.rotation;
        }
        else if (CamSwitcher == 5)
        {
            // Same placement as mode 4, using camLocation5 for x, z and rotation.
            transform.position = camLocation5.transform.position;
            transform.position -= currentRotation * Vector3.forward * distance;
            transform.position = new Vector3(camLocation5.transform.position.x, currentHeight, camLocation5.transform.position.z);
            transform.rotation = camLocation5.transform.rotation;
        }
    }

    
    
}
