using UnityEngine;

/// <summary>
/// A stop's trigger: stopped and stopped2 are true while the "Player"-tagged bus is inside it. SmoothFollow reads
/// stopped on the first stop (Trigger1, Trigger2) and stopped2 on the destination (Trigger3, Trigger4).
/// </summary>
public class ParkingTrigger : MonoBehaviour {
	public bool stopped;
	public bool stopped2;

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			stopped = true;
			stopped2 = true;
		}
	}

	void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == "Player") {
			stopped = false;
			stopped2 = false;
		}
	}
}
