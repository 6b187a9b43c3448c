/*
 * Runs one place that links to places 5 and 9 through its first two touch objects and hides item
 * 11 behind a third. On the first StartPlace ever, tracked by the PlayerPrefs key SEFADEPlace3, it
 * fades out the dash-school1 sound effect and records that, so later visits skip the fade.
 * Otherwise it follows the place pattern of the other files. Init hides Objects, StartPlace shows
 * them and loads this place's flag, and EndPlace hides them again. TouchDown and TouchUp run
 * TouchAction only when the press and release land on the same object.
 */
using UnityEngine;

public class place3 : MonoBehaviour {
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
		
		////////////////////////
		if(PlayerPrefs.GetString("SEFADEPlace3","NO")=="NO"){
			SEController.FadeOUTSe("dash-school1",3.4f);
			PlayerPrefs.SetString("SEFADEPlace3","Yes");
			PlayerPrefs.Save ();
		}
		//-----------------
		//-----placeFlagの取得
		placeflagno = placeFlag.Instance.placeFlagNo[placeno];
		// Flag 1 means item 11 was taken, so the overlay that reveals it starts hidden.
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
			// With overlapping rects the last one in the array wins, and arrow areas below
			// override it.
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
			// Only a release over the same object pressed in TouchDown counts as a tap.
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
		
		// Reset after every release so a later TouchUp cannot reuse this selection.
		selectedGameObject = null;
	}
	
	
	
	
	
	//タッチ時のアクション判定
	void TouchAction(){
		if(selectedGameObject == touchObjects[0]){
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(5);
		}else if(selectedGameObject == touchObjects[1]){
			GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ChangePlace(9);
		}else if(selectedGameObject == touchObjects[2]&&placeflagno==0){
			// The first tap shows bgDiffs[0]. The second tries ItemGet(11), and only when that
			// returns true does it play the sound, save flag 1 and hide the overlay. After that
			// the flag check makes this object inert.
			if(!bgDiffs[0].activeInHierarchy){
				bgDiffs[0].SetActive(true);
			}
			else if(bgDiffs[0].activeInHierarchy && GameObject.Find ("itemController").GetComponent<itemController>().ItemGet(11)){
				SoundController.Instance.PlaySE ("haken");
				placeflagno = 1;
				placeFlag.Instance.save(placeno,placeflagno);
				bgDiffs[0].SetActive(false);
			}
		}
	}
}
