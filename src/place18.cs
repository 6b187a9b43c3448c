/*
 * Runs a screen that starts a looping sound when shown, unless placeFlagNo[22] equals 2, and calls
 * SEController.SEEND on some exits. Init, StartPlace and EndPlace switch the Objects group and
 * report the present arrows, as in the sibling scripts. TouchDown and TouchUp turn a press and
 * release on the same target into an action. touchObjects[0] leads to place 19 and touchObjects[1]
 * to place 22.
 */
using UnityEngine;

public class place18 : MonoBehaviour{

	public int placeno;
	public GameObject[] touchObjects;
	public GameObject ArrowLeft,ArrowCenter,ArrowRight;
	public GameObject Objects;//ゲーム中常時表示オブジェクトまとめて

	private int placeflagno;

	private GameObject selectedGameObject;//タッチ判定するオブジェクトのみ有効

	public GameObject[] bgDiffs;

	public void Init(){
		Objects.SetActive (false);
	}
	public void StartPlace(){
		Objects.SetActive (true);

		GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[]{(ArrowLeft != null), (ArrowCenter != null), (ArrowRight != null) });

		// The loop starts only while the stage at index 22 is not 2, and 0.5f is passed as its
		// second argument.
		if (placeFlag.Instance.placeFlagNo [22] != 2) {
			SEController.LoopSe ("door-dondon1", 0.5f);
		}
	}
	public void EndPlace(){
		Objects.SetActive (false);
	}
	public void TouchDown(Vector2 _touchpos){
		selectedGameObject = null;
		for(int i=0;i<touchObjects.Length;i++){
			if(UseMeth.GameObjectRectBool(touchObjects[i],_touchpos))
				selectedGameObject = touchObjects [i];
		}
		if (ArrowLeft != null && gamesceneDisplayController.arrowLeftArea.Contains (_touchpos)) {
			selectedGameObject = ArrowLeft;
		} else if (ArrowCenter != null && gamesceneDisplayController.arrowCenterArea.Contains (_touchpos)) {
			selectedGameObject = ArrowCenter;
		} else if (ArrowRight != null && gamesceneDisplayController.arrowRightArea.Contains (_touchpos)) {
			selectedGameObject = ArrowRight;
		}
	}
	public void TouchMove(Vector2 _touchpos){
	}
	public void TouchUp(Vector2 _touchpos){
		for(int i=0;i<touchObjects.Length;i++){
			if(selectedGameObject==touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i],_touchpos))
				TouchAction();
		}
		if (ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains (_touchpos)) {
			// SEEND is called before leaving by the left arrow, the center arrow and
			// touchObjects[0]. The right arrow and touchObjects[1] change place without it.
			SEController.SEEND ();
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		} else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains (_touchpos)) {
			SEController.SEEND ();
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		} else if (ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains (_touchpos)) {
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		}
		// Cleared so that the next release needs a new press.
		selectedGameObject = null;
	}
	void TouchAction(){
		if (selectedGameObject == touchObjects [0]) {
			SEController.SEEND ();
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(19);
		}
		else if (selectedGameObject == touchObjects [1]) {
			// Place 22 is entered without calling SEEND first.
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(22);
		}
	}
}
