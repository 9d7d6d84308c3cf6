/// <summary>
/// Makes the looping "Flying" animation faster for smaller insects and slower for larger ones.
/// </summary>
[System.Serializable]
public class InsectAnimSpeed1 : UnityEngine.MonoBehaviour {
    public float scale;
    public virtual void Start() {
        // Uses the x axis of the world scale only: a scale of 0.5 gives 2, and the speed becomes 2
        // × 1.5 = 3.
        this.scale = 1 / this.transform.lossyScale.x;
        this.animation["Flying"].speed = this.scale * 1.5f;
        this.animation.wrapMode = UnityEngine.WrapMode.Loop;
    }
    public virtual void Main() {
    }
}
