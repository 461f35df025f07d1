using UnityEngine;

/// <summary>
/// Drives a city car straight ahead at speed units a second; 0 leaves it parked.
/// </summary>
public class TrafficCarController : MonoBehaviour {

	public float speed;

	void Update () {
		rigidbody.velocity = transform.forward * speed;
	}
}
