/// <summary>
/// Locks the cursor when the scene starts.
/// </summary>
[System.Serializable]
public class LockCercer : UnityEngine.MonoBehaviour {
    public virtual void Start() {
        UnityEngine.Screen.lockCursor = true;
    }
    public virtual void Main() {
    }
}
