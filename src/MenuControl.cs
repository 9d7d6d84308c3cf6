/// <summary>
/// Locates the object named "Creecher" on start, locks the cursor and turns the "Role" flag off in
/// both its Animator and the shared static.
/// </summary>
[System.Serializable]
public class MenuControl : UnityEngine.MonoBehaviour {
    public virtual void Start() {
        this.animator = (UnityEngine.Animator)UnityEngine.GameObject.Find("Creecher").GetComponent(typeof(UnityEngine.Animator));
        UnityEngine.Screen.lockCursor = true;
        this.animator.SetBool("Role", false);
        // Clearing the static too keeps it in step with the animator parameter set just above.
        CreecherControl.Role = false;
    }
    public virtual void Main() {
    }
    internal UnityEngine.Animator animator;
    
}
