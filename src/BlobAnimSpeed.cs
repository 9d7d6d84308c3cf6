/*
 * Ties a blob's sound and animation to its world size, then ramps its volume up or down by 0.2 per
 * second in the direction last set by GlowChange.
 */
using System;
using UnityEngine;

[Serializable]
public class BlobAnimSpeed : MonoBehaviour
{
    public float scale;
    public float glowBrighter;
    
    public virtual void Start()
    {
        audio.volume = 0;
        scale = transform.lossyScale.x;
        // With scale 2, maxDistance is 8, pitch 1.0 and animation speed 0.65, so bigger blobs
        // carry further, sound lower and move slower.
        audio.maxDistance = scale*2+4;
        audio.pitch = 1/scale+0.5f;
        animation["Blob_Anim"].speed = 1/scale+0.15f;
        animation.wrapMode = WrapMode.PingPong;
    }
    
    public virtual void Update()
    {
        // Any glowBrighter value other than 1 or -1 leaves the volume where it is.
        if (glowBrighter == 1)
            audio.volume = audio.volume + Time.deltaTime*0.2f;
        if (glowBrighter == -1)
            audio.volume = audio.volume - Time.deltaTime*0.2f;
    }
    
    public virtual void GlowChange(float glow)
    {
        glowBrighter = glow;
    }
}
