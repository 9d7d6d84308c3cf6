/// <summary>
/// Sets the scene's music volume from a shared static and replaces the global physics gravity with
/// this object's vector on start.
/// </summary>
[System.Serializable]
public class StartGravetyDirection : UnityEngine.MonoBehaviour {
    public UnityEngine.Vector3 gravatyDirection;
    /// <summary>
    /// Static, so one value serves every instance and keeps its value across scene loads.
    /// </summary>
    [System.NonSerialized]
    public static float musicVoll = 1;
    public virtual void Start() {
        this.audio.volume = StartGravetyDirection.musicVoll;
        // Gravity is global, so this affects every rigidbody and stays until something sets it
        // again.
        UnityEngine.Physics.gravity = this.gravatyDirection;
    }
    public virtual void Main() {
    }
}
