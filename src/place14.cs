/*
 * Drives one screen of a tap-to-explore scene. Init and EndPlace hide the Objects group.
 * StartPlace shows it, tells gamesceneController which arrows exist and loads this screen's saved
 * stage. A target pressed in TouchDown acts in TouchUp only if the finger is lifted over that same
 * target, so dragging from one target to another does nothing. Tapping touchObjects[1] moves the
 * stage from 0 to 1 to 2, and touchObjects[2] closes the panels opened at stage 0.
 */
using UnityEngine;

public class place14 : MonoBehaviour{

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

		// The stage for this place is raised to the stage stored at index 11 when that one is
		// higher. For example, if this place is at 0 and index 11 holds 2, the result is 2, so
		// touchObjects[1] leads straight to place 27.
		placeflagno = placeFlag.Instance.placeFlagNo [placeno];
		if (placeflagno < placeFlag.Instance.placeFlagNo [11]) {
			placeflagno = placeFlag.Instance.placeFlagNo [11];
		}
	}
	public void EndPlace(){
		Objects.SetActive (false);
	}
	public void TouchDown(Vector2 _touchpos){
		selectedGameObject = null;
		// When rects overlap, a later entry overwrites an earlier one. A hit inside a present
		// arrow's area then overrides any object hit.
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
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		} else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains (_touchpos)) {
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		} else if (ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains (_touchpos)) {
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		}
		selectedGameObject = null;
	}
	void TouchAction(){
		if (selectedGameObject == touchObjects [0])
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(12);
		else if (selectedGameObject == touchObjects [1] && placeflagno==0) {
			bgDiffs [0].SetActive (true);bgDiffs [1].SetActive (true);
			// Stage 0 to 1: shows both panels, records the memo key and saves, so the next
			// StartPlace resumes at 1.
			PlayerPrefs.SetString ("memobool4", "true");SoundController.Instance.PlaySE ("mystery3");placeflagno=1;placeFlag.Instance.save (placeno , placeflagno);
		}
		else if (selectedGameObject == touchObjects [1] && placeflagno==1) {
			if (itemController.selectItemno == 4) {
				GameObject.Find ("itemController").GetComponent<itemController>().ItemUse(4);SoundController.Instance.PlaySE ("key-in1");placeflagno=2;placeFlag.Instance.save (placeno , placeflagno);
			}
			else SoundController.Instance.PlaySE ("donotopen1");
		}
		else if (selectedGameObject == touchObjects [1] && placeflagno==2) {
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(27);
		}
		else if (selectedGameObject == touchObjects [2] ) {
			bgDiffs [0].SetActive (false);bgDiffs [1].SetActive (false);touchObjects [2].SetActive (false);
		}
	}
}
