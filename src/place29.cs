/*
 * Runs one place with four doors that all lead to place 47, plus an order puzzle tracked in count
 * while this place's flag is 0. Tapping touchObjects[2], then touchObjects[0], then
 * touchObjects[1] takes count from 0 to 1 to 2, then sets and saves flag 1. Any of those three
 * doors tapped out of turn resets count to 0. The left or right arrow also resets count, while
 * touchObjects[3] and the center arrow leave it alone. Touches follow a down/up pattern that acts
 * only when the press and release hit the same object.
 */
using UnityEngine;

public class place29 : MonoBehaviour {
	public int placeno;

	public GameObject[] touchObjects;
	public GameObject ArrowLeft;
	public GameObject ArrowCenter;
	public GameObject ArrowRight;
	public GameObject Objects;

	///////////////////////////////////////////////
	private int placeflagno;	//プレイスフラグ
	/// <summary>
	/// Shows count in the inspector. It holds progress through the door order from 0 to 2 and keeps
	/// its value between visits, because StartPlace does not reset it.
	/// </summary>
	[SerializeField]
	private int count;			//カウント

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
		// The array is in left, center, right order, with true for each assigned arrow.
		GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[]{(ArrowLeft!=null),(ArrowCenter!=null),(ArrowRight!=null)});
		
		//////////////////////////////////////////////////////
		//-----placeFlagの取得
		placeflagno = placeFlag.Instance.placeFlagNo[placeno];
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
			if(UseMeth.GameObjectRectBool(touchObjects[i],_touchpos)){
				selectedGameObject = touchObjects[i];
			}
		}
		
		
		//矢印領域判定
		if(ArrowLeft!=null && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos)){
			// Leaving sideways restarts the door sequence, while the center arrow keeps it.
			count = 0;
			selectedGameObject = ArrowLeft;
		}else if(ArrowCenter!=null && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos)){
			selectedGameObject = ArrowCenter;
		}else if(ArrowRight!=null && gamesceneDisplayController.arrowRightArea.Contains(_touchpos)){
			count = 0;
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
			// Fires only when the release is over the same door that was pressed.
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
		
		// Cleared after each release so the next TouchDown starts fresh.
		selectedGameObject = null;
	}
	
	
	
	
	
	//タッチ時のアクション判定
	void TouchAction(){
		if(selectedGameObject == touchObjects[0]){
			SoundController.Instance.PlaySE ("door-old-open1");
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(47);
			if (placeflagno == 0) {
				// This is the second step: it advances only if touchObjects[2] was tapped just
				// before, taking count from 1 to 2. Any other count resets to 0.
				if(count==1){
					count++;
				}
				else{
					count=0;
				}
			}
		}else if(selectedGameObject == touchObjects[1]){
			SoundController.Instance.PlaySE ("door-old-open1");
			if (placeflagno == 0) {
				// This is the final step. For example, taps on objects 2, 0 and 1 give count 1,
				// then 2, then this branch saves flag 1. With count 0 or 1 it resets instead.
				if(count==2){
				count = 0;
				placeflagno=1;
				placeFlag.Instance.save(placeno,placeflagno);
				}
				else{
					count = 0;
				}
			}
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(47);
		}else if(selectedGameObject == touchObjects[2]){
			SoundController.Instance.PlaySE ("door-old-open1");
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(47);
			if (placeflagno == 0) {
				// This is the first step, moving count from 0 to 1. Tapped again at count 1 or 2,
				// it resets to 0, so a repeated tap on this door restarts the sequence.
				if(count==0){
				count++;
				}
				else{
					count = 0;
				}
			}
		}else if(selectedGameObject == touchObjects[3]){
			// This door changes place but leaves count untouched, so it neither advances nor
			// breaks the sequence.
			SoundController.Instance.PlaySE ("door-old-open1");
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(47);
		}
	}
}
