/// <summary>
/// When the player enters the trigger, stops camera control, waits, starts the fade and then loads
/// the next level.
/// </summary>
[System.Serializable]
public class NextLevelTriger : UnityEngine.MonoBehaviour {
    public string levelswitch;
    public float waitTime;
    public UnityEngine.GameObject fade;
    public NextLevelTriger() {
        this.waitTime = 0.3f;
    }
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider info) {
        if (info.tag == "Player") {
            ((CameraControl)UnityEngine.GameObject.Find("Main Camera").GetComponent(typeof(CameraControl))).enabled = false;
            // With the default waitTime of 0.3 s plus the 0.6 s below, the level loads 0.9 s after
            // entry.
            yield return new UnityEngine.WaitForSeconds(this.waitTime);
            // The fade gets its message only after the delay; a missing EndScene receiver is not
            // an error.
            this.fade.gameObject.SendMessage("EndScene", 1, UnityEngine.SendMessageOptions.DontRequireReceiver);
            yield return new UnityEngine.WaitForSeconds(0.6f);
            UnityEngine.Application.LoadLevel(this.levelswitch);
        }
    }
    public virtual void Main() {
    }
}
