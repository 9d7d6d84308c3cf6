/*
 * Runs the player's charged spit: holding Spit, or Spit2 once unlocked, raises timer and launch
 * Speed, and the skin shader's _Strength follows timer. Releasing Spit while unrolled with the jaw
 * animation idle fires theBullet with Speed as impulse. Releasing Spit2 fires GravBullet at a
 * fixed 15.
 */
using UnityEngine;

[System.Serializable]
public class PrefabShooting : MonoBehaviour {
	
	public Rigidbody theBullet;
	public Rigidbody GravBullet;
	public float Speed = 0;
	public Transform Mouth;
	public int weapon;
	public bool attack2Unclocked = false;
	
	
	GameObject materialLocation;
	float timer;
	Rigidbody Body;
	
	public void Start()
	{
		materialLocation = GameObject.Find("Creecher/CreecherScin");
		
	}
	
	public void Update()		
	{
		materialLocation.renderer.material.SetFloat("_Strength", timer * 1.2f + 1.3f);
		
		if(Input.GetButtonDown("Spit") || Input.GetButtonDown("Spit2") && CreecherControl.Role == false)
		{
			// A fresh press resets launch speed to 4 before charging builds it.
			Speed = 4;
		}
		if (attack2Unclocked == true)
		{
			if(Input.GetButton("Spit2"))
			{
				Charging();
				
			}
		}
		
		if (Input.GetButton("Spit"))
		{
			Charging();
		}
		else if (timer > 0)
			{
				// Off the button, timer drains three times as fast as it filled, fading the skin
				// glow.
				timer -= (Time.deltaTime * 3);
			}
		
		if (attack2Unclocked == true)
		{
			// Requiring the Jaw clip to be idle allows one shot per jaw animation.
			if(Input.GetButtonUp("Spit2") && CreecherControl.Role == false && Mouth.animation.isPlaying == false)		
			{
				Mouth.animation.Play("Jaw");
				Rigidbody clone = Instantiate (GravBullet, transform.position, transform.rotation) as Rigidbody;
				clone.rigidbody.AddRelativeForce(0,0,15, ForceMode.Impulse);
			}
		}
		
		if(Input.GetButtonUp("Spit") && CreecherControl.Role == false && Mouth.animation.isPlaying == false)		
		{
			Mouth.animation.Play("Jaw");
			Rigidbody clone = Instantiate (theBullet, transform.position, transform.rotation) as Rigidbody;
			clone.rigidbody.AddRelativeForce(0,0,Speed, ForceMode.Impulse);
		}
	}
	public void Charging()
	{
		// Charging stops at 1.3 s; by then Speed has gone from 4 to 4 + 1.3 × 10.5 = 17.65, under
		// the 21 limit.
		if (timer < 1.3f)
		{
			timer += Time.deltaTime;
			if (Speed < 21)
			{
				Speed += Time.deltaTime * 10.5f;
			}
		}
	}
}
