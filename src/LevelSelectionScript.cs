/*
 * Level select screen. Start reads the unlocked count from PlayerPrefs "levels", sets it to 1 if
 * it is 0, and shows lock icons on locked buttons. selectLevel raycasts onto a Levels transform
 * and passes its index to CheckLevelIslocked. An unlocked choice stores its scene index under
 * "level" and loads it.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {


	public Transform[] Levels;
	RaycastHit hit;
	int CurrentlevelNumber;
	int unlocklevel;
	[HideInInspector] public int i;
	public Transform[] locks;
	public GameObject BackButton;

	public AudioClip touch;
	public GameObject Loading;
	int selectedLevel;
		void Start () {
			if (Application.platform == RuntimePlatform.Android) {
				AdmobAd.Instance().ShowInterstitialAd();
				AdmobAd.Instance().LoadInterstitialAd(false);
			}
			// A default of 0 treats a missing key and a stored 0 alike, so the first level is
			// always open.
			if (PlayerPrefs.GetInt ("levels", 0) == 0) {
				PlayerPrefs.SetInt ("levels", 1);
			}
			unlocklevel = PlayerPrefs.GetInt ("levels");
			SetLock ();
			selectedLevel = 0;
		}


		void Update () {

		}
	public void CheckLevelIslocked(int level){
			GetComponent<AudioSource>().PlayOneShot (touch);
			// level is the 0-based button index. A value of levels=N opens indices 0 to N-1, and
			// index 0 loads scene 4.
			if (level < unlocklevel) {
				PlayerPrefs.SetInt ("level", level + 4);
				PlayerPrefs.Save ();
				Loading.SetActive (true);
				Application.LoadLevel (level + 4);
			}
	}
	public void SetLock (){
			// Example: levels=3 with ten locks shows locks 3 through 9. Locks below the unlock
			// count keep the state they have in the scene.
			for (int j = unlocklevel; j < locks.Length; j++) {
				locks [j].gameObject.SetActive (true);
			}
		}

	public void selectLevel(){
		Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit);
		for (i =0; i<Levels.Length; i++) {
			if (hit.transform == Levels[i]) {
				selectedLevel = i;
				GetComponent<AudioSource>().PlayOneShot (touch);
				CheckLevelIslocked(selectedLevel);
				break;
			}
		}
	}

	public void backButton(){
		GetComponent<AudioSource>().PlayOneShot (touch);
		Application.LoadLevel (Application.loadedLevel-1);
	}
}
