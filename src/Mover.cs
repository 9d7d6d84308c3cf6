/// <summary>
/// Moves the Push transform onto this object's position every frame.
/// </summary>
[System.Serializable]
public class Mover : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform Push;
    public virtual void Update() {
        this.Push.position = this.transform.position;
    }
    public virtual void Main() {
    }
}
