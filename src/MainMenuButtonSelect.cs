/// <summary>
/// Each frame casts a ray 100 units straight ahead of this object and keeps the TextMesh of the
/// last hit object tagged "EnemyStuff".
/// </summary>
[System.Serializable]
public class MainMenuButtonSelect : UnityEngine.MonoBehaviour {
    private UnityEngine.RaycastHit rayHit;
    private UnityEngine.TextMesh Highlighted;
    public UnityEngine.Color colour;
    public MainMenuButtonSelect() {
        this.colour = new UnityEngine.Color(1, 1, 1);
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        // TransformDirection turns the local forward axis into world space, so the ray follows
        // this object's rotation.
        if (UnityEngine.Physics.Raycast(this.transform.position, this.transform.TransformDirection(0f, 0f, 1f), out this.rayHit, 100)) {
            if (this.rayHit.transform.gameObject.tag == "EnemyStuff") {
                // The field is only replaced on a matching hit, so it keeps the previous value
                // while the ray hits nothing.
                this.Highlighted = (UnityEngine.TextMesh)this.rayHit.transform.gameObject.GetComponent(typeof(UnityEngine.TextMesh));
            }
        }
    }
    public virtual void Main() {
    }
}
