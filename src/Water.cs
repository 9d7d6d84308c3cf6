/// <summary>
/// Applies upward buoyancy to rigidbodies inside the water trigger, a weaker lift for the player
/// than for other bodies, and tracks through a shared static whether the player is in the water.
/// </summary>
[System.Serializable]
public class Water : UnityEngine.MonoBehaviour {
    public float floatynes;
    [System.NonSerialized]
    public static bool Floating;
    public Water() {
        this.floatynes = 1f;
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider other) {
        if (other.tag == "Player") {
            Water.Floating = true;
        }
    }
    public virtual void OnTriggerExit(UnityEngine.Collider other) {
        if (other.tag == "Player") {
            Water.Floating = false;
        }
    }
    /// <summary>
    /// Multiplying by timeScale keeps the lift in proportion to slowed time: at 0.5, the player's
    /// 1.2 drops to 0.6.
    /// </summary>
    public virtual void OnTriggerStay(UnityEngine.Collider other) {
        if (other.attachedRigidbody) {
            if (other.tag == "Player") {
                other.attachedRigidbody.AddForce(0f, this.floatynes * UnityEngine.Time.timeScale * 1.2f, 0f);
            }
            else {
                if ((other.tag == "Player") == false) {
                    // With floatynes 1 and timeScale 1, other bodies get 10 of lift against 1.2
                    // for the player.
                    other.attachedRigidbody.AddForce(0f, this.floatynes * UnityEngine.Time.timeScale * 10, 0f);
                }
            }
        }
    }
    public virtual void Main() {
        this.animation["Sky_Anim"].speed = 0.2f;
    }
}
