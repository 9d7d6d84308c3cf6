/*
 * Trigger volume that pushes rigidbodies inside it by floatynes on every physics step. A static
 * flag shared by all instances records whether the player is inside one.
 */
using System;
using UnityEngine;

[Serializable]
public class Blow : MonoBehaviour
{
    public Vector3 floatynes;
    [NonSerialized]
    public static bool Floating;
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
            Floating = true;
    }
    
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
            Floating = false;
    }
    
    public virtual void OnTriggerStay(Collider other)
    {
        // The else pairs with the inner tag test, so bodies that are not the player get ten times
        // the player's push.
        if (other.attachedRigidbody)
            if (other.tag == "Player")
                other.attachedRigidbody.AddForce(floatynes * Time.timeScale);
            else if (!(other.tag == "Player"))
                other.attachedRigidbody.AddForce(floatynes * Time.timeScale * 10);
    }
}
