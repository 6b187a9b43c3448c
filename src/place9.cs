/*
 * Drives one location with a staged interaction. StartPlace shows its Objects, reports the
 * existing arrows and loads this place's progress flag. Taps on the second touch object step
 * through that flag: reveal a memo, use the selected item to open, then enter. The other objects
 * change place or hide revealed parts. As in the other places, TouchDown records the press, with
 * arrows taking priority, and TouchUp acts only on a release inside the same target.
 */
using UnityEngine;

public class place9 : MonoBehaviour {

	public int placeno;

	public GameObject[] touchObjects;
	public GameObject ArrowLeft, ArrowCenter, ArrowRight;

	public GameObject Objects;
	int placeflagno;

	GameObject selectedGameObject;

	public GameObject[] bgDiffs;



	public void Init(){

		Objects.SetActive(false);
	}

	public void StartPlace(){

		Objects.SetActive(true);

		GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[3]{this.ArrowLeft!=null,this.ArrowCenter!=null,this.ArrowRight!=null});

		// Progress is the larger of this place's flag and flag 12. For example, own flag 0 and
		// flag 12 at 1 give 1, skipping the memo step; the raised value is saved on the next step.
		placeflagno=placeFlag.Instance.placeFlagNo[placeno];
		if(placeflagno<placeFlag.Instance.placeFlagNo[12]){
			placeflagno=placeFlag.Instance.placeFlagNo[12];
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

		selectedGameObject=null;

	}

	void TouchAction(){
		//ドアを引く
		//Room3からRoom2へ
		if(selectedGameObject==touchObjects[0]){
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(11);
		}
		//メモを触る
		else if(selectedGameObject==touchObjects[1] && placeflagno==0){
			bgDiffs[0].SetActive(true);
			bgDiffs[1].SetActive(true);
			PlayerPrefs.SetString("memobool2","true");
			SoundController.Instance.PlaySE("mystery3");
			placeflagno=1;
			placeFlag.Instance.save(placeno,placeflagno);
		}
		//エレベーターを開ける
		else if(selectedGameObject==touchObjects[1] && placeflagno==1){
			// Only item 0 selected opens it: the item is used and stage 2 saved; any other
			// selection just plays a refusal sound.
			if(itemController.selectItemno==0){
				GameObject.Find("itemController").GetComponent<itemController>().ItemUse(0);
				SoundController.Instance.PlaySE("key-in1");
				placeflagno=2;
				placeFlag.Instance.save(placeno,placeflagno);
			}else{
				SoundController.Instance.PlaySE("donotopen1");
			}
		}
		//エレベーターに入る
		else if(selectedGameObject==touchObjects[1] && placeflagno==2){
			SoundController.Instance.PlaySE("slidingdoor-open2");
			GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(25);
		}
		//札束を取る
		else if(selectedGameObject==touchObjects[2]){
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(false);
			touchObjects[2].SetActive(false);
		}


	}
}
