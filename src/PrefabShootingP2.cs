/*
 * Runs the second player's charged spit: holding Spit2 builds timer and Speed, and CreecherP2's
 * skin glows with timer. Release while unrolled with the jaw idle launches theBullet forward with
 * that impulse.
 */
using UnityEngine;

[System.Serializable]
public class PrefabShootingP2 : MonoBehaviour {
	
	public Rigidbody theBullet;
	public float Speed = 0;
	public Transform Mouth;
	
	
	GameObject materialLocation;
	float timer;
	Rigidbody Body;
	
	public	void Start()
	{
		materialLocation = GameObject.Find("CreecherP2/CreecherScin");
		
	}
	
	public void Update()		
	{
		// Timer 0 gives _Strength 1.3; a full 1.3 s charge gives 1.3 × 1.2 + 1.3 = 2.86.
		materialLocation.renderer.material.SetFloat("_Strength", timer * 1.2f + 1.3f);
		
		if(Input.GetButtonDown("Spit2") && CreecherControlP2.Role == false)
		{
			Speed = 4;
		}
		if (Input.GetButton("Spit2"))
		{
			if (timer < 1.3f)
			{
				timer += Time.deltaTime;
				if (Speed < 21)
				{
					Speed += Time.deltaTime * 10.5f;
				}
			}
			
		}
		else 
		{
			
			if (timer > 0)
			{
				timer -= (Time.deltaTime * 3);
			}
		}
		
		// Release fires with the Speed built so far: about 4 on a tap, up to about 17.65 after a
		// full charge.
		if(Input.GetButtonUp("Spit2") && CreecherControlP2.Role == false && Mouth.animation.isPlaying == false)		
		{
			Mouth.animation.Play("Jaw");
			Rigidbody clone = Instantiate (theBullet, transform.position, transform.rotation) as Rigidbody;
			clone.rigidbody.AddRelativeForce(0,0,Speed, ForceMode.Impulse);
		}
	}
}
