/*
 * Turns the second player's neck from LookV2 scaled by PauseMenu.sensitivity while
 * CreecherControlP2 is unrolled. The angle is clamped to minimum..maximum and reset to zero on
 * non-zero Unrole2 input.
 */
using UnityEngine;

[System.Serializable]
public class NeckP2 : MonoBehaviour {

	public int minimum = -17;
	public int maximum = 17;
	public float rotation;
	
	public void Update () {
		
		if (Input.GetAxis("Unrole2") != 0)
			
			rotation = 0;
		
		if(CreecherControlP2.Role == false){
			rotation += Input.GetAxis("LookV2") * PauseMenu.sensitivity/100;
			rotation = Mathf.Clamp(rotation, minimum, maximum);
			transform.localEulerAngles = transform.localRotation * new Vector3(0, -rotation, 0);
		}
	}
}
