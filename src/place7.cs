/*
 * Drives one location: StartPlace shows its Objects, tells the scene controller which arrows exist
 * and loops a sound unless placeFlagNo[22] is 2. TouchDown remembers what was pressed, with arrows
 * taking priority, and TouchUp acts only if the release stays inside it. The first touch object
 * stops the sound and calls ChangePlace(8), and an arrow passes itself to ChangePlace.
 */
using UnityEngine;

public class place7 : MonoBehaviour {

	public int placeno;

	public GameObject[] touchObjects;
	public GameObject ArrowLeft, ArrowCenter, ArrowRight;


	public GameObject Objects;
	int placeflagno;

	GameObject selectedGameObject;




	public void Init(){

		Objects.SetActive(false);
	}

	public void StartPlace(){

		Objects.SetActive(true);

		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[3]{this.ArrowLeft!=null,this.ArrowCenter!=null,this.ArrowRight!=null});

		if(placeFlag.Instance.placeFlagNo[22]!=2){
			// Runs at volume 0.3f; TouchAction stops it through SEEND before leaving.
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

		// Release must land in the same object pressed; otherwise nothing fires.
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

		// Cleared so the next release without a press does nothing.
		selectedGameObject=null;

	}

	void TouchAction(){
		if(selectedGameObject==touchObjects[0]){
			SEController.SEEND();
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(8);
		}
	}
}
