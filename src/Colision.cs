/*
 * Reacts only to impacts faster than 8 in relative speed. It plays a random bump sound chosen by
 * the other object's tag, louder for faster hits. It also sends ApplyDamage to both bodies, with
 * this object taking half.
 */
using UnityEngine;

[System.Serializable]
public class Colision : MonoBehaviour {
	public float damage;
	float impactStrength = 1.6f;
	public AudioClip[] bumpAlein;
	public AudioClip[] bumpRobot;
	public float collisionSoftnes = 23;
	
	public void OnCollisionEnter(Collision other)
	{
		if (other.relativeVelocity.magnitude > 8)
		{
		if (other.gameObject.tag == "AleinStuff" || other.gameObject.tag == "EnemyStuff"){
			audio.pitch = Random.Range(0.9f, 1.01f);
			// At the default softness 23, a relative speed of 11.5 gives volume 0.5.
			audio.volume = other.relativeVelocity.magnitude / collisionSoftnes;
			audio.PlayOneShot(bumpAlein[Random.Range(0, bumpAlein.Length)]);
		}
			if (other.gameObject.tag == "Enemy")
			{
				audio.pitch = Random.Range(1, 1.01f);
				audio.volume = other.relativeVelocity.magnitude / 10;
				audio.PlayOneShot(bumpRobot[Random.Range(0, bumpRobot.Length)]);
			}
		
		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Destroyable" || other.gameObject.tag == "Player"){
			// At relative speed 10 the other object is sent 16 damage and this object 8.
			damage = other.relativeVelocity.magnitude * impactStrength;
			other.transform.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			gameObject.SendMessage("ApplyDamage", damage / 2, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
