/*
 * Runs a location used only for passing through. Init, StartPlace and EndPlace hide and show
 * Objects, every assigned arrow is shown on entry, and a tap on touch object 0 or 1 moves to place
 * 4 or 5. Nothing happens unless the press and the release hit the same target, either a touch
 * object or an arrow area.
 */
using UnityEngine;

public class place10 : MonoBehaviour {

	public int placeno;
	public GameObject[] touchObjects;
	
	public GameObject ArrowLeft;
	public GameObject ArrowCenter;
	public GameObject ArrowRight;
	
	public GameObject Objects;

	int placeflagno;
	GameObject selectedGameObject;
	
	public void Init() {

		Objects.SetActive(false);

	}


	public void StartPlace() {
		
		Objects.SetActive(true);
		
		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] {(ArrowLeft != null), (ArrowCenter != null), (ArrowRight != null)});
		
	}
	
	public void EndPlace() {
		
		Objects.SetActive(false);
	}
	
	public void TouchDown(Vector2 _touchpos) {
		
		selectedGameObject = null;
		// The loop keeps the last match, then the arrow areas take over, tested left, center,
		// right.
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
			// Only a release inside the pressed object counts, so dragging off cancels the tap.
			if(selectedGameObject == touchObjects[cnt] && UseMeth.GameObjectRectBool(touchObjects[cnt], _touchpos))
				TouchAction();
		}
		
		// A press on an arrow moves the scene only if it is released in that same arrow's area.
		if(ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		else if(ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		else if(ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		
		// Reset so the next release needs its own press.
		selectedGameObject = null;
	}
	
	/// <summary>
	/// Index 0 leads to place 4 and index 1 to place 5; other entries have no action.
	/// </summary>
	void TouchAction() {
		
		if(selectedGameObject == touchObjects[0]) {
			
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(4);
			
		}else if(selectedGameObject == touchObjects[1]) {

			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(5);            
			
		}
		
	}
}
