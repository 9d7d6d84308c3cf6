/// <summary>
/// Pushes any rigidbody inside the trigger upward by a constant force on every physics step.
/// </summary>
[System.Serializable]
public class Test : UnityEngine.MonoBehaviour {
    public virtual void OnTriggerStay(UnityEngine.Collider other) {
        if (other.attachedRigidbody) {
            other.attachedRigidbody.AddForce(UnityEngine.Vector3.up * 1.5f);
        }
    }
    public virtual void Main() {
    }
}
