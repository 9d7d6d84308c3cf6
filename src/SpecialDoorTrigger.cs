/// <summary>
/// On any collision, counts the objects tagged "Enemy" and plays the target animation if it is not
/// already playing and no more than ObjectsNeeded enemies are left.
/// </summary>
[System.Serializable]
public class SpecialDoorTrigger : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject animationToPlay;
    public int ObjectsNeeded;
    private int counter;
    public virtual void countObjects() {
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision other) {
        // Resetting first stops counts from piling up over repeated collisions.
        this.counter = 0;
        UnityEngine.GameObject[] enemys = UnityEngine.GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < enemys.Length; ++i) {
            counter += 1;
        }
        // With ObjectsNeeded 2, three enemies leave the door shut and the first collision after
        // one is gone plays it.
        if (false == this.animationToPlay.animation.isPlaying && this.counter <= this.ObjectsNeeded) {
            this.animationToPlay.animation.Play();
        }
    }
    public virtual void Main() {
    }
}
