/// <summary>
/// Moves the camera along the line between the first two points as the zoom input is used, and
/// loads "level14" when T is pressed.
/// </summary>
[System.Serializable]
public class LaodLevelCamera : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform Piont1;
    public UnityEngine.Transform Piont2;
    public UnityEngine.Transform Piont3;
    public UnityEngine.Transform Piont4;
    public UnityEngine.Transform Piont5;
    public UnityEngine.Transform Piont6;
    public UnityEngine.Transform Piont7;
    public UnityEngine.Transform Piont8;
    public float Slider;
    public float sensetivety;
    public virtual void Update() {
        if (UnityEngine.Input.GetKeyDown("t")) {
            UnityEngine.Application.LoadLevel("level14");
        }
        // The slider accumulates input over frames, so sensetivety sets how far one unit of axis
        // input moves the camera.
        this.Slider += UnityEngine.Input.GetAxis("Zoom") * this.sensetivety;
        // Keeping Slider within 0 to 1 holds the camera between the two points, with 0.25 placing
        // it a quarter of the way from Piont1.
        this.Slider = UnityEngine.Mathf.Clamp(this.Slider, 0, 1);
        this.transform.position = UnityEngine.Vector3.Lerp(this.Piont1.position, this.Piont2.position, this.Slider);
    }
    public virtual void Main() {
        UnityEngine.Screen.lockCursor = false;
    }
}
