/*
 * Destroys this object on any collision faster than 10, as long as useAll stays true.
 */
using System;
[System.Serializable]
public class DieOnHit : UnityEngine.MonoBehaviour {
	public string dangerus;
	public bool InvertDangerus;
	public bool useAll;
	public DieOnHit () {
		InvertDangerus = true;
		useAll = true;
	}
	public virtual void OnCollisionEnter (UnityEngine.Collision other) {
		// Exactly 10 does not count.
		if (!(other.relativeVelocity.magnitude <= 10))
			if ((other.gameObject.tag == "thingThatKills") == InvertDangerus || useAll)
				UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void Main () {
	}
}
