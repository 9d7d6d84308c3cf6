/// <summary>
/// Notifies the main camera with a "falling" message once the player touches this object.
/// </summary>
[System.Serializable]
public class Fall : UnityEngine.MonoBehaviour {
    public bool fell;
    public virtual void OnCollisionEnter(UnityEngine.Collision info) {
        if (info.gameObject.tag == "Player") {
            // The flag is never cleared here, so it stays true after the first touch.
            this.fell = true;
            UnityEngine.Camera.main.transform.SendMessage("falling", this.fell, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }
    public virtual void Main() {
    }
}
