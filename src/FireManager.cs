/*
 * Puts out fire1, fire2 and fire3 at 10, 15 and 20 seconds after Start by chaining Invoke calls.
 * When isForCompletion is set, it waits 2 more seconds, turns off this object's effects and sends
 * GameOverMessage with 1.
 */
using UnityEngine;

public class FireManager : MonoBehaviour {
	public GameObject fire1;
	public GameObject fire2;
	public GameObject fire3;
	public bool isForCompletion = false;

	// Use this for initialization
	void Start () {
		Invoke ("setOffFire1", 10f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void setOffFire1(){
		fire1.SetActive (false);
		Invoke ("setOffFire2", 5f);
	} 

	void setOffFire2(){
		fire2.SetActive(false);
		Invoke("setOffFire3",5f);
	} 
	
	void setOffFire3(){
		fire3.SetActive(false);
		if (isForCompletion) {
			Invoke ("levelCompleted", 2f);
		}
	}

	void levelCompleted(){
		this.transform.GetComponent<ParticleRenderer> ().enabled = false;
		this.transform.GetComponent<AudioSource>().enabled = false;
		Camera.main.GetComponent<GameController> ().SendMessage ("GameOverMessage", 1);
		//Message for game level complete 
	}
}
