/*
 * Patrols this object between two targets, moving toward and facing the current one each frame at
 * speed units per second.
 */
using UnityEngine;

public class charMoving : MonoBehaviour 
{
	public Transform target1;
	public Transform target2;
	public Transform Target;
	public float speed=20;

	// Use this for initialization
	void Start ()
	{
		Target = target1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.position = Vector3.MoveTowards (transform.position, Target.position, Time.deltaTime * speed);
		transform.LookAt(Target);
		// Switching within 4 units makes the object turn back before it reaches the target
		// exactly.
		if (Vector3.Distance (transform.position, Target.position) < 4f) {
			if (Target == target1) {
				Target = target2;
			} else {
				Target = target1;
			}

		}
		
	}
}
