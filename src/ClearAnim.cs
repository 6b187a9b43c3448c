using UnityEngine;

/// <summary>
/// Called by name as the animation event at the end of the clear clip; renaming ClearAnimEnd breaks
/// that link without a compile error.
/// </summary>
public class ClearAnim : MonoBehaviour {
	
	void ClearAnimEnd() {
		// Needs an active object named gamesceneController in the scene, or Find returns null and
		// this throws.
		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().BlackFade();
	}
}
