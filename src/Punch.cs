using UnityEngine;

public class Punch : MonoBehaviour {
	private bool punchingBool;
	private Animation anim;

	// Use this for initialization
	void Start () {
		punchingBool = false;
		anim = transform.GetComponent <Animation> ();
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Plays Animation3 on layer 1 and clears punchingBool after the clip's length. Unlike
	/// MaxController, it does not check for pause or game over.
	/// </summary>
	public void punching() {
		Debug.Log ("here");
		punchingBool = true;
		animation["Animation3"].layer = 1;
		animation.Play("Animation3");
		Invoke ("stopPunch",animation["Animation3"].length);	
	}	
	
	void stopPunch() {
		punchingBool = false;
		
	}
	



}
