/*
 * Runs one place with a sliding door and a hidden item. The first touch object plays a door sound
 * and moves to place 11. While this place's flag is 0, the second touch object reveals bgDiffs[0]
 * on one tap and, on the next, tries ItemGet(6), saving flag 1 and hiding the overlay only when
 * that succeeds. StartPlace reloads the flag so a collected item stays gone. TouchDown and TouchUp
 * fire TouchAction only when the press and release land on the same object. Assigned arrows are
 * reported to gamesceneController and trigger ChangePlace with the arrow object.
 */
using UnityEngine;

public class place28 : MonoBehaviour {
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
		GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[]{(ArrowLeft!=null),(ArrowCenter!=null),(ArrowRight!=null)});
		
		//////////////////////////////////////////////////////
		//-----placeFlagの取得
		placeflagno = placeFlag.Instance.placeFlagNo[placeno];
		// Flag 1 hides bgDiffs[0] on entry. With flag 0 its current active state is left as it is.
		if(placeflagno == 1){
			bgDiffs[0].SetActive (false);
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
			// With overlapping rects the highest index wins, and an arrow area checked below
			// overrides the result.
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
			// Requires the release to be over the object pressed in TouchDown, so cancelling a
			// touch is done by sliding off it.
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
		
		// Always cleared, whether or not anything fired.
		selectedGameObject = null;
	}
	
	
	
	
	
	//タッチ時のアクション判定
	void TouchAction(){
		if(selectedGameObject == touchObjects[0]){
			SoundController.Instance.PlaySE ("slidingdoor-open2");
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(11);
		}else if(selectedGameObject == touchObjects[1]&&placeflagno==0){
			if(!bgDiffs[0].activeInHierarchy){
				bgDiffs[0].SetActive(true);
			}
			else if(bgDiffs[0].activeInHierarchy &&GameObject.Find ("itemController").GetComponent<itemController>().ItemGet(6)){
				SoundController.Instance.PlaySE ("haken");
				placeflagno = 1;
				placeFlag.Instance.save(placeno,placeflagno);
				bgDiffs[0].SetActive(false);
			}
		}
	}
}
