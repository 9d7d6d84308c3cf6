/*
 * Turns the neck from the Look axis while the creature is unrolled, clamped to ±17 degrees, and
 * recentres on non-zero Unrole input.
 */
using UnityEngine;

[System.Serializable]
public class Neck : MonoBehaviour {

	public int minimum = -17;
	public int maximum = 17;
	public float rotation;

	
	public void Update () {

		if (Input.GetAxis("Unrole") != 0)
		
		rotation = 0;
		
		if(CreecherControl.Role == false){
			// Dividing by 100 means a sensitivity of 100 turns one degree per unit of input per
			// frame.
			rotation += Input.GetAxis("Look") * PauseMenu.sensitivity/100;
			rotation = Mathf.Clamp(rotation, minimum, maximum);
			transform.localEulerAngles = transform.localRotation * new Vector3(0, -rotation, 0);
		}
	}
}
