/// <summary>
/// Holds a reference to a damaged model and has no behaviour beyond an empty Main.
/// </summary>
[System.Serializable]
public class PipeBirst : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform damaged;
    public virtual void Main() {
    }
}
