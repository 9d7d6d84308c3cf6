/*
 * On any collision it does two things. If the struck object has a rigidbody and no Gravaty yet, it
 * gets Gravaty at strength 80, a timed remover and parented particles. Then this object spawns the
 * damaged prefab and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class GravitySplat : MonoBehaviour {

	public Transform damaged;
	public float damage;
	
	public bool die_on_hit = false;
	public GameObject GravityParticls;
	public void OnCollisionEnter (Collision obj) {
		
			
			if (obj.gameObject.rigidbody)
			{
				// Skipping objects that already carry Gravaty avoids stacking components and
				// particles on repeat hits.
				if (!obj.gameObject.GetComponent(typeof(Gravaty)))
				{
				obj.gameObject.AddComponent(typeof(Gravaty));
				obj.gameObject.AddComponent(typeof(GravityDeActivate));
				((Gravaty)obj.gameObject.GetComponent(typeof(Gravaty))).strength = 80;
					
				var Ptcls = Instantiate(GravityParticls) as GameObject;
				Ptcls.transform.position = obj.gameObject.transform.position;
				Ptcls.transform.parent = obj.gameObject.transform;
					
				}
			}
		
		Instantiate(damaged,transform.position,transform.rotation);
		Destroy(gameObject);
		
		
	}
}
