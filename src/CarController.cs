/*
 * Turns presses on the Gas, Break and gear sprites into wheel torques each frame, and turns the
 * wheel meshes to match. Update first stores the input in the apply_gas and apply_brakes flags and
 * in the isForwardGear toggle. It then works out power and brake from those flags and writes them
 * to the colliders, together with steer. Last, it spins the tyre meshes. The flags carry over
 * between frames, but power and brake are rebuilt every frame. Start has to run before Update,
 * because it finds hcamera and creates the looping carIdle_audio source whose pitch Update raises
 * while Gas is held.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives four WheelColliders from on-screen Gas, Break and gear sprites hit by raycasts from
/// hcamera; the mouse path is used in the OS X and Windows editors, touch otherwise.
/// </summary>
public class CarController : MonoBehaviour {
	
	/// <summary>
	/// Indices 0 and 1 are the steered front wheels. GetCollider reads a WheelCollider from each
	/// entry, so at least four entries are needed.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// frdisks 0 and 1 turn to the front colliders' steer angles, and tyre 0 to 3 spin with
	/// colliders 0 to 3.
	/// </summary>
	public Transform[] frdisks;
	public Transform[] tyre ;
	/// <summary>
	/// These three tyres are spun only when isTrailer is set.
	/// </summary>
	public Transform[] TrailerTyre;
	private GameObject trailer ;
	public bool isTrailer;

	private GameObject car ;
	
	/// <summary>
	/// Center_of_Mass is reapplied to the Rigidbody on every Update, so an edit takes effect on the
	/// next frame.
	/// </summary>
	public Vector3 Center_of_Mass = new Vector3(0,0,0);
	public Vector3 Center_of_Mass_Break = new Vector3(0,0,0);
	public float power;
	public float brake;
	public float steer;
	public bool isForwardGear ;
	
	public float enginePower = 30f;
	public float maxSteer = 30f;
	public float divider = 30f;
	
	int keypressed = 0;

	public GameObject gas ; 
	public GameObject breakpad ;
	public GameObject gear;
	public GameObject gear_base;

	public Camera hcamera ;
	
	private string gearstring = "Forward" ;
	/// <summary>
	/// These input flags carry over between frames. Update clears them on release events, and also
	/// on Android or iPhone in any frame with no touches.
	/// </summary>
	bool apply_gas = false;
	bool apply_brakes = false;
	
	private bool isPaused = false ;


	private AudioClip siran;
	public AudioClip sound_carIdle; 

	private bool animat = false;

	private CarController carscript ;

	private Vector3 v3StartRot;
	private Vector2	v2Axis;
	private float	fStartAngle;
	private bool flag = false;
	Vector2 lastMousePosition;

	public float totalRotation = 0;
	bool reachedMaxRotation = false;
	bool isMouseUp = false;
	private RuntimePlatform platform;
	
	public int i;
	bool isCollisionEnable = true;
	string previousCollider = string.Empty;

	private RaycastHit hit;
	private RaycastHit hit2;
	private Ray ray;

	private bool isGameOver = false;

	public bool isFourWheelDrive ;

	public AudioSource carIdle_audio;

	private bool isGameStart = false ;

	private Sprite BreakPressed ;
	private Sprite RacePressed ;
	private Sprite GearChanged ;

	private Sprite BreakImage;
	private Sprite RaceImage ;
	private Sprite GearImage ;


	void Start () {

		siran = Resources.Load<AudioClip>("Sounds/siran");
		sound_carIdle=Resources.Load<AudioClip>("Sounds/carSound");
		trailer = GameObject.Find("Trailer");

		BreakPressed = (Sprite) Resources.Load("GearAndBreak/Brake-2",typeof(Sprite)) ;
		BreakImage = (Sprite) Resources.Load("GearAndBreak/Brake-1",typeof(Sprite)) ;
		RacePressed = (Sprite) Resources.Load("GearAndBreak/Race-2",typeof(Sprite)) ;
		RaceImage = (Sprite) Resources.Load("GearAndBreak/Race-1",typeof(Sprite)) ;
		GearChanged = (Sprite) Resources.Load("GearAndBreak/reverse",typeof(Sprite)) ;
		GearImage = (Sprite) Resources.Load("GearAndBreak/drive-1",typeof(Sprite)) ;



		// Update sets isCollisionEnable back to true once 0.9 s have passed since this timestamp,
		// if it has been cleared.
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		platform = Application.platform;

		carscript = (CarController) transform.GetComponent("CarController");
		flag = false;
		isGameStart = false ;
		// An enabled camera named hcamera replaces the inspector value. If several cameras match,
		// the last one wins; if none match, the assigned camera is kept. The loop uses the public
		// field i as its counter.
		for (i = 0; i < Camera.allCameras.Length; i++) {
			if (Camera.allCameras[i].name == "hcamera") {
				hcamera = Camera.allCameras[i];
			}
		}
		
		// With the default steering value of 10, divider is 100 / 10 = 10, and a stored 20 gives
		// 5. The int is promoted to float, so a stored 0 gives infinity rather than an exception.
		divider = 100f / PlayerPrefs.GetInt("steer",10) ;
		// A missing key reads as 0, so four-wheel drive stays off unless 1 was stored.
		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1 ? true : false ; 
		
		handleTexture = (Texture2D) Resources.Load("handle",typeof(Texture2D)) ;

		//setting up car idle sound
		carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
		// The source is added at runtime, which replaces any inspector reference, and starts at
		// pitch 1. Update raises and lowers that pitch as engine feedback.
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 0.6f ;
		carIdle_audio.loop = true ;
		carIdle_audio.Play();


		
	}

	public void isGameStarted(bool started) {
		isGameStart = started ;
	}

	void Update () {
		// The ray is aimed at the mouse, then at the first touch if there is one. Both branches
		// below build the ray again for each pointer they test.
		ray = hcamera.ScreenPointToRay (Input.mousePosition);


		if (Input.touchCount > 0) {
			ray = hcamera.ScreenPointToRay (Input.GetTouch(0).position);
		}
		

		 


			GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
		
	    // power and brake are rebuilt from the flags every frame, so no value from the previous
	    // frame carries over.
	    power = 0f;
		brake = 0f;



		
	
		int i = 0;
		Touch touch;
		int j = Input.touchCount;
		// On Android and iPhone, a frame with no touches drops both flags. Lifting every finger
		// therefore releases the pedals even if no Ended phase landed on a button.
		if (j == 0) {
			if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer) {
				power = 0;
				brake = 0;
				apply_brakes = false;
				apply_gas = false;
			}
		} 
		// touchDown means Gas is held in this frame, and it drives the pitch ramp. Each branch
		// sets it again.
		touchDown = false;
		if (platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor) {
			ray = hcamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				// Gas reacts every frame while the button is held. Break and gear react only in
				// the frame of the press, so one click flips the gear exactly once, and the brake
				// flag then holds until release.
				if (Input.GetMouseButton (0)) {
					if (hit.collider.gameObject.name == "Gas") {
						apply_gas = true;
						apply_brakes = false;
						touchDown = true;
						gas.GetComponent<SpriteRenderer>().sprite = RacePressed ;
					}
				}
				if (Input.GetMouseButtonDown (0)) {
					if (hit.collider.gameObject.name == "Break") {
						breakpad.GetComponent<SpriteRenderer>().sprite = BreakPressed;
						apply_brakes = true;
						apply_gas = false;
					}
					if (hit.collider.gameObject.name == "gear") {
						// The sprite shows the gear being switched to: leaving forward shows
						// GearChanged, and going back to forward shows GearImage.
						if (isForwardGear) {
							gear.GetComponent<SpriteRenderer>().sprite = GearChanged ;
						}else {
							gear.GetComponent<SpriteRenderer>().sprite = GearImage;
						}
						isForwardGear =! isForwardGear;
						
					}
						
				}
				
				if (Input.GetMouseButtonUp (0)) {
					// Releasing over Gas also wakes the car; a release anywhere clears the
					// input below.
					if (Physics.Raycast (ray, out hit)) {
						if (hit.collider.gameObject.name == "Gas") {
							if (transform.rigidbody.isKinematic) {
								transform.rigidbody.isKinematic = false;
							}
							Camera.main.GetComponent<AudioSource> ().enabled = true;
							gas.GetComponent<SpriteRenderer>().sprite = RaceImage ;
							power = 0;
							brake = 0;
							apply_brakes = false;
							apply_gas = false;
						} 
						if (hit.collider.gameObject.name == "Break") {
							breakpad.GetComponent<SpriteRenderer>().sprite = BreakImage;
							
							brake = 0;
							apply_brakes = false;
							apply_gas = false;
						}
					}
				}
				
				
				
			}
			// This catches a release anywhere, including off the buttons or when the raycast hits
			// nothing. It restores both sprites and clears the flags.
			if (Input.GetMouseButtonUp (0)) {
				gas.GetComponent<SpriteRenderer>().sprite = RaceImage ;
				breakpad.GetComponent<SpriteRenderer>().sprite = BreakImage;
				apply_brakes = false;
				apply_gas = false;
			}
			// The pitch climbs by 0.01 per frame until it passes 1.4, and falls by 0.02 per frame
			// while it is above 1.0. Starting from 1.0, a held Gas reaches about 1.41 after 41
			// frames, and a release brings it back down in about 21 frames.
			if (touchDown) {
				if(carIdle_audio.pitch <= 1.4f){
					carIdle_audio.pitch += 0.01f;
				}
			} else if (touchDown == false) {
				if (carIdle_audio.pitch > 1.0f) {
					carIdle_audio.pitch -= 0.02f;
				} else if (carIdle_audio.pitch < 0.0f) {					
					carIdle_audio.pitch = 0.0f;
				}
			}
		} else {
			bool acceleratorTouched = false;

			// The first pass handles press and release events for every touch. The whole loop is
			// skipped once isGameOver is set.
			for (i = 0; i < j && !isGameOver; i++) {
				touch = Input.GetTouch (i);
				ray = hcamera.ScreenPointToRay (touch.position);
				if (Physics.Raycast (ray, out hit)) {
					if(touch.phase == TouchPhase.Began) {	
						if (hit.collider.gameObject.name == "Gas") {
							gas.GetComponent<SpriteRenderer>().sprite = RacePressed ;
						   	apply_gas = true;
							apply_brakes = false;
						}
						if (hit.collider.gameObject.name == "Break") {
							breakpad.GetComponent<SpriteRenderer>().sprite = BreakPressed;
							apply_brakes = true;
							apply_gas = false;
						}
						if (hit.collider.gameObject.name == "gear") {
							if (isForwardGear) {
								gear.GetComponent<SpriteRenderer>().sprite = GearChanged ;
							}else {
								gear.GetComponent<SpriteRenderer>().sprite = GearImage;
							}
							isForwardGear =! isForwardGear;
							
						}
					}
					// An Ended touch over Gas turns off isKinematic and enables the main camera's
					// AudioSource before it clears the flags, just as the mouse path does.
					if (touch.phase == TouchPhase.Ended) {
						if (hit.collider.gameObject.name == "Gas") {
							if (transform.rigidbody.isKinematic) {
								transform.rigidbody.isKinematic = false;
							}
							Camera.main.GetComponent<AudioSource>().enabled = true;	
							gas.GetComponent<SpriteRenderer>().sprite = RaceImage ;
		                    power = 0;
						    brake = 0;
							apply_brakes = false;
							apply_gas = false;
						}
						if (hit.collider.gameObject.name == "Break") {
							breakpad.GetComponent<SpriteRenderer>().sprite = BreakImage;
							power = 0;
							brake = 0;
							apply_brakes = false;
							apply_gas = false;
						}
					}
				}
			}

			touchDown = false;

			// The second pass only checks whether any current touch, in any phase, is over Gas. It
			// stops at the first one it finds.
			for (i = 0; i < j && !isGameOver; i++){ 
				touch = Input.GetTouch(i);
				ray = hcamera.ScreenPointToRay (touch.position);
				if(Physics.Raycast(ray, out hit)){
					if (hit.collider.gameObject.name == "Gas") {
						touchDown = true;
						break ;
					}
				}
			}
			
			// While the idle sound plays, a held Gas sets apply_gas again on each frame where the
			// pitch is still climbing; otherwise the flag keeps its earlier value. With no finger
			// on Gas, apply_gas is cleared only while the pitch is still at or above 1.0. If the
			// sound has stopped, this block does nothing.
			if (carIdle_audio.isPlaying && touchDown) {
				if (carIdle_audio.pitch <= 1.4f) {
					carIdle_audio.pitch += 0.01f;
					apply_gas = true;
					apply_brakes = false;
				}
			} else if (carIdle_audio.isPlaying && touchDown == false) {
				if (carIdle_audio.pitch >= 1.0f) {
					carIdle_audio.pitch -= 0.02f;
					power = 0 ;
		            brake = 0 ;
					apply_gas = false;
				} 
			}
		}
		
		// Gas takes priority, so brake is computed only when apply_gas is false. For example, a
		// mass of 1500 gives a brake torque of 1500 × 0.055 = 82.5.
		if (apply_gas) {
			if(isForwardGear){
				power = 0.6f;

			}else{
				power = -0.6f;
			}
		} else if (apply_brakes) {
			brake = GetComponent<Rigidbody>().mass * 0.055f;
		} 
			
		// This scales the ±0.6 throttle: with enginePower 30 it gives 18 forward or -18 in
		// reverse. When the car is only braking, power stays 0.
		power = power * enginePower;
		
		// steer is only read in this class. Colliders 0 and 1 are the steered pair.
		GetCollider(0).steerAngle = steer ;
		GetCollider(1).steerAngle = steer ;
		
		// While braking the wheels get no motor torque.
		if (brake > 0) {
			GetCollider(0).brakeTorque = brake;
			GetCollider(1).brakeTorque = brake;
			GetCollider(2).brakeTorque = brake;
			GetCollider(3).brakeTorque = brake;
			GetCollider(0).motorTorque = 0;
			GetCollider(1).motorTorque = 0;
			GetCollider(2).motorTorque = 0;
			GetCollider(3).motorTorque = 0;
		} else {
			// Brake torque is written back to zero because a WheelCollider keeps the last value
			// assigned to it. All four wheels get the same motor torque.
			GetCollider(0).brakeTorque = 0;
			GetCollider(1).brakeTorque = 0;
			GetCollider(2).brakeTorque = 0;
			GetCollider(3).brakeTorque = 0;
			GetCollider(0).motorTorque = power;
			GetCollider(1).motorTorque = power;
			GetCollider(2).motorTorque = power;
			GetCollider(3).motorTorque = power;
			
			if(isFourWheelDrive){
				
			}
		}

		// The front disk meshes copy the colliders' steer angle around the local y axis.
		frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle  , 0);
		frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle , 0);
		
		
		// Multiplying rpm by 6 turns revolutions per minute into degrees per second (360 / 60).
		// For example, 100 rpm over a 0.02 s frame turns the tyre 12 degrees.
		tyre[0].Rotate(GetCollider(0).rpm* 6 * Time.deltaTime,0,0);
		tyre[1].Rotate(GetCollider(1).rpm* 6 * Time.deltaTime,0,0);
		tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime,0,0);
		tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime,0,0);
		
		// All three trailer tyres follow the rpm of collider 0.
		if(isTrailer){
			TrailerTyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime,0,0);
			TrailerTyre[1].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime,0,0);
			TrailerTyre[2].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime,0,0);
		}

		//collision effect

		if (Time.timeSinceLevelLoad - timeToCollide > 0.9f && !isCollisionEnable) {
			// Once more than 0.9 s have passed since timeToCollide, the flag is set again. With
			// timeToCollide at 4.0, it turns true after 4.9 s.
			isCollisionEnable = true;
		}
	}

	public void stopAllSounds(){
		carIdle_audio.Stop();
	} 

	/// <summary>
	/// The component is looked up again on every call. n must be 0 to 3, and that wheels entry must
	/// carry a WheelCollider.
	/// </summary>
	private WheelCollider GetCollider(int n) {
		return wheels[n].gameObject.GetComponent<WheelCollider>();	
	}
	
     
	/// <summary>
	/// Clears the input flags and holds the car with a brake torque of mass × 0.028 on all four
	/// wheels; a mass of 1500 gives 42. Motor torque is set to zero on colliders 2 and 3. These
	/// values stand until the next Update writes its own torques.
	/// </summary>
	public void Pause(bool val){
		isPaused = val;
		power = 0;
		brake = 0;
		apply_brakes = false;
		apply_gas = false;
		GetCollider(0).brakeTorque = GetComponent<Rigidbody>().mass * 0.028f;
		GetCollider(1).brakeTorque = GetComponent<Rigidbody>().mass * 0.028f;
		GetCollider(2).brakeTorque = GetComponent<Rigidbody>().mass * 0.028f;
		GetCollider(3).brakeTorque = GetComponent<Rigidbody>().mass * 0.028f;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;
		
	}

	
	
	/// <summary>
	/// While this is true, both touch loops in Update skip every touch. The mouse path does not
	/// read this flag.
	/// </summary>
	void SetGameOverWithCrash(bool val){
		isGameOver = val;
	}
	
	/// <summary>
	/// Each of these helpers looks only at the phase of touch 0, and returns false when there are
	/// no touches.
	/// </summary>
	private bool isTouchDown(){
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				return true;
			}
		}
		return false;
	}
	
	private bool isTouchMoved(){
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				return true;
			}
		}
		return false;
	}
	
	private bool isTouchEnded(){
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				return true;
			}
		}
		return false;
	}


	private Texture2D handleTexture ;


	float timeToCollide;
	private bool touchDown = false;
}
