/*
 * Runs a place whose only tap action takes the player to place 46 through the first touch object.
 * Any assigned arrows move to neighbouring places through the controller. StartPlace reads this
 * place's flag and shows bgDiffs[0] when the flag is above 0. Nothing in this class writes the
 * flag, so it only reflects progress saved elsewhere under placeno. TouchDown records the pressed
 * object, and TouchUp acts only if the release is over the same object, then clears the selection.
 */
using UnityEngine;

public class place27 : MonoBehaviour {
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
		// The array order is left, center, right, and each entry is true only when that arrow is
		// assigned.
		GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[]{(ArrowLeft!=null),(ArrowCenter!=null),(ArrowRight!=null)});
		
		//////////////////////////////////////////////////////
		//-----placeFlagの取得
		placeflagno = placeFlag.Instance.placeFlagNo[placeno];
		// Tests for any value above zero, not just 1, so any saved nonzero flag shows the overlay.
		if(placeflagno>0){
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
		// Cleared first, so a press outside every rect and arrow leaves nothing selected and the
		// following TouchUp does nothing.
		selectedGameObject = null;
		
		//タッチオブジェクトとの当たり判定
		for(int i=0;i<touchObjects.Length;i++){
			if(UseMeth.GameObjectRectBool(touchObjects[i],_touchpos)){
				selectedGameObject = touchObjects[i];
			}
		}
		
		
		//矢印領域判定
		if(ArrowLeft!=null && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos)){
			// An arrow hit takes priority over any touch object found by the loop above.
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
			// Compares against the object chosen at TouchDown, so a release over a different
			// object is ignored.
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
		
		// Reset after every release so a stale selection cannot fire on the next TouchUp.
		selectedGameObject = null;
	}
	
	
	
	
	
	//タッチ時のアクション判定
	void TouchAction(){
		// Reached only through TouchUp's same-object check; taps on other touch objects fall
		// through with no effect.
		if(selectedGameObject == touchObjects[0]){
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(46);
		}
	}
}
