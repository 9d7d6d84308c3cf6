/// <summary>
/// Sends a fixed damage amount up the hierarchy of any colliding object tagged "Explossion".
/// </summary>
[System.Serializable]
public class Explosion : UnityEngine.MonoBehaviour {
    public float explosionDamage;
    public Explosion() {
        this.explosionDamage = 100f;
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision hit) {
        if (hit.gameObject.tag == "Explossion") {
            // Receivers of ApplyDamage on the hit object or its parents get 100 by default, and a
            // missing receiver raises no error.
            hit.gameObject.SendMessageUpwards("ApplyDamage", this.explosionDamage, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }
    public virtual void Main() {
    }
}
