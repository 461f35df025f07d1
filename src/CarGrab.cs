/*
 * Lets the on-foot player Max get into and out of nearby cars. Start collects the objects tagged
 * "car". While Max is active and the game is neither paused nor over, Update remembers the first
 * car within 3 units and shows sitButton. isNear hands control to that car and hides Max inside
 * it, and leaveCar undoes each of those changes; sitting records which state applies.
 */
using UnityEngine;

public class CarGrab : MonoBehaviour {

	public GameObject[] cars ;
	private  float dist ;
	public GameObject Max ;
	private GameObject car;
	public GameObject controls ;
	public GameObject joustick ;
	private bool startDrive ;
	private bool sitting ;
	public GameObject sitButton ;
	public GameObject leaveButton ;
	public GameObject punchButton ; 
	// Use this for initialization
	void Start () {
		cars = GameObject.FindGameObjectsWithTag("car");
		startDrive = false ;
		sitting = false ;
	}
	
	// Update is called once per frame
	void Update () {

		if (Max.activeSelf) {

			if (!GameController.IsGamePaused && !GameController.IsGameOver) {
				foreach (GameObject i in cars) {
					dist = Vector3.Distance (Max.transform.position, i.transform.position);
					
					// The loop stops at the first car in range, and each car before it hides the
					// button. With distances 5, 2 and 1, the second car is chosen and the button
					// shows; with no car in range, the button ends up hidden. car keeps its last
					// value when Max walks away.
					if (dist < 3 && !sitting) {
						car = i;
						sitButton.SetActive (true);
						break;
					} else {
						
					
						sitButton.SetActive (false);
					}
				}
			}
		}
	}
	
	public void isNear(){
		startDrive = true ;
		// Nothing happens unless a car was found, but startDrive is set either way.
		if (car != null && !GameController.IsGamePaused && !GameController.IsGameOver) {		
			car.gameObject.rigidbody.velocity = new Vector3 (0, 0, 0);

			car.gameObject.GetComponent<Rotation> ().enabled = true;
			car.gameObject.GetComponent<CarController> ().enabled = true;
			car.gameObject.GetComponent<TrafficCarController> ().enabled = false ;
			controls.SetActive (true);
			punchButton.SetActive (false);
			joustick.SetActive (false);
			sitButton.SetActive (false);
			leaveButton.SetActive (true);
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().distance = 5.5f;
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().height = 3f ;
			// The camera follows the car from further back and higher (distance 5.5, height 3)
			// than it follows Max (3.25, 0.75).
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().SetTarget (car.transform);
			Max.SetActive (false);
			sitting = true;
			// Parenting keeps the hidden Max at the local offset (1.3, 0.5, 0), so it travels with
			// the car. leaveCar clears the parent, which keeps the world position, so Max
			// reappears at that spot.
			Max.transform.parent = car.transform;
			Max.transform.localPosition = new Vector3 (1.3f, 0.5f, 0);
		}
	}

	public void setFalse(){
		startDrive = false ;
	}
	
	
	public void leaveCar(){
		if (sitting && !GameController.IsGamePaused && !GameController.IsGameOver) {
			car.gameObject.rigidbody.velocity = Vector3.zero;
			car.gameObject.GetComponent<Rotation> ().enabled = false;
			car.gameObject.GetComponent<CarController> ().enabled = false;
			controls.SetActive (false);
			punchButton.SetActive (true);
			joustick.SetActive (true);
			sitButton.SetActive (true);
			leaveButton.SetActive (false);
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().distance = 3.25f;
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().height = 0.75f;
			GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().SetTarget (Max.transform);
			Max.SetActive (true);
			sitting = false;
			Max.transform.parent = null;
			// With no parent, this local rotation is also the world rotation, so Max faces y = 90
			// degrees.
			Max.transform.localRotation = Quaternion.Euler(0, 90, 0);
			car = null;
		}
	}
}
