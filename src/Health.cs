/*
 * Tracks the player's health cr from 100 and tints the skin toward red as it falls. At zero or
 * below it notifies the GUI object, spawns a dead body and deactivates the player. Heal restores
 * cr to 100.
 */
using UnityEngine;

[System.Serializable]
public class Health : MonoBehaviour {

	public float cr = 100;
	public Transform deadBody;
	public float Slider;
	public GameObject guiGameObject;
	Color chargeColor = new Color(1,0.15f, 0.14f,1);
	Color colorStart;
	GameObject textureObject;
	bool Dead;
	public  void Start () 
	{
		textureObject = GameObject.Find("Creecher/CreecherScin");
		colorStart = textureObject.renderer.material.GetColor( "_Color" );
		
		
	}
	
	// Update is called once per frame
	public  void Update () 
	{
		
		
		Slider = cr / 100;
		// At cr 25, Slider is 0.25 and the color sits 75% of the way to chargeColor.
		textureObject.renderer.material.color = Color.Lerp(colorStart, chargeColor, 1 - Slider);
		textureObject.renderer.material.SetFloat("_Blend", Slider);
		
	}

	public void ApplyDamage (float damage)
	{
      	
		if (CreecherControl.Role == false)
		{
		cr = cr - damage * 1;
		}
		else
		{
		// Rolled up, only 70% of damage lands, so a 10 hit removes 7.
		cr = cr - damage * 0.7f;
		}
		
		if(cr <= 0) 
		
		{
			Dead = true;
			guiGameObject.transform.SendMessage("veryDead", Dead, SendMessageOptions.DontRequireReceiver);
			Instantiate(deadBody, transform.position, transform.rotation);
			gameObject.SetActive(false);
			
					
		}
    }
	public void Heal()
	{
	cr = 100;	
	}
}
