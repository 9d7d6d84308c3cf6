/*
 * Follows one target at a fixed offset while following is on. It also eases the field of view
 * toward a zoom goal driven by the "Zoom" axis, clamped to minFOV..maxFOV.
 */
using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour {

	public Transform target;
	
	public int distance = -10;
	public float lift = 1.5f;
	public bool followPlayer = true;
	
	public float FOV = 30;
	public float sensitivityDistance = 15;
	public float damping = 5;
	public float minFOV = 10;
	public float maxFOV = 40;

	public void Start()
	{
		// Starting the goal at the camera's current view keeps the first frames from zooming.
		FOV = camera.fieldOfView;
	}

	public void Update()
	{
	
		if (followPlayer == true)
		{
			// With distance -10 and lift 1.5, a target at (2,0,0) puts the camera at (2,1.5,-10).
			transform.position = target.position + new Vector3(0, lift, distance);
			transform.LookAt(target);
		}
		FOV -= Input.GetAxis ("Zoom") * sensitivityDistance;
		FOV = Mathf.Clamp (FOV, minFOV, maxFOV);
		camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, FOV, Time.deltaTime * damping);
	}
}
