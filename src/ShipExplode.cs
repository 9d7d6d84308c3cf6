/*
 * Scripted ending. Three seconds after start it enables Force and deadShip, spawns the explosion
 * and destroys Ship, leaving Force on for 0.1 s. After 3.4 s more it sends EndScene to fade, and
 * 0.6 s later it loads level13, about 7.1 s in all.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ShipExplode : MonoBehaviour
{
    public GameObject Explotion;
    public GameObject Force;
    public GameObject Ship;
    public GameObject deadShip;
    public GameObject fade;
    
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(3);
        Force.SetActive(true);
        deadShip.SetActive(true);
        Instantiate(Explotion, transform.position, transform.rotation);
        Destroy(Ship);
        yield return new WaitForSeconds(0.1f);
        Force.SetActive(false);
        yield return new WaitForSeconds(3.4f);
        fade.gameObject.SendMessage("EndScene", 1, SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(0.6f);
        Application.LoadLevel("level13");

    }
}
