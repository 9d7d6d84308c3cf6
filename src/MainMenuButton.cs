/// <summary>
/// Plays the button animation, spawns the damaged model and loads the chosen level half a second
/// after something collides with it.
/// </summary>
[System.Serializable]
public class MainMenuButton : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform dammaged;
    public string levelswitch;
    public virtual System.Collections.IEnumerator OnCollisionEnter(UnityEngine.Collision info) {
        this.animation.Play();
        // Each new collision starts another run, so repeated hits within 0.5 s spawn extra damaged
        // copies.
        UnityEngine.Object.Instantiate(this.dammaged, this.transform.position, this.transform.rotation);
        yield return new UnityEngine.WaitForSeconds(0.5f);
        UnityEngine.Application.LoadLevel(this.levelswitch);
    }
    public virtual void Main() {
    }
}
