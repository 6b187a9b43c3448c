/*
 * Controls a screen whose two tap targets are plain exits: touchObjects[0] opens place 7 and
 * touchObjects[1] opens place 18. The left, center and right arrows, when assigned, pass their own
 * GameObject to ChangePlace. Init and EndPlace hide the Objects group, and StartPlace shows it and
 * reports which arrows are present. A target counts as tapped only when it is both pressed and
 * released within its area.
 */
using UnityEngine;

public class place17 : MonoBehaviour{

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

		// The flags are in left, center, right order and are true for each arrow field that is
		// assigned.
		GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[]{(ArrowLeft != null), (ArrowCenter != null), (ArrowRight != null) });
	}
	public void EndPlace(){
		Objects.SetActive (false);
	}
	public void TouchDown(Vector2 _touchpos){
		selectedGameObject = null;
		// When several objects' rects contain the point, the highest index wins because each hit
		// overwrites the last one.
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
		// Arrow navigation passes the arrow object itself, unlike TouchAction, which passes a
		// place number.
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
		// The checks run in index order. There is no stage logic, so either target navigates on
		// every tap.
		if (selectedGameObject == touchObjects [0]) {
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(7);
		}
		else if (selectedGameObject == touchObjects [1]) {
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(18);
		}
	}
}
