/*
 * Self-propelled missile launched at 16 units per second along its forward axis, moved onto the z
 * = 0 plane and pushed forward on every physics step. Its first collision after arming replaces it
 * with the damaged prefab.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class missile : MonoBehaviour
{
    public float Damping;
    public float force;
    public Transform damaged;
    private bool canExplode;
    
    public missile()
    {
        Damping = 6f;
        force = 12f;
    }
    
    public virtual IEnumerator Start()
    {
        rigidbody.velocity = transform.TransformDirection(new Vector3(0, 0, 16));
        Vector3 position = transform.position;
        position.z = 0;
        transform.position = position;
        // Collisions in the first 0.2 s are ignored because canExplode is still false.
        yield return new WaitForSeconds(0.2f);
        canExplode = true;
        
    }
    
    public virtual void OnCollisionEnter()
    {
        if (canExplode)
        {
            Instantiate(damaged, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
    
    public virtual void FixedUpdate()
    {
        // The constant push of 12 keeps adding to the launch speed for as long as the missile
        // flies.
        rigidbody.AddRelativeForce(Vector3.forward*force);
    }
}
