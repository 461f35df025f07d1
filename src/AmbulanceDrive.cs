/*
 * Runs a timed camera intro. After 2 s the camera frames stillObject, and 3 s later it hides the
 * stretcher, follows the Ambulance, enables the controls and turns on the Ambulance's Rotation
 * component.
 */
using UnityEngine;

public class AmbulanceDrive : MonoBehaviour {


	public GameObject controls;
	private GameObject strecher;
	// Use this for initialization
	void Start () {
		
		Invoke ("lookToStrecher", 2f);
		// Runs before the delayed callback, while the stretcher is still active and so can be
		// found.
		strecher = GameObject.Find ("strecher");
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	void lookToStrecher()
	{
		Camera.main.GetComponent<SmoothFollow> ().distance = 6.75f;
		Camera.main.GetComponent<SmoothFollow> ().SetTarget(GameObject.Find("stillObject").transform);
		Invoke ("lookToAmbulance", 3f);
		
	}
	void lookToAmbulance()
	{
		strecher.SetActive(false);
		Camera.main.GetComponent<SmoothFollow> ().distance = 6f;
		Camera.main.GetComponent<SmoothFollow> ().height = 2f;
		Camera.main.GetComponent<SmoothFollow> ().SetTarget(GameObject.Find("Ambulance").transform);
		controls.SetActive (true);
		GameObject.Find("Ambulance").GetComponent<Rotation>().enabled=true;
	}
	
}
