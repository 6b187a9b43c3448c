/*
 * Runs a location with a three-step lock. The first tap on touch object 1 shows both bgDiffs and
 * sets the memobool2 PlayerPrefs entry, a second tap with item 0 selected spends that item, and a
 * third tap goes to place 25. StartPlace loads placeflagno from placeFlag and each step saves it
 * back, so progress holds across visits. Touch object 0 returns to place 10, object 2 hides the
 * revealed layers, and the arrows change place when tapped.
 */
using UnityEngine;

public class place12 : MonoBehaviour {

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
		// Takes the larger of this place's flag and the flag at index 9, e.g. 0 and 1 gives 1, so
		// the reveal step is skipped.
		if(placeflagno < placeFlag.Instance.placeFlagNo[9]) placeflagno = placeFlag.Instance.placeFlagNo[9];
		
	}
	
	public void EndPlace() {
		
		Objects.SetActive(false);
	}
	
	public void TouchDown(Vector2 _touchpos) {
		
		selectedGameObject = null;
		// The last matching touch object wins, then an arrow area beneath the touch overrides it.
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
			if(selectedGameObject == touchObjects[cnt] && UseMeth.GameObjectRectBool(touchObjects[cnt], _touchpos))
				TouchAction();
		}
		
		if(ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		else if(ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		else if(ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		
		// Cleared so that a stray release without a press triggers nothing.
		selectedGameObject = null;
	}
	
	void TouchAction() {
		
		if(selectedGameObject == touchObjects[0]) {
			
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(10);
			
		}else if(selectedGameObject == touchObjects[1] && placeflagno == 0) {
			
			bgDiffs[0].SetActive(true);
			bgDiffs[1].SetActive(true);
            PlayerPrefs.SetString ("memobool2", "true");
			SoundController.Instance.PlaySE("mystery3");
			placeflagno = 1;
			placeFlag.Instance.save(placeno, placeflagno);

		}else if(selectedGameObject == touchObjects[1] && placeflagno == 1) {
			
			// selectItemno is static, so the selection read here is the one held on the
			// itemController class; a wrong item only plays a refusal sound.
			if(itemController.selectItemno == 0) {
				GameObject.Find("itemController").GetComponent<itemController>().ItemUse(0);
				SoundController.Instance.PlaySE("key-in1");
				placeflagno = 2;
				placeFlag.Instance.save(placeno, placeflagno);
			}else SoundController.Instance.PlaySE("donotopen1");
			
		}else if(selectedGameObject == touchObjects[1] && placeflagno == 2) {
			
			
			// Reached only after the item step has saved 2, or when the flag taken in StartPlace
			// was already exactly 2.
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(25);

		}else if(selectedGameObject == touchObjects[2]) {
			
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(false);
			touchObjects[2].SetActive(false);
		}
		
	}
}
