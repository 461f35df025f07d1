/*
 * Types the current level's objective into a UI text one character every 0.1 seconds, then shows
 * the OK button one second after the last character. The text is chosen by build index minus 4, so
 * the ten messages match scenes 4 to 13.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ObjectiveText : MonoBehaviour {

	private string[] objectives;
	public Text objtext;
	private string objective;
	public GameObject help;
	public GameObject okButton;
	int counter;

	// Use this for initialization
	void Start () {
		objectives = new string[]{"The City Heights, Western Town is on fire, please help.",
			"New Euro Tower, 3rd floor is on fire, please reach us.",
			"My Car is burning on Bridge Road near The Country Bank.",
			"25 Middle town is on fire, please help.",
			"Help! Help! Brown's Business Center is on Fire.",
			"We are burning in 30D, Town Hall, please save us.",
			"Got a car accident & FIre on Eastern Bridge Road",
			"Fire! Fire! Please save my house 113H Garden Town.",
			"Hey please, Blue Mall is on Fire",
			"Aah! Save us from burnnig, 46, N block Modern Town."
			
		};


		objective = objectives [Application.loadedLevel - 4];
		counter = 0;

	StartCoroutine (delaytext());
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator delaytext(){

		yield return new WaitForSeconds (0.1f);

		// Each step starts a new coroutine. Disabling the component skips the remaining characters
		// and shows the button. A 60-character message takes about 6 seconds.
		if ( counter < objective.Length && this.enabled){
	
			objtext.text = objtext.text + objective[counter];
			counter++;
			StartCoroutine(delaytext());
		}
		else{

			StartCoroutine ("delayfordisappear");
		}
	}

	IEnumerator delayfordisappear(){

		yield return new WaitForSeconds (1.0f);
		okButton.SetActive (true);

	}
}
