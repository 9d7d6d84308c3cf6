/// <summary>
/// Draws an options window each GUI pass and applies every control at once to screen, quality and
/// audio settings. The chosen values live in static fields of PauseMenu, so they are shared with
/// that class and outlive scene loads. OnGUI runs several times per frame, so these settings are
/// written again on every pass, not only when a control changes.
/// </summary>
[System.Serializable]
public class OptionsMenu : UnityEngine.MonoBehaviour {
    public UnityEngine.GUISkin MyScin;
    public virtual void Start() {
        // Frees the cursor so the mouse can reach the controls.
        UnityEngine.Screen.lockCursor = false;
    }
    public virtual void OnGUI() {
        UnityEngine.GUI.skin = this.MyScin;
        // Screen.width / 8 is integer division, so 1366 gives 170; the box covers 80% of the
        // screen from that offset.
        UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 8, UnityEngine.Screen.height / 8, UnityEngine.Screen.width * 0.8f, UnityEngine.Screen.height * 0.8f), "Options");
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.28f - 10, 250, 50), "" + UnityEngine.Screen.currentResolution.width + "x" + UnityEngine.Screen.currentResolution.height);
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 50, UnityEngine.Screen.height * 0.28f - 10, 50, 50), "<")) {
            // Each press shrinks the resolution by a factor of 1.25: 1920x1080 becomes 1536x864,
            // with fractions truncated by the int cast.
            UnityEngine.Screen.SetResolution((int)(UnityEngine.Screen.currentResolution.width / 1.25f), (int)(UnityEngine.Screen.currentResolution.height / 1.25f), true);
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + 100, UnityEngine.Screen.height * 0.28f - 10, 50, 50), ">")) {
            // Grows by 1.25: 1920x1080 becomes 2400x1350, whether or not the display supports it.
            UnityEngine.Screen.SetResolution((int)(UnityEngine.Screen.currentResolution.width * 1.25f), (int)(UnityEngine.Screen.currentResolution.height * 1.25f), true);
        }
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 3 - 30, UnityEngine.Screen.height * 0.35f - 10, 400, 50), "V Sync");
        // The toggle's returned value is written back to the shared static, which is how
        // immediate-mode GUI keeps its state.
        PauseMenu.VSinc = UnityEngine.GUI.Toggle(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.35f - 20, 50, 50), PauseMenu.VSinc, "");
        if (PauseMenu.VSinc == true) {
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.35f - 20, 70, 50), "Once");
            // A vSyncCount of 1 waits for every vertical blank, while 0 turns syncing off.
            UnityEngine.QualitySettings.vSyncCount = 1;
        }
        if (PauseMenu.VSinc == false) {
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.35f - 20, 50, 50), "Off");
            UnityEngine.QualitySettings.vSyncCount = 0;
        }
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 3 - 30, UnityEngine.Screen.height * 0.4f - 10, 400, 50), "Audio Volume");
        PauseMenu.vol = UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.4f, 300, 15), PauseMenu.vol, 0, 1);
        // The slider's range of 0 to 1 matches the volume range of the listener, which scales all
        // game audio.
        UnityEngine.AudioListener.volume = PauseMenu.vol;
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 3 - 30, UnityEngine.Screen.height * 0.45f - 10, 400, 50), "Mouse Sensitivity   " + PauseMenu.sensitivity);
        // The int cast truncates the slider, so the sensitivity is a whole number from 30 to 400.
        PauseMenu.sensitivity = (int)UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.45f, 300, 15), PauseMenu.sensitivity, 30, 400);
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 3 - 30, UnityEngine.Screen.height / 2 - 10, 400, 50), "Texture Quality");
        PauseMenu.hdTex = UnityEngine.GUI.Toggle(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.5f, 70, 50), PauseMenu.hdTex, "");
        if (PauseMenu.hdTex == true) {
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.5f, 70, 50), "High");
            // A masterTextureLimit of 0 uses full-size textures, while 1 drops to the half-size
            // mipmap.
            UnityEngine.QualitySettings.masterTextureLimit = 0;
        }
        if (PauseMenu.hdTex == false) {
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.5f, 70, 50), "Low");
            UnityEngine.QualitySettings.masterTextureLimit = 1;
        }
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 3 - 30, UnityEngine.Screen.height * 0.55f, 400, 50), "Anti Aliasing  " + UnityEngine.QualitySettings.antiAliasing);
        // Truncation makes the slider give whole values from 0 to 8.
        PauseMenu.anti = (int)UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.55f, 300, 15), PauseMenu.anti, 0, 8);
        // Only 0, 2, 4 and 8 are applied, so values 1, 3, 5, 6 or 7 leave the last applied level
        // in place.
        if (PauseMenu.anti == 0 || PauseMenu.anti == 2 || PauseMenu.anti == 4 || PauseMenu.anti == 8) {
            UnityEngine.QualitySettings.antiAliasing = PauseMenu.anti;
        }
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 3 - 30, UnityEngine.Screen.height * 0.6f, 400, 50), "Model Detail");
        PauseMenu.detail = (int)UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height * 0.6f, 300, 15), PauseMenu.detail, 1, 4);
        // Values 1, 2 and 4 match OneBone, TwoBones and FourBones; 3 keeps the last setting.
        if (PauseMenu.detail != 3) {
            UnityEngine.QualitySettings.blendWeights = (UnityEngine.BlendWeights)PauseMenu.detail;
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 120, UnityEngine.Screen.height * 0.75f, 240, 80), "Exit To Menu")) {
            UnityEngine.Application.LoadLevel("MainMenu");
        }
    }
    public virtual void Main() {
    }
}
