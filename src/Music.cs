/// <summary>
/// Declares a component with no behaviour beyond its empty Main method.
/// </summary>
[System.Serializable]
public class Music : UnityEngine.MonoBehaviour {
    public virtual void Main() {
    }
}
