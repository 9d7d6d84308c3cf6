/*
 * Destructible object that starts with 100 health. Once damage brings health to zero or below, it
 * spawns the damaged replacement at its own pose and removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class Brake : MonoBehaviour
{
    public float Health;
    public Transform damaged;
    
    public Brake()
    {
        Health = 100;
    }

    public virtual void ApplyDamage(float damage)
    {
        Health -= damage;
        if (!(Health > 0))
        {
            Instantiate(damaged, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
