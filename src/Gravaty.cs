/// <summary>
/// Each physics step, pulls every other rigidbody within range toward this object with a force that
/// shrinks with distance.
/// </summary>
[System.Serializable]
public class Gravaty : UnityEngine.MonoBehaviour {
    public float range;
    public int strength;
    public Gravaty() {
        this.range = 30f;
        this.strength = 1;
    }
    public virtual void FixedUpdate() {
        // Several colliders can belong to one rigidbody, so the list below makes sure each body
        // gets pushed only once per step.
        UnityEngine.Collider[] colliders = UnityEngine.Physics.OverlapSphere(this.transform.position, this.range);
        System.Collections.Generic.List<UnityEngine.Rigidbody> hit = new System.Collections.Generic.List<UnityEngine.Rigidbody>();
        for (int i = 0; i < colliders.Length; ++i) {
            if (colliders[i].attachedRigidbody && colliders[i].attachedRigidbody != this.rigidbody) {
                if (hit.Contains(colliders[i].attachedRigidbody)) {
                    continue;
                }
                hit.Add(colliders[i].attachedRigidbody);
                // The direction is taken from the collider's own transform, which for a child
                // collider may differ from the body's centre.
                UnityEngine.Vector3 calc = this.transform.position - colliders[i].transform.position;
                float dist = calc.magnitude;
                // Dividing by dist twice gives a unit vector scaled by 1/dist: with mass 2,
                // strength 1 and dist 10, the force is 2 × 1 / 10 = 0.2.
                colliders[i].attachedRigidbody.AddForce(calc / dist / dist * this.rigidbody.mass * this.strength);
            }
        }
    }
    public virtual void Main() {
    }
}
