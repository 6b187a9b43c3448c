/*
 * Runs one place whose first touch object is a door gated by the flag saved for place 36. When
 * that flag is above 0, the door plays a sliding sound and moves to place 9; otherwise it plays a
 * refusal sound. The scene calls Init, then StartPlace and EndPlace on entry and exit, and routes
 * touches through TouchDown and TouchUp, which fire TouchAction only when the press and release
 * land on the same object. The second touch object reveals bgDiffs[0] on one tap and, on the next,
 * obtains item 2 and saves flag 1 for this place. Two more touch objects lead to places 36 and 37.
 */
using UnityEngine;

public class place26 : MonoBehaviour {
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
	/// <summary>
	/// Shown as a temporary picture by OpenDoor.
	/// </summary>
	public Sprite betroomopensprite;	//ベッドルームを開けるスプライト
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
		//-----ベッドルームの開放フラグが立っていた場合
		if(placeFlag.Instance.placeFlagNo[36] > 0){
			bgDiffs[2].SetActive (true);
		}

		placeflagno = placeFlag.Instance.placeFlagNo[placeno];
		// Flag 1 means item 2 was already taken, so bgDiffs[0] is hidden on re-entry.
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
			// The last matching rect wins, and any arrow area hit below replaces it.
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
			// Fires only for a completed tap, meaning press and release both over the same touch
			// object.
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
		
		// Reset after each release so the next gesture starts with no selection.
		selectedGameObject = null;
	}
	
	
	
	
	
	//タッチ時のアクション判定
	void TouchAction(){
		// Both door branches read place 36's flag on every tap, so the door opens as soon as that
		// flag is saved, even within the same visit.
		if(selectedGameObject == touchObjects[0] && placeFlag.Instance.placeFlagNo[36] > 0){
			SoundController.Instance.PlaySE ("slidingdoor-open2");
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(9);
		}else if(selectedGameObject == touchObjects[0] && placeFlag.Instance.placeFlagNo[36] == 0){
			SoundController.Instance.PlaySE ("donotopen1");
		}else if(selectedGameObject == touchObjects[1]&&placeflagno==0){
			// The first tap shows bgDiffs[0]. A later tap while it is shown tries ItemGet(2), and
			// only if that returns true is flag 1 saved and the overlay hidden, so a false result
			// leaves it shown for another try.
			if(!bgDiffs[0].activeInHierarchy){
				bgDiffs[0].SetActive(true);
			}
			else if(bgDiffs[0].activeInHierarchy && GameObject.Find ("itemController").GetComponent<itemController>().ItemGet(2)){
				SoundController.Instance.PlaySE ("haken");
				placeflagno = 1;
				placeFlag.Instance.save(placeno,placeflagno);
				bgDiffs[0].SetActive(false);
			}
		}
		else if(selectedGameObject == touchObjects[2]){
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(36);
		}
		else if(selectedGameObject == touchObjects[3]){
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(37);
		}
	}
	
	
	//---------
	//ベッドルームの扉を開ける
	void OpenDoor(){
		SoundController.Instance.PlaySE ("door_01_knob");
		//---------------------------------------------------------
		//1回のみ写真を一時的に配置
		PlacePictureOneTime.CreatePicture(betroomopensprite,"Background",20,(Vector2)Camera.main.transform.position,2.0f,gameObject,"EndOneTimePicture");
		
	}
	
	//1回のみの写真が設定したタイミングになったら呼ばれるメソッド
	void EndOneTimePicture(){
		
	}
}
