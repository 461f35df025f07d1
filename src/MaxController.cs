/*
 * Moves a third-person character from an on-screen joystick and handles a punch that knocks out
 * citizens for cash. Each frame Update keeps the helper object "middle" one unit above the
 * character. While punchingBool is set, it casts a ray forward from that helper. A hit on citizen1
 * to citizen5 hides that citizen, spawns its dead copy and shows the cash effect. After the coin
 * animation's length, nowDestroy adds 500 to Score and 1 to kills. Movement is skipped while
 * GameController reports a pause or game over.
 */
using UnityEngine;

public class MaxController : MonoBehaviour {
	CharacterController charactercontroller;
	Vector3 pos;
	public Joystick joystick;
	private bool running ;				// if true player must be running 
	private bool punchingBool;
	private Animation anim;
	private RaycastHit hit;
	private Ray ray;
	private GameObject middle;
	bool dead;
	/// <summary>
	/// Holds a prefab at first. After a hit it holds the spawned instance, so later copies are made
	/// from that instance.
	/// </summary>
	public GameObject citizen1Dead;
	public GameObject citizen2Dead;
	public GameObject citizen3Dead;
	public GameObject citizen4Dead;
	public GameObject citizen5Dead;
	public GameObject cashFall;
	public GameObject cashFallPrefab;
	AudioClip coinSound;
	AudioClip deathSound;

	void Start () {
		coinSound  = Resources.Load <AudioClip>("Sounds/coinSound");
		deathSound = Resources.Load <AudioClip>("Sounds/DeathSound");
		middle = GameObject.Find ("middle");
		anim = transform.GetComponent <Animation> ();
		charactercontroller = transform.GetComponent <CharacterController> ();
		running = false;
		
	}


	void Update () {
		// middle moves before the punch check, so the ray starts from this frame's position.
		middle.transform.position = new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z);


