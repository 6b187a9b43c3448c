/*
 * Runs a screen built like the other place scripts. Init and EndPlace hide the Objects group, and
 * StartPlace shows it, reports the present arrows and loads the saved stage for placeno. A press
 * is recorded in TouchDown and acted on in TouchUp only when released over the same target.
 * touchObjects[0] moves the stage from 0 to 1 to 2 and then opens place 23, and touchObjects[1]
 * closes the panels.
 */
using UnityEngine;

public class place15 : MonoBehaviour{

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

		placeflagno = placeFlag.Instance.placeFlagNo [placeno];
		// Stage 2 means the item has already been used, so bgDiffs[2] stays hidden on every later
		// visit, matching what TouchAction does right after the item is used.
		if (placeflagno == 2) {
			bgDiffs [2].SetActive (false);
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
		// The arrow checks run after the object loop, so a touch inside a present arrow's area
		// selects that arrow even over an object.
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
		if (selectedGameObject == touchObjects [0] && placeflagno==0) {
			bgDiffs [0].SetActive (true);bgDiffs [1].SetActive (true);
			// Stage 0 to 1: opens both panels, sets the memo key and saves, so revisits start at
			// 1.
			PlayerPrefs.SetString ("memobool6", "true");SoundController.Instance.PlaySE ("mystery3");placeflagno=1;placeFlag.Instance.save (placeno , placeflagno);
		}
		else if (selectedGameObject == touchObjects [0] && placeflagno==1) {
			// Only item 12 moves the stage from 1 to 2. Any other selection does nothing and plays
			// no sound.
			if (itemController.selectItemno == 12) {
				GameObject.Find ("itemController").GetComponent<itemController>().ItemUse(12);SoundController.Instance.PlaySE ("key-in1");placeflagno=2;placeFlag.Instance.save (placeno , placeflagno);bgDiffs [2].SetActive (false);
			}
		}
		else if (selectedGameObject == touchObjects [0] && placeflagno==2) {
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(23);
		}
		else if (selectedGameObject == touchObjects [1]) {
			bgDiffs [0].SetActive (false);bgDiffs [1].SetActive (false);touchObjects [1].SetActive (false);
		}
	}
}
