/*
 * Runs a location with a three-step lock. The first tap on touch object 1 reveals bgDiffs and
 * records a memo in PlayerPrefs, a second tap with item 4 selected uses the item, and a third tap
 * goes to place 27. Progress lives in placeflagno, which StartPlace reads from placeFlag and each
 * step saves back, so it survives leaving and returning. Touch object 0 leads back to place 13,
 * object 2 closes the revealed view, and the arrows change place when tapped.
 */
using UnityEngine;

public class place11 : MonoBehaviour {

	public int placeno;
	public GameObject[] touchObjects;
	
	public GameObject ArrowLeft;
	public GameObject ArrowCenter;
	public GameObject ArrowRight;
	
	public GameObject Objects;

	int placeflagno;
	GameObject selectedGameObject;
	public GameObject[] bgDiffs;
	
	public void Init() {

		Objects.SetActive(false);

	}


	public void StartPlace() {
		
		Objects.SetActive(true);
		
		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] {(ArrowLeft != null), (ArrowCenter != null), (ArrowRight != null)});
		
		placeflagno = placeFlag.Instance.placeFlagNo[placeno];
		// Progress never starts below the flag at index 14, e.g. its own 0 with index 14 at 2
		// gives 2, which skips straight to the step that leads to place 27.
		if(placeflagno < placeFlag.Instance.placeFlagNo[14]) placeflagno = placeFlag.Instance.placeFlagNo[14];
		
	}
	
	public void EndPlace() {
		
		Objects.SetActive(false);
	}
	
	public void TouchDown(Vector2 _touchpos) {
		
		selectedGameObject = null;
		for(var cnt = 0; cnt < touchObjects.Length; cnt++) {
			if(UseMeth.GameObjectRectBool(touchObjects[cnt], _touchpos))
				selectedGameObject = touchObjects[cnt];
		}
		
		if(ArrowLeft != null && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
			selectedGameObject = ArrowLeft;
		else if(ArrowCenter != null && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
			selectedGameObject = ArrowCenter;
		else if(ArrowRight != null && gamesceneDisplayController.arrowRightArea.Contains(_touchpos))
			selectedGameObject = ArrowRight;
		
	}
	public void TouchMove(Vector2 _touchpos){
	}
	public void TouchUp(Vector2 _touchpos){
		
		// A tap counts only when it is released inside the object it pressed.
		for(var cnt = 0; cnt < touchObjects.Length; cnt++) {
			if(selectedGameObject == touchObjects[cnt] && UseMeth.GameObjectRectBool(touchObjects[cnt], _touchpos))
				TouchAction();
		}
		
		if(ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		else if(ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		else if(ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		
		selectedGameObject = null;
	}
	
	void TouchAction() {
		
		// The chain allows one step per tap, since each branch tests an exact placeflagno.
		if(selectedGameObject == touchObjects[0]) {
			
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(13);
			
		}else if(selectedGameObject == touchObjects[1] && placeflagno == 0) {
			
			bgDiffs[0].SetActive(true);
			bgDiffs[1].SetActive(true);
            PlayerPrefs.SetString ("memobool4", "true");
			SoundController.Instance.PlaySE("mystery3");
			placeflagno = 1;
			placeFlag.Instance.save(placeno, placeflagno);

		}else if(selectedGameObject == touchObjects[1] && placeflagno == 1) {
			
			// Without item 4 selected, a refusal sound plays and placeflagno stays 1.
			if(itemController.selectItemno == 4) {
				GameObject.Find("itemController").GetComponent<itemController>().ItemUse(4);
				SoundController.Instance.PlaySE("key-in1");
				placeflagno = 2;
				placeFlag.Instance.save(placeno, placeflagno);
			}else SoundController.Instance.PlaySE("donotopen1");
			
		}else if(selectedGameObject == touchObjects[1] && placeflagno == 2) {
			
			SoundController.Instance.PlaySE("slidingdoor-open2");
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(27);

		}else if(selectedGameObject == touchObjects[2]) {
			
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(false);
			// Hides both revealed layers and this close target; they are shown again only by the
			// step-0 branch, which needs placeflagno 0.
			touchObjects[2].SetActive(false);
		}
		
	}
}
