/*
 * When the player enters, every credit object's rigidbody becomes non-kinematic so physics takes
 * over. The trigger then destroys itself, so this happens once.
 */
using System;
using UnityEngine;

[Serializable]
public class Credits : MonoBehaviour
{
    public GameObject[] creditObj;

    public virtual void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Player")
        {
            for (int i = 0; i < creditObj.Length; i++)
                creditObj[i].rigidbody.isKinematic = false;
            
            
            Destroy(gameObject);
        }
    }
}
