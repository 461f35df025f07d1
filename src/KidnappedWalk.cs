using UnityEngine;

public class KidnappedWalk : MonoBehaviour {

	private CharacterController cc;
	private Vector3 pos;
	public float speed;
	// Use this for initialization
	void Start () {
		cc = GetComponent<CharacterController>();
	}

	// Update is called once per frame
	void Update () {
		transform.animation.Play();
		// Moves straight ahead at speed units per second. CharacterController.Move handles
		// collisions but applies no gravity.
		pos = transform.forward * speed * Time.deltaTime;
		cc.Move(pos);
		transform.animation.Play();
	}
}
