/*
 * Plays a cutscene when the player enters the trigger, swapping the real creature and main camera
 * for animated ones for 7.36 seconds. It then restores them at the animated creature's pose and
 * forces unrolled mode. It adds temporary Gravaty at strength 80 with particles, zeroes world
 * gravity, unlocks the second spit attack and shows the usage hint.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MagnetCutscene : MonoBehaviour {

	public GameObject realCreature;
	public GameObject animCreature;
	public GameObject magnet;
	public GameObject GravityParticls;
	public GameObject HowToUse;
	public GameObject animCamera;
	public GameObject mainCamera;

	
	public IEnumerator OnTriggerEnter (Collider other) {
		
		if (other.tag == "Player")
		{
			realCreature.SetActive(false);
			animCreature.SetActive(true);
			magnet.SetActive(false);
			mainCamera.SetActive(false);
			animCamera.SetActive(true);
			yield return new WaitForSeconds(7.36f);
			// Disabling the trigger keeps later entries from replaying the cutscene.
			gameObject.collider.enabled = false;
			realCreature.SetActive(true);
			animCreature.SetActive(false);
			mainCamera.SetActive(true);
			((Animation)GameObject.Find("Main Camera").GetComponent(typeof(Animation))).enabled = false;
			animCamera.SetActive(false);
			// Copying the animated pose and zeroing velocity makes the real creature resume where
			// the animation ended, at rest.
			realCreature.transform.position = animCreature.transform.position;
			realCreature.transform.rotation = animCreature.transform.rotation;
			realCreature.rigidbody.velocity = Vector3.zero;
			CreecherControl.Role = false;
			realCreature.gameObject.AddComponent(typeof(Gravaty));
			realCreature.gameObject.AddComponent(typeof(GravityDeActivate));
			((Gravaty)realCreature.gameObject.GetComponent(typeof(Gravaty))).strength = 80;
			// Physics.gravity is global, so every rigidbody in the scene loses gravity, not just
			// the creature.
			Physics.gravity = Vector3.zero;
			var ptcls = Instantiate(GravityParticls) as GameObject;
			ptcls.transform.position = realCreature.gameObject.transform.position;
			ptcls.transform.parent = realCreature.gameObject.transform;
			((PrefabShooting)GameObject.Find("Spit").GetComponent(typeof(PrefabShooting))).attack2Unclocked = true;
			HowToUse.SetActive(true);
		}
	}
}