		// The check runs on every frame of the punch. A citizen is hit only once because
		// deactivating it removes its collider from raycasts.
		if (punchingBool) {
			// The 0.2 scale only sets the length of the debug line. The punch reaches 1 unit: a
			// citizen in touch (both radii 0.5) stands 0.5 ahead.
			Vector3 forward = middle.transform.TransformDirection (Vector3.forward) * 0.2f;
			Debug.DrawRay(middle.transform.position,forward, Color.green );

			ray = new Ray (middle.transform.position, forward);
			if (Physics.Raycast (ray, out hit, 1f)) {
				if (hit.collider.name == "citizen1") {
					GetComponent<AudioSource>().PlayOneShot (deathSound);
					// Movement and the citizen's script are disabled before the object is hidden.
					// The dead copy takes the hit collider's position and rotation.
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive (false);

					cashFall.SetActive(true);

					citizen1Dead = Instantiate(citizen1Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen1Dead.SetActive (true);

					// Invoke runs on scaled time, so a pause or game-over freeze also delays the
					// reward.
					Invoke ("nowDestroy",cashFall.animation["coinAnimation"].length);

				}
				if (hit.collider.name == "citizen2") {
					GetComponent<AudioSource>().PlayOneShot (deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive (false);
					
					cashFall.SetActive(true);
					
					citizen2Dead = Instantiate(citizen2Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen2Dead.SetActive (true);
					
					Invoke ("nowDestroy",cashFall.animation["coinAnimation"].length);

				}
				if (hit.collider.name == "citizen3") {
					GetComponent<AudioSource>().PlayOneShot (deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive (false);
					
					cashFall.SetActive(true);
					
					citizen3Dead = Instantiate(citizen3Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen3Dead.SetActive (true);
					
					Invoke ("nowDestroy",cashFall.animation["coinAnimation"].length);

				}
				if (hit.collider.name == "citizen4") {
					GetComponent<AudioSource>().PlayOneShot (deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive (false);
					
					cashFall.SetActive(true);
					
					citizen4Dead = Instantiate(citizen4Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen4Dead.SetActive (true);
					
					Invoke ("nowDestroy",cashFall.animation["coinAnimation"].length);

				}	
				if (hit.collider.name == "citizen5") {
					GetComponent<AudioSource>().PlayOneShot (deathSound);
					hit.collider.gameObject.animation.GetComponent<CharacterController>().enabled = false;
					hit.collider.gameObject.animation.GetComponent<CharactersScript>().enabled = false;
					hit.collider.gameObject.SetActive (false);
					
					cashFall.SetActive(true);
					
					citizen5Dead = Instantiate(citizen5Dead,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					citizen5Dead.SetActive (true);
					
					Invoke ("nowDestroy",cashFall.animation["coinAnimation"].length);

				}
			}
		}
			
		if (!GameController.IsGameOver && !GameController.IsGamePaused) {
			// The bands overlap. A y of 0.55 matches walk and then run, and run wins because its
			// branch runs later and overwrites pos. Between -0.3 and 0.2 only gravity moves the
			// character.
			if(joystick.position.y > 0.2f && joystick.position.y < 0.6f)
			{
				transform.animation.CrossFade("walk",0.3f);
				// Walk moves 1.5 units per second, run 3.5 and backwards 1.5.
				pos =  transform.forward * 1.5f * Time.deltaTime;
			}
			if(joystick.position.y > 0.5f)
			{
				transform. animation.CrossFade("run",0.3f);	
				pos = transform.forward * 3.5f * Time.deltaTime;
			}
			if(joystick.position.y < -0.3f)
			{
				transform.animation.CrossFade("walk",0.3f);
				pos = -transform.forward * 1.5f * Time.deltaTime;
			}
			if (joystick.position.x > 0.5f) 
			{
				// Turning is one degree per frame, so the turn speed depends on frame rate.
				transform.Rotate(0.0f, 1f, 0.0f);
			} 
			if (joystick.position.x < -0.5f) 
			{
				transform.Rotate(0.0f, -1f, 0.0f);
			}
			
			// Idle is started only on Android and only when no clip is playing.
			if (joystick.position.x < 0.1f && joystick.position.x > -0.1f) {
				if (Application.platform == RuntimePlatform.Android) {
					if (!animation.isPlaying)
						transform.animation.CrossFade ("idle", 0.3f);
				}
			}
			// A fixed downward step of 18.9 units per second keeps the CharacterController on the
			// ground. pos is cleared afterwards, so this does not build up like a falling speed.
			pos.y -= Time.deltaTime * 18.9f;
			charactercontroller.Move(pos);
			pos = Vector3.zero;
	
			
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				
				// In the Windows editor the Horizontal and Vertical axes add a second move in
				// world space on top of the joystick move.
				charactercontroller.Move (new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical")) * 2.5f * Time.deltaTime);
				
				transform.animation.Play ("run");
			}

		}
	}
	
public void punching() {
	if (!GameController.IsGamePaused && !GameController.IsGameOver) {
		punchingBool = true;
		// Layer 1 puts the punch above the base clips on layer 0, so Blend mixes it over movement.
		animation["Animation3"].layer = 1;
		anim.Blend("Animation3",1.0f,0.3f);
		// The flag stays set for one length of the clip, and the ray in Update is active only
		// during that time.
		Invoke ("stopPunch",animation["Animation3"].length);	
	}
	}	
	
	void stopPunch() {
		punchingBool = false;
	}

	/// <summary>
	/// The reward is given here, after the cash effect has played, not at the moment of the hit.
	/// </summary>
	void nowDestroy() {
		addScore();
		addKills ();
		GetComponent<AudioSource>().PlayOneShot (coinSound);
		cashFall.SetActive (false);
	}
	void addScore(){
		// A missing key reads as 0, so the first reward stores 500.
		PlayerPrefs.SetInt ("Score",(PlayerPrefs.GetInt ("Score")) + 500);
	}
	void addKills(){
		PlayerPrefs.SetInt("kills",(PlayerPrefs.GetInt("kills")) + 1);
	}
}
