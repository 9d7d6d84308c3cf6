[System.Serializable]
public class Gravaty : UnityEngine.MonoBehaviour {
    public float range;
    public int strength;
    public Gravaty() {
        this.range = 30f;
        this.strength = 1;
    }
    /// <summary>
    /// Each physics step pulls every rigidbody within range toward this object, leaving out this
    /// object's own rigidbody.
    /// </summary>
    public virtual void FixedUpdate() {
        UnityEngine.Collider[] colliders = (UnityEngine.Physics.OverlapSphere(((UnityEngine.Component)(this)).transform.position, this.range));
        UnityScript.Lang.Array hit = new UnityScript.Lang.Array();
        {
            int i = 0;
            for (; (i < UnityScript.Lang.Extensions.get_length(((System.Array)(colliders)))); ++i) {
                if (((bool)(colliders[i].attachedRigidbody)) && (((UnityEngine.Object)(colliders[i].attachedRigidbody)) != ((UnityEngine.Object)(((UnityEngine.Component)(this)).rigidbody)))) {
                    // A rigidbody with several colliders shows up once per collider; the hit list
                    // makes each body get the pull only once.
                    bool skip = false;
                    int n = 0;
                    for (n = 0; (n < hit.length); ++n) {
                        if (colliders[i].attachedRigidbody == hit[n]) {
                            skip = true;
                            break;
                        }
                    }
                    if (skip) {
                        continue;
                    }
                    hit.Add(((object)(colliders[i].attachedRigidbody)));
                    UnityEngine.Vector3 calc = ((((UnityEngine.Component)(this)).transform.position - ((UnityEngine.Component)(colliders[i])).transform.position));
                    float dist = calc.magnitude;
                    // The force falls off as 1/dist, measured to the collider's transform. At dist
                    // 10, mass 2 and strength 1 the pull is 0.2.
                    colliders[i].attachedRigidbody.AddForce((((((UnityEngine.Vector3)(calc / dist)) / dist) * ((UnityEngine.Component)(this)).rigidbody.mass) * ((float)(this.strength))));
                }
            }
        }
    }
    public virtual void Main() {
    }
}
