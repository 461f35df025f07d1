/*
 * Instruction screen driven by a mouse raycast every frame. Clicking the Play object plays a
 * click, shows the loading overlay and loads scene 4, the first level. Clicking back returns to
 * the previous build index.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;

public class HowtoPlay : MonoBehaviour {
	public GameObject Play;
	public GameObject back;
	RaycastHit hit;
	public AudioClip click;
	public GameObject loading;
			
		void Start () {
		if (Application.platform == RuntimePlatform.Android) {
			AdsTest.ShowLeadboltIntertestial();
		}

		}

		void Update () {
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
				if (Input.GetMouseButtonDown(0)) {
					if (hit.collider.gameObject == Play) {
						GetComponent<AudioSource>().PlayOneShot (click);
						loading.SetActive (true);
						Playbutton ();
					}
					if (hit.collider.gameObject == back) {
						GetComponent<AudioSource>().PlayOneShot (click);
						Application.LoadLevel (Application.loadedLevel - 1);
					}
				}
			}		
		}
		void Playbutton(){
			Application.LoadLevel (4);
		}
}
