/*
 * Holds a car still until a Player-tagged object enters this object's trigger, then drives it
 * toward the target and faces it every frame.
 */
using UnityEngine;

public class carmoving : MonoBehaviour
{
	
	public Transform targetTransform;
	public GameObject car;
	public bool iscarmove = false;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (iscarmove == true) {
			car.transform.position = Vector3.MoveTowards(car.transform.position, targetTransform.position, Time.deltaTime*25 );
			car.transform.LookAt (targetTransform);
		}

	}
	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player") {
			// Nothing resets this flag, so once triggered the car keeps moving.
			iscarmove = true;
		}
	}
	
	
}
