/// <summary>
/// When the player enters the trigger, removes the self-destruct button component, stops camera
/// control, starts the fade and then loads the next level.
/// </summary>
[System.Serializable]
public class SelfDestructNextLevel : UnityEngine.MonoBehaviour {
    public string levelswitch;
    public float waitTime;
    public UnityEngine.GameObject SelfDestructScript;
    public UnityEngine.GameObject fade;
    public SelfDestructNextLevel() {
        this.waitTime = 0.3f;
    }
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider info) {
        if (info.gameObject.tag == "Player") {
            ((CameraControl)UnityEngine.GameObject.Find("Main Camera").GetComponent(typeof(CameraControl))).enabled = false;
            // Destroying the component also stops its running coroutine, so a countdown still in
            // progress never turns on the explosion.
            UnityEngine.Object.Destroy(this.SelfDestructScript.GetComponent(typeof(SelfDestructButton)));
            // With the default 0.3 s plus 0.6 s below, loading starts 0.9 s after entry.
            yield return new UnityEngine.WaitForSeconds(this.waitTime);
            this.fade.gameObject.SendMessage("EndScene", 1, UnityEngine.SendMessageOptions.DontRequireReceiver);
            yield return new UnityEngine.WaitForSeconds(0.6f);
            UnityEngine.Application.LoadLevel(this.levelswitch);
        }
    }
    public virtual void Main() {
    }
}
