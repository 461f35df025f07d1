/*
 * Each frame, casts a ray from hcamera through the mouse. A left click that hits camButton toggles
 * innerCam, and the static isInnerCamOn flag tracks its state.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {

	private RaycastHit hit;
	private Ray ray;
	public Camera hcamera;
	public GameObject  camButton;
	public GameObject innerCam;

	public static bool isInnerCamOn;
	// Use this for initialization
	void Start () {
	
		isInnerCamOn = false;

	}
	// Update is called once per frame
	void Update () {
		
			ray = hcamera.ScreenPointToRay(Input.mousePosition);

			// Clicks count only when the ray hits some collider.
			if (Physics.Raycast(ray,out hit))
			{
				if (Input.GetMouseButtonDown(0))
			
				{
					if (hit.collider.gameObject == camButton.gameObject)
					
					{
						if (!isInnerCamOn)
						
						{
						isInnerCamOn = true;
						innerCam.SetActive(true);
						}
						else
						
						{
						innerCam.gameObject.SetActive(false);
						isInnerCamOn = false;
						}
					}	
				}
			}
		
	}
}
