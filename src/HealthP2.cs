/*
 * Holds the second player's health from 100, and each ApplyDamage subtracts the full amount. At
 * zero or below it spawns the damaged prefab, sends veryDead with true to the GUI object and
 * deactivates itself.
 */
using UnityEngine;

[System.Serializable]
public class HealthP2 : MonoBehaviour {

	public float Health;
	public Transform damaged;
	public GameObject guiGameObject;
	bool Dead;
	
	public HealthP2 () 
	{
		Health = 100;
		Dead = true;
	}

	

	public void ApplyDamage (float damage)
	{
      	Health = Health - damage;
		
		if(Health <= 0) 
		
		{
			Instantiate(damaged, transform.position, transform.rotation);
			guiGameObject.transform.SendMessage("veryDead", Dead, SendMessageOptions.DontRequireReceiver);
			gameObject.SetActive(false);
			
					
		}
    }
}
