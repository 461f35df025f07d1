/*
 * Trigger zone at the destination. When FIRE_TRUCK enters, it is snapped to the position_Firetruck
 * marker, made kinematic and loses its driving, steering and engine sound. The water button then
 * appears so startWater can turn the hose on. An Ambulance is parked the same way but reports a
 * win to GameController 1.5 seconds later.
 */
using UnityEngine;

public class Parking : MonoBehaviour {
	public GameObject controls;
	public GameObject water;
	public GameObject waterButton;
	public GameObject finalPostion;
	public GameObject innerCam;
	// Use this for initialization
	void Start () {
		finalPostion = GameObject.Find ("position_Firetruck");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider entered){
		if (entered.collider.name == "FIRE_TRUCK") {
			entered.transform.position = finalPostion.transform.position;
			entered.transform.rotation = finalPostion.transform.rotation;
						
			// Kinematic stops physics from moving the snapped vehicle, and with CarController off
			// it stays in place.
			entered.GetComponent <Rigidbody>().isKinematic = true;
			controls.SetActive(false);
			entered.GetComponent <CarController>().enabled = false;
			entered.GetComponent <Rotation>().enabled = false;
			entered.GetComponent <AudioSource>().enabled = false;
			waterButton.SetActive(true);
			if(innerCam.activeSelf){

				innerCam.SetActive(false);
			}

			Camera.main.GetComponent <AudioSource>().clip = null;
			// The follow distance is shortened for the hose view. The ambulance branch keeps its
			// distance.
			Camera.main.GetComponent <SmoothFollow>().distance = 6;
		}

		if (entered.collider.name == "Ambulance") {
			entered.transform.position = finalPostion.transform.position;
			entered.transform.rotation = finalPostion.transform.rotation;

			entered.GetComponent <Rigidbody>().isKinematic = true;
			controls.SetActive(false);
			entered.GetComponent <CarController>().enabled = false;
			entered.GetComponent <Rotation>().enabled = false;
			entered.GetComponent <AudioSource>().enabled = false;
			if (innerCam.activeSelf) {
				
				innerCam.SetActive (false);
			}
			
			Camera.main.GetComponent <AudioSource>().clip = null;
			Invoke("reached",1.5f);
		}
	}
	public void startWater(){
		if (!water.activeSelf) {
			water.SetActive (true);
		}
		waterButton.SetActive (false);
	}
	void reached(){
		// Sending 1 selects GameOverMessage's win branch.
		Camera.main.GetComponent<GameController>().SendMessage("GameOverMessage",1);
	}
}
