/*
 * Plays a scripted robbery. This object plays its default animation until citizenDeath fires,
 * after twice the length of "Animation3". It then walks forward at 0.35 units per second while the
 * citizen plays "Death". Half a second before "Death" ends, carDrive hides both objects and shows
 * help.
 */
using UnityEngine;

public class CarRobbery : MonoBehaviour {

	public GameObject citizen ;
	public GameObject theftCar ;

	private bool punching ;
	public GameObject controls;
	public GameObject help;
	void Start () {
		punching = true;
		Invoke ("citizenDeath", this.transform.animation["Animation3"].length * 2);
	}
	
	// Update is called once per frame
	void Update () {
		if (punching) {
			transform.animation.Play();
		} else {
			transform.animation.Play ("walk");
			transform.localRotation = Quaternion.Euler (0, 90, 0);
			transform.Translate (0, 0, 0.35f * Time.deltaTime);
		}
	}

	private void citizenDeath (){
		punching = false ;
		citizen.animation.Play("Death"); 
		Invoke("carDrive",citizen.transform.animation["Death"].length-.5f);

	} 

	private void carDrive(){
		citizen.SetActive(false);
		help.SetActive(true);
		help.GetComponent<ObjectiveText>().enabled = true;
		transform.gameObject.SetActive(false);
	} 
}
