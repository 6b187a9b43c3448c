/*
 * Runs the info screen: it lays out the display areas, pins the UI to the top of the header, and
 * turns a press-then-release on the title-return button into a load of the "title" scene.
 */
using UnityEngine;

public class infoController : MonoBehaviour {

	public GameObject uiObj;

	public GameObject titleReturnObj;


	bool touchOn;

	GameObject[] touchObjs;
	GameObject selectedGameObject;



	// Use this for initialization
	void Awake () {
		// This must run before uiObj is placed, because it sets the static headerArea that the
		// next line reads.
		GetComponent<infoDisplayController>().CreateDisplayStart();

		uiObj.transform.position = new Vector3(infoDisplayController.headerArea.center.x, infoDisplayController.headerArea.yMax, 0);

		
		touchObjs = new GameObject[1];
		
		touchObjs[0] = titleReturnObj;

		touchOn = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (touchOn) {
			if (Input.GetMouseButtonDown(0)) {
				selectedGameObject = null;
				Vector2 inputTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				// If several objects contain the point, the last one in the array wins.
				for (int i = 0; i < touchObjs.Length; i++) {
					if (UseMeth.GameObjectRectBool(touchObjs[i], inputTouch)) {
						selectedGameObject = touchObjs[i];
					}
				}
			}
			
			if (selectedGameObject != null) {
				// The action fires only when the release is still inside the object that was
				// pressed.
				if (Input.GetMouseButtonUp(0)) {
					Vector2 inputTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					
					for (int i = 0; i < touchObjs.Length; i++) {
						if (selectedGameObject == touchObjs[i]) {
							if (UseMeth.GameObjectRectBool(touchObjs[i], inputTouch)) {
								TouchAction(selectedGameObject);
							}
						}
					}

					selectedGameObject = null;
				}
			} 
		}
	}



	
	void TouchAction(GameObject selectObj) {
		if (selectObj == titleReturnObj) {
			// Stops any further touch handling while the title scene loads.
			touchOn = false;

			Application.LoadLevel("title");
		}

	}
}
