using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DestroyAfterTime : MonoBehaviour
{
    public float destroyTime;
    
    public DestroyAfterTime()
    {
        destroyTime = 1;
    }
    
    /// <summary>
    /// Each collision starts its own timer, so the first one removes the object 3 s later.
    /// </summary>
    public virtual IEnumerator OnCollisionEnter()
    {
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
}
