using UnityEngine;

/// <summary>
/// Keeps the camera distance behind its target and height above it, looking at it.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public float distance = 10f;
	public float height = 5f;
	private Transform target;

	public void SetTarget(Transform newTarget){
		target = newTarget;
	}

	void LateUpdate () {
		if (target != null) {
			transform.position = target.position - target.forward * distance + new Vector3 (0, height, 0);
			transform.LookAt (target.position);
		}
	}
}
