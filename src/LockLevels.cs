/// <summary>
/// Disables a level button and tints it when the saved progress has not reached that level yet.
/// </summary>
[System.Serializable]
public class LockLevels : UnityEngine.MonoBehaviour {
    public int level;
    public UnityEngine.Color LockedColor;
    public LockLevels() {
        this.LockedColor = new UnityEngine.Color(0, 0, 0, 1);
    }
    public virtual void Start() {
        // GetInt returns 0 when "Level" was never saved, so every button with a level above 0
        // starts locked; saved 3 against level 5 locks it.
        if (UnityEngine.PlayerPrefs.GetInt("Level") < this.level) {
            // Removing MainMenuButton means a collision no longer loads the level.
            UnityEngine.Object.Destroy(this.GetComponent(typeof(MainMenuButton)));
            this.renderer.material.color = this.LockedColor;
        }
    }
    public virtual void Main() {
    }
}
