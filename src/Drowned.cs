using UnityEngine;

public class Drowned : MonoBehaviour {

	public GameObject punch;
	public GameObject controls;
	public GameObject walk;
	public GameObject drive;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		controls.SetActive (false);
		punch.SetActive (false);
		walk.SetActive (false);
		drive.SetActive (false);
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().enabled = false;
		// Drops whatever entered 8 units below this trigger's local position.
		other.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 8, transform.localPosition.z);

		// Two-second delay before sending the game-over code 3.
		Invoke ("sendMessageNow", 2f);



	}

	void sendMessageNow(){
		//Message to end game due to water
		GameObject.Find ("Main Camera").SendMessage ("GameOverMessage", 3);
	}

	
}
