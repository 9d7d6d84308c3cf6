/// <summary>
/// Resets the game clock on start and, when something collides with the button, plays its
/// animation, spawns the damaged model, asks the fade object to end the scene and then quits the
/// application.
/// </summary>
[System.Serializable]
public class ExitButton : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform dammaged;
    public UnityEngine.GameObject fade;
    public virtual void Start() {
        // WaitForSeconds counts scaled time, so a time scale of 0 left over from elsewhere would
        // stall the exit sequence below.
        UnityEngine.Time.timeScale = 1;
    }
    public virtual System.Collections.IEnumerator OnCollisionEnter(UnityEngine.Collision info) {
        this.animation.Play();
        UnityEngine.Object.Instantiate(this.dammaged, this.transform.position, this.transform.rotation);
        yield return new UnityEngine.WaitForSeconds(0.4f);
        // Waits 0.4 s for the press, then 0.3 s more for the fade, so the quit comes 0.7 s after
        // the hit.
        this.fade.gameObject.SendMessage("EndScene", 1, UnityEngine.SendMessageOptions.DontRequireReceiver);
        yield return new UnityEngine.WaitForSeconds(0.3f);
        UnityEngine.Application.Quit();
    }
    public virtual void Main() {
    }
}
