/*
 * Forwards damage to the object named "Creecher": a fixed amount each physics step an
 * "EnemyWeapon" trigger overlaps this part, and any ApplyDamage this part receives.
 */
using UnityEngine;

[System.Serializable]
public class CreecherBodypart : MonoBehaviour {
	public int damage = 12;


	public void OnTriggerStay(Collider info)
	{
		if (info.tag == "EnemyWeapon")
		{
		GameObject.Find("Creecher").transform.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void ApplyDamage(float backDamage)
	{
		GameObject.Find("Creecher").transform.SendMessage("ApplyDamage", backDamage, SendMessageOptions.DontRequireReceiver);
	}
}
