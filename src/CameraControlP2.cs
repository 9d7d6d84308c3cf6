/*
 * Frames two targets at once by keeping the camera at a fixed offset from their midpoint. It
 * widens the field of view as they move apart, easing toward that goal each frame.
 */
using UnityEngine;

[System.Serializable]
public class CameraControlP2 : MonoBehaviour {

	public Transform target1;
	public Transform target2;
	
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
		FOV = camera.fieldOfView;
	}

	public void Update()
	{
		Vector3 distansBetweenTargets = Vector3.zero;
	
		if (followPlayer == true)
		{
			// Half the vector from target2 to target1; subtracting it from target1 gives the
			// midpoint.
			distansBetweenTargets = (target1.position - target2.position) / 2;
			transform.position = target1.position + new Vector3(0, lift, distance) - distansBetweenTargets;
			
		}
		// Targets 20 apart give a half-distance of 10 and a goal of 20 degrees; with following off
		// the vector stays zero and the goal falls to 10.
		FOV = distansBetweenTargets.magnitude * 1 +10;
		FOV = Mathf.Clamp (FOV, minFOV, maxFOV);
		camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, FOV, Time.deltaTime * damping);
	}
}
