using UnityEngine;

/// <summary>
/// Holds the options that OptionsMenu sets and Neck reads; static, so they last across scenes.
/// </summary>
[System.Serializable]
public class PauseMenu : MonoBehaviour {
	// 100 takes the look input as it is.
	public static int sensitivity = 100;
	public static bool VSinc = true;
	public static float vol = 1;
	public static bool hdTex = true;
	public static int anti = 0;
	public static int detail = (int)BlendWeights.FourBones;
}
