/*
 * Drives one location: Init and EndPlace hide its Objects, and StartPlace shows them and tells the
 * scene controller which of the three arrows exist. A touch selects an object on TouchDown and
 * fires only if TouchUp lands inside the same object or arrow area. The first touch object calls
 * ChangePlace(6), and an arrow passes itself to ChangePlace.
 */
using UnityEngine;

public class place5 : MonoBehaviour {

	public int placeno;

	public GameObject[] touchObjects;
	public GameObject ArrowLeft, ArrowCenter, ArrowRight;


	public GameObject Objects;
	int placeflagno;

	GameObject selectedGameObject;

	public GameObject[] bgDiffs;




	//花びんが落ちてる
	public void Init(){

		Objects.SetActive(false);
	}

	public void StartPlace(){

		Objects.SetActive(true);

		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[3]{this.ArrowLeft!=null,this.ArrowCenter!=null,this.ArrowRight!=null});
	}

	public void EndPlace(){

		Objects.SetActive(false);
	}




	public void TouchDown(Vector2 _touchpos){

		selectedGameObject=null;
		for (int i = 0; i < touchObjects.Length; i++) {
			if(UseMeth.GameObjectRectBool(touchObjects[i],_touchpos)){
				selectedGameObject=touchObjects[i];
			}
		}


		// Arrow areas are screen rectangles from gamesceneDisplayController; checked after the
		// objects, an arrow overrides any object hit, and only the first matching arrow is taken.
		if(ArrowLeft!=null && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos)){
			selectedGameObject=this.ArrowLeft;
		}else if(ArrowCenter!=null && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos)){
			selectedGameObject=this.ArrowCenter;
		}else if(ArrowRight!=null && gamesceneDisplayController.arrowRightArea.Contains(_touchpos)){
			selectedGameObject=this.ArrowRight;
		}

	}

	public void TouchMove(Vector2 _touchpos){
	}
	public void TouchUp(Vector2 _touchpos){

		for (int i = 0; i < touchObjects.Length; i++) {
			if(selectedGameObject==touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i],_touchpos)){
				TouchAction();
			}
		}

		if(this.ArrowLeft!=null && selectedGameObject==this.ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos)){
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		}else if(this.ArrowCenter!=null && selectedGameObject==this.ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos)){
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		}else if(this.ArrowRight!=null && selectedGameObject==this.ArrowRight && gamesceneDisplayController.arrowRightArea.Contains(_touchpos)){
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		}

		// Clearing the selection stops a later release from acting on this press again.
		selectedGameObject=null;

	}

	void TouchAction(){
		//ちり取りにかわる
		if(selectedGameObject==touchObjects[0]){
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(6);
		}
	}
}
