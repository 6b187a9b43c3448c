/*
 * Runs a location whose touch objects act only as doors. The controller calls Init, StartPlace and
 * EndPlace to hide and show Objects, and a tap on touch object 0, 1 or 2 sends the scene to place
 * 3, 32 or 31 by number. Every assigned arrow is shown on entry and works at once, with no
 * progress gate.
 */
using UnityEngine;

public class place1 : MonoBehaviour {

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
		// Later entries win on overlap, and an arrow area under the touch replaces any touch
		// object.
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
			// The tap fires only if the press and the release both land on the same touch object.
			if(selectedGameObject == touchObjects[cnt] && UseMeth.GameObjectRectBool(touchObjects[cnt], _touchpos))
				TouchAction();
		}
		
		// Arrows pass the arrow object itself to ChangePlace, while TouchAction passes place
		// numbers.
		if(ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		else if(ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		else if(ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains(_touchpos))
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		
		// Cleared so that a release without a fresh press does nothing.
		selectedGameObject = null;
	}
	
	/// <summary>
	/// Place numbers go by touchObjects index: 0 -&gt; 3, 1 -&gt; 32, 2 -&gt; 31; any further
	/// entries do nothing.
	/// </summary>
	void TouchAction() {
		
		if(selectedGameObject == touchObjects[0]) {
			
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(3);
			
		}else if(selectedGameObject == touchObjects[1]) {

			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(32);
			
		}else if(selectedGameObject == touchObjects[2]) {
			
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(31);
			
		}
		
	}
}
