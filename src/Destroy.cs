/*
 * Start plays sounds.Length one-shots, each with a clip picked at random, then removes the object
 * after destroyTime seconds (one by default).
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Destroy : MonoBehaviour
{
    public float destroyTime;
    public AudioClip[] sounds;
    
    public Destroy()
    {
        destroyTime = 1;
    }
    
    public virtual IEnumerator Start()
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            audio.pitch = UnityEngine.Random.Range(1, i);
            audio.PlayOneShot(sounds[UnityEngine.Random.Range(0, sounds.Length)]);
        }
       
        yield return new WaitForSeconds(destroyTime);
        UnityEngine.Object.Destroy(gameObject);
    }
}
