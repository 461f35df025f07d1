/*
 * Ends the game when the FIRE_TRUCK collider touches a collider tagged "stop" or "terrain". It
 * plays the crash clip and sends GameOverMessage with 3 to the GameController on the main camera.
 */
using UnityEngine;

public class CarCollision : MonoBehaviour {
	private bool gameOver;
	private GameObject body;

	private AudioClip crash;

	// Use this for initialization
	void Start () {

		body = GameObject.Find ("FireTruckBody");
		crash = (AudioClip) Resources.Load("Sounds/HardCrash");
	}
	
	// Update is called once per frame
	void Update () {


	}
	
	void OnCollisionEnter(Collision colided)
	{
		foreach (ContactPoint contact in colided.contacts) 
		{
			if(contact.otherCollider.tag=="stop" || contact.otherCollider.tag=="terrain")
			{
				if(contact.thisCollider.name == "FIRE_TRUCK" && !gameOver)
				{	
					// Set before acting, so later contacts in this loop, and any later callbacks,
					// do nothing.
					gameOver=true;
					audio.PlayOneShot(crash);
					Camera.main.GetComponent<GameController>().SendMessage("GameOverMessage",3);
				}
			}
		}
		
	}
	/// <summary>
	/// Repeats the check on every physics step of an ongoing contact. A touch that did not trigger
	/// game over on entry can still end the game here.
	/// </summary>
	void OnCollisionStay(Collision colided)
	{
		foreach (ContactPoint contact in colided.contacts) 
		{
			if(contact.otherCollider.tag=="stop" || contact.otherCollider.tag=="terrain")
			{
				if(contact.thisCollider.name == "FIRE_TRUCK" && !gameOver)
				{	
					gameOver=true;
					audio.PlayOneShot(crash);
					Camera.main.GetComponent<GameController>().SendMessage("GameOverMessage",3);
				}
			}
		}
		
	}

}
