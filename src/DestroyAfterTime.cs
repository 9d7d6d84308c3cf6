using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DestroyAfterTime : MonoBehaviour
{
    public float destroyTime;
    
    public DestroyAfterTime()
    {
        destroyTime = 3;
    }
    
    /// <summary>
    /// Each collision starts its own timer, so the first one removes the object destroyTime (3 s) later.
    /// </summary>
    public virtual IEnumerator OnCollisionEnter()
    {
        yield return new WaitForSeconds(destroyTime);
        Destroy(gameObject);
    }
}
