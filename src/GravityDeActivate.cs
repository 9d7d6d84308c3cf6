/*
 * Removes the Gravaty component from this object three seconds after this component starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GravityDeActivate : MonoBehaviour {

	// Use this for initialization
	public   IEnumerator Start () {
		yield return new WaitForSeconds(3);
		Destroy(GetComponent(typeof(Gravaty)));
	}
}
