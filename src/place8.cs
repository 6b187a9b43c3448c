/*
 * Drives one location: Init and EndPlace hide its Objects, and StartPlace shows them and lists
 * which of the three arrows exist for the scene controller. A press is recorded on TouchDown,
 * where arrow areas override touch objects, and is acted on by TouchUp only if the release is
 * still inside it. The first touch object calls ChangePlace(4).
 */
using UnityEngine;

public class place8 : MonoBehaviour {

	public int placeno;

	public GameObject[] touchObjects;
	public GameObject ArrowLeft, ArrowCenter, ArrowRight;


	public GameObject Objects;
	int placeflagno;

	GameObject selectedGameObject;




	//２の部屋からちり取り持ち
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


		// Arrow areas win over any touch object; left is tried first, then center, then right.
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

		// Cleared so each action needs its own press and release.
		selectedGameObject=null;

	}

	void TouchAction(){
		//ちり取りをひく
		if(selectedGameObject==touchObjects[0]){
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(4);
		}
	}
}
