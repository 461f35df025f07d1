using UnityEngine;

/// <summary>
/// On-screen stick: position is the pointer's offset from the stick's centre over radius, each axis in -1 to 1.
/// </summary>
public class Joystick : MonoBehaviour {

	public Vector2 position;
	public float radius = 50f;

	void Update () {
		Vector3 pointer;
		position = new Vector2 (0, 0);
		if (PointerOn (Camera.main, gameObject, out pointer)) {
			position = new Vector2 (Mathf.Clamp ((pointer.x - transform.position.x) / radius, -1, 1),
			                        Mathf.Clamp ((pointer.y - transform.position.y) / radius, -1, 1));
		}
	}

	/// <summary>
	/// Whether a finger, or else the held mouse, rests on target as seen from cam; pointer is where.
	/// </summary>
	public static bool PointerOn(Camera cam, GameObject target, out Vector3 pointer){
		RaycastHit hit;
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			pointer = touch.position;
			if (touch.phase != TouchPhase.Ended && Physics.Raycast (cam.ScreenPointToRay (pointer), out hit) && hit.collider.gameObject == target) {
				return true;
			}
		}
		pointer = Input.mousePosition;
		return Input.GetMouseButton (0) && Physics.Raycast (cam.ScreenPointToRay (pointer), out hit) && hit.collider.gameObject == target;
	}
}
