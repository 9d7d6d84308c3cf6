/// <summary>
/// Starts the assigned object's animation when something collides with this one, unless that
/// animation is already playing.
/// </summary>
[System.Serializable]
public class DoorTrigger : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject animationToPlay;
	public virtual void OnCollisionEnter (UnityEngine.Collision other) {
		if (animationToPlay.animation.isPlaying == false)
			animationToPlay.animation.Play();
	}
	public virtual void Main () {
	}
}
