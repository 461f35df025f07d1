/*
 * Runs one gameplay level. Start resets the static pause and game-over flags, loads sprites and
 * sounds from Resources and starts a 100-second Timer. UI buttons call PauseGame, ResumeGame,
 * RestartGame, NextButton and MainMenuButton, which switch Time.timeScale and load scenes by build
 * index. Other scripts end a round through GameOverMessage: 1 for a win, 2 for time up, 3 for a
 * crash. It freezes time, pauses the timer and fills the game-over dialog through Createdialoge.
 * Score, seconds and the unlocked level count are kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;

public class GameController: MonoBehaviour {

	public GameObject PauseButton;
	public GameObject PauseDialoge;
	public GameObject GameControls;
	public GameObject TimeGameOver;
	public GameObject ScoreGameOver;
	public GameObject GameOverDialoge;
	public GameObject GameOverImage;
	/// <summary>
	/// Static so other scripts such as MaxController can read it without a reference. Start resets
	/// it because static values survive scene reloads.
	/// </summary>
	public static bool IsGamePaused;
	public GameObject Nextbutton;
	public static bool IsGameOver;              // whether the game is over
	
	public Sprite GameOver;			// sprite which show message that 'Game Over'
	public Sprite timeUp;			// sprite which show message that 'Time Up'
	public Sprite crashed;			// sprite which show message that 'Car is Crahsed'
	
	private Button pausebutton;
	private Timer t;
	/// <summary>
	/// Start sets it to ten entries, all 100.
	/// </summary>
	public static int[] TimerPerlevel;
	public AudioClip failed;
	public AudioClip win;
	private GameObject[] cars;
	private string selectedCar;
	private bool testmode = false;
	public GameObject helpDailouge;
	public GameObject controls;

	public GameObject scoreDiplay;
	public GameObject killsDisplay;
	int playingtime;
	private bool increase= false;
	private bool decrease = false;
	private int timeoffset = 60;
	public GameObject water;
	public GameObject call;
	private AudioClip fireBurning;
	private AudioClip siran;
	private bool started =false;
	private AudioClip phoneCall;
	public GameObject siranSource;
	


	void Start(){
		if (Application.platform == RuntimePlatform.Android) {
			AdsTest.ShowLeadboltAudioAD();
		}

		started = false;
		siranSource = GameObject.Find ("siranlSource");
		crashed = Resources.Load <Sprite>("Dialogs/car-crashed");
		timeUp = Resources.Load <Sprite>("Dialogs/TIMES-UP");
		fireBurning = Resources.Load <AudioClip>("Sounds/Fire_Burning");
		siran = Resources.Load <AudioClip>("Sounds/siran");
		win = Resources.Load <AudioClip>("Sounds/mission_complete");  
		failed =  Resources.Load <AudioClip>("Sounds/fail");  
		phoneCall = Resources.Load <AudioClip>("Sounds/phoneRing");  

	

		IsGameOver = false;
		IsGamePaused = false;

		pausebutton = PauseButton.GetComponent<Button> ();

		// The Timer sits on its own new GameObject and is created before createTimer runs, so t
		// already exists when SetTimeDuration is called.
		t = new GameObject("Timer").AddComponent<Timer>();
		TimerPerlevel = new int[] { 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };
		createTimer(100);
		// The cast truncates, so 0.9 seconds since load gives 0.
		playingtime = (int)Time.timeSinceLevelLoad;
		timeoffset = timeoffset + playingtime;
	}


	void Update() {
		
		
	}

	public void PauseGame()
	{
		if (Application.platform == RuntimePlatform.Android) {
			AdsTest.Toggle_ads();
		}
		if (!IsGameOver) {		// it pause the game and show the dialoge box
			(Camera.main.GetComponent<AudioSource>()).enabled = false;
			// MaxController's Update still runs while timeScale is 0, and it reads this flag to
			// stop taking joystick input.
			IsGamePaused = true;
			pausebutton.interactable = false;
			PauseDialoge.SetActive (true);
			Time.timeScale = 0;		// this will stop all the in game action
		}
	}
	public void ResumeGame()
	{
		(Camera.main.GetComponent<AudioSource>()).enabled = true;
		IsGamePaused = false;
		pausebutton.interactable = true;
		PauseDialoge.SetActive (false);
		Time.timeScale = 1;			// this will resume game

	}
	public void RestartGame()
	{
		// timeScale is global and stays set across scene loads, so a restart from the pause or
		// game-over dialog would otherwise begin frozen.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void NextButton()
	{
		if (Application.platform == RuntimePlatform.Android) {
			AdsTest.ResetToggles();
		}
		Time.timeScale = 1;
		// Loads the next build index. Createdialoge shows this button only while the loaded level
		// is below 13.
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void okclick()
	{
		helpDailouge.SetActive (false);
		// The camera target and the truck's driving scripts are switched on only once the help
		// dialog is closed, so the truck cannot move while the objective is shown.
		GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().SetTarget (GameObject.Find ("FIRE_TRUCK").transform);
		(Camera.main.GetComponent<AudioSource>()).enabled = true;
		controls.SetActive (true);
		started = true;
		GameObject.Find ("FIRE_TRUCK").GetComponent <Rotation>().enabled =true;
		GameObject.Find ("FIRE_TRUCK").GetComponent <CarController>().enabled =true;

	}
	
	public void MainMenuButton()
	{
		Time.timeScale = 1;
		Application.LoadLevel (1);
	}

	Timer createTimer (int time) {		
		
		t.SetTimeDuration(time);		// set the seconds through which callback gets called
		t.Start ();						// start timer

		return t;
	}
	
	/// <summary>
	/// IDs other than 1, 2 or 3 do nothing apart from the Android ad call.
	/// </summary>
	public void GameOverMessage(int messageID) {
		if (Application.platform == RuntimePlatform.Android) {
			AdsTest.ShowChatboost();
		}
		if (messageID == 1) {
			// Win path. Passing null to Createdialoge selects its success branch, which awards
			// score and unlocks the next level.
			GetComponent<AudioSource>().PlayOneShot (win);	
			IsGameOver = true;
			Time.timeScale = 0;
			
			t.pause ();
			Createdialoge (null);
			GameControls.SetActive (false);		
		}
		if (messageID == 2) {
			
			
			GetComponent<AudioSource>().PlayOneShot (failed);
			
			IsGameOver = true;
			
			Time.timeScale = 0;
			
			t.pause ();
			
			Createdialoge (timeUp);
			GameControls.SetActive (false);		
			
		}

		if (messageID == 3) {
			GetComponent<AudioSource>().PlayOneShot (failed);
			
			IsGameOver = true;
			
			Time.timeScale = 0;
			
			t.pause ();
			
			Createdialoge (crashed);
			GameControls.SetActive (false);			
		}
		
	}
	
	/// <summary>
	/// A null sprite means success. Any sprite means failure and replaces the dialog image.
	/// </summary>
	void Createdialoge(Sprite obj){
		if (obj == null) {
			GameOverDialoge.SetActive (true);
			TimeGameOver.GetComponent<Text>().text= PlayerPrefs.GetInt("Seconds").ToString()+" Sec";
			ScoreGameOver.GetComponent<Text>().text= ScoreCalculator().ToString();

			// Gameplay scenes start at build index 4, so the level number is loadedLevel-3.
			// Example: finishing scene 5 is level 2, so a stored levels of 1 or 2 becomes 3.
			// Replaying an earlier level never lowers it.
			if (PlayerPrefs.GetInt("levels",1) <= Application.loadedLevel-3){
				PlayerPrefs.SetInt("levels",Application.loadedLevel-3+1);	
			}

			if (Application.loadedLevel < 13) {
				Nextbutton.SetActive (true);
			} else {
				Nextbutton.SetActive (false);
			}
		} else {

			GameOverDialoge.SetActive (true);
			TimeGameOver.GetComponent<Text>().text= PlayerPrefs.GetInt("Seconds").ToString()+" Sec";
			// Failure shows the stored score as it is, without the 1000 bonus.
			ScoreGameOver.GetComponent<Text>().text=PlayerPrefs.GetInt("Score").ToString();
			GameOverImage.GetComponent<Image>().sprite= obj;
			Nextbutton.SetActive (false);
		}
	}

	/// <summary>
	/// Adds 1000 to the stored Score and saves it back, so each call raises it. Example: stored 500
	/// gives 1500, and stored 0 gives 1000.
	/// </summary>
	int ScoreCalculator (){

		int score;
		if (PlayerPrefs.GetInt ("Score") == 0) {
			score = 1000;
		} else {
			score = PlayerPrefs.GetInt("Score") + 1000;
		}
		PlayerPrefs.SetInt ("Score", score);
		return score;
	}

	void carActive(){
		foreach (GameObject car in cars) {
				if (selectedCar != car.name) {
					car.SetActive (false);		
				}
		}	
	}

	void showCall(){
		call.SetActive (true);

	}
	void phoneCallplay(){
		GetComponent<AudioSource>().PlayOneShot (phoneCall);
	}
}
