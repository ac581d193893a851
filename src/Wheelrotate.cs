using UnityEngine;

public class Wheelrotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	// Spins about its own right axis at 300 degrees per second, independent of frame rate.
	transform.RotateAround(transform.position, transform.right, 300 * Time.deltaTime);
		}
	}
