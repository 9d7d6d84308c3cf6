/// <summary>
/// On the first collision only, plays this button's animation and the linked object's animation.
/// </summary>
[System.Serializable]
public class waterButton : UnityEngine.MonoBehaviour {
    public bool on;
    public UnityEngine.GameObject animationToPlay;
    public virtual void OnCollisionEnter(UnityEngine.Collision other) {
        // The flag is never cleared, so the pair of animations is triggered just once.
        if (this.on == false) {
            this.animation.Play();
            this.on = true;
            this.animationToPlay.animation.Play();
        }
    }
    public virtual void Main() {
    }
}
