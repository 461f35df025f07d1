using UnityEngine;

/// <summary>
/// The steering wheel: holding "handle" off its centre turns it, and the car's steer follows at angle / divider.
/// </summary>
public class Rotation : MonoBehaviour {

	private CarController car;
	private GameObject handle;

	void Start () {
		car = GetComponent<CarController> ();
		handle = GameObject.Find ("handle");
	}

	void Update () {
		Vector3 pointer;
		float angle = 0;
		if (Joystick.PointerOn (car.hcamera, handle, out pointer)) {
			float max = car.maxSteer * car.divider;
			angle = Mathf.Clamp (pointer.x - handle.transform.position.x, -max, max);
		}
		handle.transform.localRotation = Quaternion.Euler (0, 0, -angle);
		car.steer = angle / car.divider;
	}
}
