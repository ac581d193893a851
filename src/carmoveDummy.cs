using UnityEngine;

public class carmoveDummy : MonoBehaviour
{

	public Transform targetTransform;
	public GameObject car;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves at most 30 units per second and stops exactly on the target without overshooting.
		car.transform.position = Vector3.MoveTowards (car.transform.position, targetTransform.position, Time.deltaTime * 30f);
		car.transform.LookAt (targetTransform);

	}
}
