/*
 * Sends ApplyDamage with 20 by default to any Enemy, Destroyable or Player collider that enters
 * the trigger; objects without a handler are passed over without error.
 */
using System;
using UnityEngine;

[Serializable]
public class SpikeDamage : MonoBehaviour
{
    public float damage;
    
    public SpikeDamage()
    {
        damage = 20f;
    }
    
    public virtual void OnTriggerEnter(Collider info)
    {
        if (info.tag == "Enemy" || info.tag == "Destroyable" || info.tag == "Player")
            info.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
    }
}
