/*
 * Sets up a screen whose overlay images are hidden according to saved flags, then offers a single
 * tap target that opens place 20. StartPlace shows the Objects group, reports the present arrows
 * and hides bgDiffs entries; nothing here shows them again. Touch handling matches the other place
 * scripts: the target pressed in TouchDown acts in TouchUp only if the release lands inside it.
 */
using UnityEngine;

public class place19 : MonoBehaviour{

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

		// bgDiffs[0] is hidden when this place's own stage is above 0 or when index 130 holds 1;
		// either condition is enough.
		if (placeflagno > 0)
			bgDiffs [0].SetActive (false);

		if (placeFlag.Instance.placeFlagNo [130] == 1)
			bgDiffs [0].SetActive (false);

		// Indexes 131 to 134 map to bgDiffs[1] to bgDiffs[4]. For example, if flags 131 and 133
		// hold 1, bgDiffs[1] and bgDiffs[3] are hidden. This needs at least five bgDiffs entries
		// and at least 135 placeFlagNo entries.
		for(int i=1;i<5;i++){
			if (placeFlag.Instance.placeFlagNo [130+i] == 1)
				bgDiffs [i].SetActive (false);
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
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		} else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains (_touchpos)) {
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		} else if (ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains (_touchpos)) {
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		}
		selectedGameObject = null;
	}
	void TouchAction(){
		// Only touchObjects[0] has an action. Other entries can be pressed but do nothing.
		if (selectedGameObject == touchObjects [0])
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(20);
	}
}
