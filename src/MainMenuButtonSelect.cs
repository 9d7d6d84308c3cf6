[System.Serializable]
public class MainMenuButtonSelect : UnityEngine.MonoBehaviour {
    private UnityEngine.RaycastHit rayHit;
    private UnityEngine.TextMesh Highlighted;
    public UnityEngine.Color colour;
    public MainMenuButtonSelect() {
        this.colour = new UnityEngine.Color(((float)(1)), ((float)(1)), ((float)(1)));
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        // Casts 100 units along local forward each frame. An EnemyStuff hit becomes Highlighted,
        // and Highlighted keeps its last value when nothing is hit.
        if ((((bool)(UnityEngine.Physics.Raycast(((UnityEngine.Component)(this)).transform.position, ((UnityEngine.Transform)(((UnityEngine.Component)(this)).transform)).TransformDirection(0f, 0f, 1f), out this.rayHit, ((float)(100))))))) {
            if (((UnityEngine.RaycastHit)(this.rayHit)).transform.gameObject.tag == "EnemyStuff") {
                this.Highlighted = ((UnityEngine.TextMesh)(((UnityEngine.RaycastHit)(this.rayHit)).transform.gameObject.GetComponent(typeof(UnityEngine.TextMesh))));
            }
        }
    }
    public virtual void Main() {
    }
}
