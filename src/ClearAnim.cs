using UnityEngine;

/// <summary>
/// Called by name, likely as an animation event at the end of a clip; renaming ClearAnimEnd breaks
/// that link without a compile error.
/// </summary>
public class ClearAnim : MonoBehaviour {
	
	void ClearAnimEnd() {
		// Needs an active object named gamesceneController in the scene, or Find returns null and
		// this throws.
		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().BlackFade();
	}
}
