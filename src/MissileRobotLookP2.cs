/*
 * Aims the robot with the second player's look axes. It pushes the root rigidbody at this object's
 * position, which adds torque as well as drift.
 */
using UnityEngine;

[System.Serializable]
public class MissileRobotLookP2 : MonoBehaviour {

	public int lookSpead = 10;
	public void FixedUpdate () {
		if(Input.GetAxis("LookH2") != 0 || Input.GetAxis("LookV2") != 0)
		{
			float LookH = Input.GetAxis("LookH2");
			float LookV = Input.GetAxis("LookV2");
			Vector3 force = new Vector3(LookH, LookV, 0) * lookSpead;
			
			transform.root.rigidbody.AddForceAtPosition(force, transform.position);
		}
	}
}
