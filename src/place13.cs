/*
 * Runs a location with a two-step reveal. The first tap on touch object 0 shows both bgDiffs,
 * plays a sound and sets the memobool3 PlayerPrefs entry, and the next tap on it moves to place
 * 29. StartPlace reads placeflagno from placeFlag and the reveal saves it, so a return visit goes
 * straight to the second step. Touch object 1 hides the revealed layers, and the arrows change
 * place when tapped.
 */
using UnityEngine;

public class place13 : MonoBehaviour {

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
		
		// Only this place's own saved flag is used, with no floor taken from another index.
		placeflagno = placeFlag.Instance.placeFlagNo[placeno];		
		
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
		
		for(var cnt = 0; cnt < touchObjects.Length; cnt++) {
			// The release must fall inside the pressed object for TouchAction to run.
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
		
		// Each branch tests an exact placeflagno, so one tap moves at most one step.
		if(selectedGameObject == touchObjects[0] && placeflagno == 0) {
			
			bgDiffs[0].SetActive(true);
			bgDiffs[1].SetActive(true);
			SoundController.Instance.PlaySE("mystery3");
            PlayerPrefs.SetString ("memobool3", "true");
			placeflagno = 1;
			placeFlag.Instance.save(placeno, placeflagno);

		}else if(selectedGameObject == touchObjects[0] && placeflagno == 1) {
			
			// No item is needed here; the saved flag 1 alone opens the way to place 29.
			SoundController.Instance.PlaySE("slidingdoor-open2");
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(29);

		}else if(selectedGameObject == touchObjects[1]) {
			
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(false);
			// The layers come back only through the placeflagno 0 branch, so after the reveal they
			// stay hidden on this visit.
			touchObjects[1].SetActive(false);
		}
		
	}
}
