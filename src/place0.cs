/*
 * Runs one location with a small puzzle. The scene controller calls Init, StartPlace and EndPlace
 * to hide and show the Objects root, and forwards touches to TouchDown and TouchUp. A tap counts
 * only when the press and the release land on the same target. Taps on touch objects step
 * placeflagno through the puzzle and save each step through placeFlag. Once moveOn is set, arrow
 * taps hand the chosen arrow to gamesceneController.ChangePlace.
 */
using UnityEngine;

public class place0 : MonoBehaviour {

	public int placeno;
	public GameObject[] touchObjects;
	public GameObject ArrowLeft;
	public GameObject ArrowCenter;
	public GameObject ArrowRight;
	public GameObject Objects;	
	public GameObject[] bgDiffs;

	/// <summary>
	/// Progress for this place: 0 at start, 1 after the first object, then one higher for each tap
	/// on the second or third object; it is kept in this field between taps.
	/// </summary>
	int placeflagno;
	GameObject selectedGameObject;
	/// <summary>
	/// Set once placeflagno passes 2; nothing here clears it, so the arrows stay usable for the
	/// rest of this component's life.
	/// </summary>
	bool moveOn;
	
	public void Init() {

		Objects.SetActive(false);

	}

	public void StartPlace() {
		
		Objects.SetActive(true);
		
		// All three arrows stay hidden until TouchAction reaches step 3, and show again on re-entry
		// after it; moveOn gates arrow taps to match.
		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] {moveOn && ArrowLeft != null, moveOn && ArrowCenter != null, moveOn && ArrowRight != null});
		
		// A nonzero saved flag at index 19 keeps bgDiffs[0] hidden on entry.
		if(placeFlag.Instance.placeFlagNo[19] > 0) {
			bgDiffs[0].SetActive(false);
		}
		
	}
	public void FirstHelp() {
		GameObject.Find("helpController").GetComponent<helpController>().FirstHelp();
	}
	
	public void EndPlace() {
		
		Objects.SetActive(false);
	}
	
	public void TouchDown(Vector2 _touchpos) {
		
		selectedGameObject = null;
		// On overlap the last matching entry wins, and any arrow area checked below overrides a
		// touch object.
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
			// Acts only when the release is inside the object that was pressed, so sliding off
			// cancels the tap.
			if(selectedGameObject == touchObjects[cnt] && UseMeth.GameObjectRectBool(touchObjects[cnt], _touchpos))
				TouchAction();
		}
		
		if(moveOn) {
			if(ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
				GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
			else if(ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
				GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
			else if(ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains(_touchpos))
				GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		}
		
		selectedGameObject = null;
	}
	
	void TouchAction() {

		if(selectedGameObject == touchObjects[0] && placeflagno == 0) {
			
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(false);
			placeflagno = 1;
			placeFlag.Instance.save(placeno, placeflagno);
			
			
		}else if(selectedGameObject == touchObjects[1] && placeflagno > 0) {
			
			bgDiffs[2].SetActive(false);
			SoundController.Instance.PlaySE("haken");			
			placeflagno += 1;
			placeFlag.Instance.save(placeno, placeflagno);
			// Two increment taps are needed after step 1, e.g. 1 -> 2 -> 3; at 3 the arrows are
			// shown and unlocked.
			if(placeflagno > 2) {
				GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] {(ArrowLeft != null), (ArrowCenter != null), (ArrowRight != null)});
				
				moveOn = true;
			}
			
		}else if(selectedGameObject == touchObjects[2] && placeflagno > 0) {
			
			bgDiffs[3].SetActive(false);
			bgDiffs[4].SetActive(true);
			placeflagno += 1;
			placeFlag.Instance.save(placeno, placeflagno);
			if(placeflagno > 2) {
				GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] {(ArrowLeft != null), (ArrowCenter != null), (ArrowRight != null)});
				
				moveOn = true;
			}
			
		}else if(selectedGameObject == touchObjects[3] && placeflagno > 0) {
			
			// Closes the view that the third object opened by showing bgDiffs[4], and deactivates
			// this object.
			bgDiffs[4].SetActive(false);
			touchObjects[3].SetActive(false);
			
		}
		
	}
}
