/*
 * Works as a signal light triggered by the player: at start the green lights show and the
 * colliders object is hidden. When an object tagged "Player" enters the trigger, the lights switch
 * to red and colliders becomes active. Five seconds later the greens return and every object in
 * disableAll is deactivated.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SignalOn : MonoBehaviour 
{
    public GameObject[] disableAll;// all objects you want to be...disabled.
    public GameObject redLight_1;
    public GameObject redLight_2;
    public GameObject greenLight_1;
    public GameObject greenLight_2;
    public GameObject greenLight_3;
    public GameObject greenLight_4;
    /// <summary>
    /// Hidden in Start and shown when the player enters; GreenLightsOn does not hide it again.
    /// </summary>
    public GameObject colliders;

    void Start () 
	{
        GreenLightsOn();
        colliders.gameObject.SetActive(false);
    }

	void Update () 
	{

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            redLight_1.gameObject.SetActive(true);
            redLight_2.gameObject.SetActive(true);
            greenLight_1.gameObject.SetActive(false);
            greenLight_2.gameObject.SetActive(false);
            greenLight_3.gameObject.SetActive(false);
            greenLight_4.gameObject.SetActive(false);
            colliders.gameObject.SetActive(true);
            // Invoke finds methods by their string name, so renaming either target breaks the
            // call. Each entry schedules its own pair of calls.
            Invoke("GreenLightsOn", 5);
            Invoke("DisableAllObjects", 5);
        }
    }

    void GreenLightsOn()
    {
        redLight_1.gameObject.SetActive(false);
        redLight_2.gameObject.SetActive(false);
        greenLight_1.gameObject.SetActive(true);
        greenLight_2.gameObject.SetActive(true);
        greenLight_3.gameObject.SetActive(true);
        greenLight_4.gameObject.SetActive(true);
    }

    void DisableAllObjects()	// disable all objects in the array.
    {
        // An empty array leaves nothing to deactivate.
        for (int i = 0; i < disableAll.Length; i++)
        {
			disableAll[i].gameObject.SetActive(false);
        }
    }
}
