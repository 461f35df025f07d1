/*
 * Walks the character around charcterTargets in a loop. Each frame it turns to face the current
 * target on the horizontal plane and moves forward at speed through SimpleMove.
 */
using UnityEngine;

public class CharactersScript : MonoBehaviour {
	private CharacterController charctercontroller ;
	public GameObject[] charcterTargets ;
	private  int counter ;
	private Vector3 pos ;
	private Vector3 lookingDirection;
	[SerializeField] private float speed ;
	// Use this for initialization
	void Start () {
		charctercontroller = transform.GetComponent<CharacterController>();
		counter = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		pos = transform.forward*speed ;
		this.transform.animation.Play ("walk");
		// Within 3 units of a target, the character moves on to the next one. With three targets,
		// index 2 wraps to 0. The array must not be empty.
		if (Vector3.Distance(this.transform.position , charcterTargets[counter].transform.position)<3f) {
			if (counter == charcterTargets.Length - 1) {
					counter =0 ;
			} else {
					counter ++ ;
			}
		}
		lookingDirection = new Vector3(charcterTargets[counter].transform.position.x,
		                               transform.position.y,
		                               charcterTargets[counter].transform.position.z );
		transform.LookAt(lookingDirection);
		pos.y -= 18*Time.deltaTime;
		charctercontroller.SimpleMove(pos) ;
		pos = Vector3.zero;
	}
}
