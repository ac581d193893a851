using UnityEngine;

/// <summary>
/// In-game controls. The camera button cycles camSelection 0, 1, 2, 3 and back to 0, which SmoothFollow turns
/// into its camera modes. Adtype alternates the level-complete ad between the ad plug-in and a video.
/// </summary>
public class InGameManager : MonoBehaviour {
	public static bool Adtype;
	public static int camSelection;

	public void CameraButton () {
		camSelection++;
		if (camSelection > 3) {
			camSelection = 0;
		}
	}
}
