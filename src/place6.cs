/*
 * Drives one location whose StartPlace shows its Objects, reports which arrows exist and starts a
 * looping sound unless placeFlagNo[22] is 2. A press chosen on TouchDown acts only when TouchUp
 * ends inside the same object or arrow area. The first touch object stops sound effects and calls
 * ChangePlace(15), the second calls ChangePlace(18), and an arrow passes itself to ChangePlace.
 */
using UnityEngine;

public class place6 : MonoBehaviour {

	public int placeno;

	public GameObject[] touchObjects;
	public GameObject ArrowLeft, ArrowCenter, ArrowRight;


	public GameObject Objects;
	int placeflagno;

	GameObject selectedGameObject;




	//花びんペットボトル破片落ちてる
	public void Init(){

		Objects.SetActive(false);
	}

	public void StartPlace(){

		Objects.SetActive(true);

		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[3]{this.ArrowLeft!=null,this.ArrowCenter!=null,this.ArrowRight!=null});

		if(placeFlag.Instance.placeFlagNo[22]!=2){
			// The loop plays at volume 0.3f until SEEND, which only the first touch object calls
			// here.
			SEController.LoopSe("door-dondon1",0.3f);
		}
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


		// Arrows are checked after the touch objects, so an arrow hit replaces any object
		// selection.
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

		// Reset so every action needs a fresh press.
		selectedGameObject=null;

	}

	void TouchAction(){
		//花びんペットボトル破片落ちてる
		if(selectedGameObject==touchObjects[0]){
			SEController.SEEND();
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(15);
		}
		//花びんペットボトル破片拡大
		else if(selectedGameObject==touchObjects[1]){
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(18);
		}
	}
}
