/*
 * Button that plays its press animation when hit and then sets global gravity to
 * gravatyDirection2. With pressOnce it reacts to the first collision only and changes gravity at
 * once. Otherwise every hit presses again, reverses the animation at half speed after one second,
 * and only then changes gravity.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CrasyGravaty : MonoBehaviour
{
    private bool pressed;
    public bool pressOnce;
    public Vector3 gravatyDirection2;
    
    public CrasyGravaty()
    {
        pressOnce = true;
    }

    public virtual IEnumerator OnCollisionEnter(Collision other)
    {
        if (pressed == false || pressOnce == false)
        {
            pressed = true;
            animation["PressButton"].speed = 1;
            animation.Play();
            if (pressOnce == false)
            {
                yield return new WaitForSeconds(1);
                animation["PressButton"].speed = -0.5f;
                animation.Play();
            }
            
           Physics.gravity = gravatyDirection2;
        }
    }
}
