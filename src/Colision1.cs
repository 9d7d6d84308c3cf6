/*
 * Checks bodies entering the trigger; if one tagged Enemy, Destroyable or Player moves faster than
 * 8, damage goes to the object named Creecher, whichever body entered.
 */
using System;
using UnityEngine;

[Serializable]
public class Colision1 : MonoBehaviour
{
    public float damage;
    public float impactStrength;
    
    public Colision1()
    {
        impactStrength = 1.5f;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.rigidbody.velocity.magnitude > 8)
            if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Destroyable" || other.gameObject.tag == "Player")
            {
                // At speed 10 with the default impactStrength of 1.5, damage is 15.
                damage = other.gameObject.rigidbody.velocity.magnitude * impactStrength;
                GameObject.Find("Creecher").transform.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
            }
    }
}
