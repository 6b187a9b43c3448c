/*
 * Runs one place of the game. The scene calls Init once, then StartPlace and EndPlace as the
 * player enters and leaves, and passes touches to TouchDown and TouchUp. StartPlace loads this
 * place's saved flag into placeflagno, and TouchAction reads it to decide what a tap on the first
 * touch object does. TouchDown records what was pressed in selectedGameObject, and TouchUp acts
 * only if the release lands on that same object. Using item 2 here sets the flag to 1 and saves
 * it, and after that the same tap moves to place 35.
 */
using UnityEngine;

public class place25 : MonoBehaviour {
	/// <summary>
	/// Index into placeFlag.Instance.placeFlagNo, and the key passed to placeFlag.Instance.save.
	/// </summary>
	public int placeno;

	public GameObject[] touchObjects;
	public GameObject ArrowLeft;
	public GameObject ArrowCenter;
	public GameObject ArrowRight;
	public GameObject Objects;

	///////////////////////////////////////////////
	private int placeflagno;	//プレイスフラグ

	private GameObject selectedGameObject;
	public GameObject[] bgDiffs;
	/////////////////////////////////////////////////////
	
	//プレイス用初期化処理（シーンのGetcomponentでこのメソッドを呼ぶ）
	public void Init(){
		Objects.SetActive (false);
	}
	
	//プレイスが開始された時の処理（シーンからこのメソッドを呼ぶ）
	public void StartPlace(){
		Objects.SetActive (true);
		// Tells the controller which arrows exist, in left, center, right order, so only the
		// assigned arrows are shown.
		GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[]{(ArrowLeft!=null),(ArrowCenter!=null),(ArrowRight!=null)});
		
		//////////////////////////////////////////////////////
		//-----placeFlagの取得
		placeflagno = placeFlag.Instance.placeFlagNo[placeno];
		// Flag 1 is saved when item 2 is used, so on re-entry the changed background comes back
		// without using the item again.
		if(placeflagno == 1){
			bgDiffs[0].SetActive (true);
		}
		///////////////////////////////////////////////////
	}
	
	//プレイスを離れる時の処理（シーンからこのメソッドを呼ぶ）
	public void EndPlace(){
		Objects.SetActive (false);
	}
	
	
	//シーンからタッチダウンメソッドにより呼び出される
	public void TouchDown(Vector2 _touchpos){
		selectedGameObject = null;
		
		//タッチオブジェクトとの当たり判定
		for(int i=0;i<touchObjects.Length;i++){
			// There is no break, so if several rects contain the point the last one in the array
			// wins, and an arrow area checked below overrides any of them.
			if(UseMeth.GameObjectRectBool(touchObjects[i],_touchpos)){
				selectedGameObject = touchObjects[i];
			}
		}
		
		
		//矢印領域判定
		if(ArrowLeft!=null && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos)){
			selectedGameObject = ArrowLeft;
		}else if(ArrowCenter!=null && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos)){
			selectedGameObject = ArrowCenter;
		}else if(ArrowRight!=null && gamesceneDisplayController.arrowRightArea.Contains(_touchpos)){
			selectedGameObject = ArrowRight;
		}
	}
	
	//シーンからタッチムーブメソッドにより呼び出される
	public void TouchMove(Vector2 _touchpos){
		
	}
	
	//シーンからタッチアップメソッドにより呼び出される
	public void TouchUp(Vector2 _touchpos){
		//タッチオブジェクトとの当たり判定
		for(int i=0;i<touchObjects.Length;i++){
			// The action runs only when the finger lifts over the same object it went down on, so
			// dragging from one object to another does nothing.
			if(selectedGameObject==touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i],_touchpos)){
				TouchAction();
			}
		}
		
		
		//矢印領域判定
		if(ArrowLeft!=null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos)){
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		}else if(ArrowCenter!=null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos)){
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		}else if(ArrowRight!=null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains(_touchpos)){
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
		}
		
		// Cleared after every release so a stale selection cannot fire on the next TouchUp.
		selectedGameObject = null;
	}
	
	
	
	
	
	//タッチ時のアクション判定
	void TouchAction(){
		// With flag 0, a tap hides bgDiffs[0] if it is shown. Otherwise it consumes item 2, but
		// only while that is the selected item, which is the same item number place26 hands out.
		// For example, with item 2 selected and the overlay hidden, one tap uses the item, saves
		// flag 1 and shows bgDiffs[0].
		if(selectedGameObject == touchObjects[0] && placeflagno==0){
			if(bgDiffs[0].activeInHierarchy){
				bgDiffs[0].SetActive(false);
			}
			else if(!bgDiffs[0].activeInHierarchy && itemController.selectItemno==2){
				GameObject.Find ("itemController").GetComponent<itemController>().ItemUse(2);
				placeflagno = 1;
				placeFlag.Instance.save(placeno,placeflagno);
				bgDiffs[0].SetActive(true);
			}
		}else if(selectedGameObject == touchObjects[0] && placeflagno==1){
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(35);
		}
	}
}
