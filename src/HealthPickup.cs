/*
 * When a Player-tagged collider enters, sends it Heal, spawns the damaged prefab and destroys the
 * pickup.
 */
using UnityEngine;

[System.Serializable]
public class HealthPickup : MonoBehaviour {

	public Transform damaged;
	public void OnTriggerEnter (Collider obj) {
		if(obj.tag == "Player")
		{
		obj.transform.SendMessage("Heal", 1, SendMessageOptions.DontRequireReceiver);
		Instantiate(damaged,transform.position,transform.rotation);
		Destroy(gameObject);
		
		}
	}
}
