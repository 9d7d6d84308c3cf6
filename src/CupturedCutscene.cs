/*
 * Plays the CapturedCutscene animation on the object named Main Camera whenever the player enters.
 */
using System;
using UnityEngine;

[Serializable]
public class CupturedCutscene : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider info)
    {
        if (info.gameObject.tag == "Player")
            GameObject.Find("Main Camera").animation.Play("CapturedCutscene");
    }
}
