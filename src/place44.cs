/*
 * Runs a location with one item to collect. Besides showing its Objects group and reporting
 * arrows, StartPlace loads this place's saved flag from placeFlag and, at 1, hides the overlay
 * bgDiffs[0]. Taps follow the TouchDown and TouchUp pair: arrows go to ChangePlace, and a
 * completed tap on touchObjects[0] reaches TouchAction. There, while the flag is 0, a tap shows
 * the hidden overlay and a tap on the shown overlay asks itemController for item 9; only when
 * ItemGet returns true is the flag set to 1, saved, and the overlay hidden.
 */
using UnityEngine;
using UnityEngine.UI; 

public class place44 : MonoBehaviour {
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;

    /// <summary>
    /// Copy of placeFlag.Instance.placeFlagNo[placeno]: 0 until item 9 is taken, then 1. It is
    /// loaded in StartPlace and written back in TouchAction.
    /// </summary>
    int placeflagno;
    GameObject selectedGameObject = null;

    /// <summary>
    /// Overlay objects; index 0 is the one shown and hidden around the pickup.
    /// </summary>
    public GameObject[] bgDiffs;

    // Use this for initialization
    public void Init(){
        Objects.SetActive(false);
    }

    public void StartPlace(){
        Objects.SetActive(true);
        GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ArrowsActive(new bool[]{ArrowLeft!=null, ArrowCenter!=null, ArrowRight!=null});
        // placeno must be a valid index into placeFlagNo.
        placeflagno = placeFlag.Instance.placeFlagNo[placeno];
        if(placeflagno==1){
            bgDiffs[0].SetActive(false);
        }
    }

    public void EndPlace(){
        Objects.SetActive(false);
    }
    
    //タッチ開始
    public void TouchDown(Vector2 _touchpos){
        selectedGameObject = null;
        // The last overlapping match wins, and the arrow checks below can still replace it.
        for (int i = 0; i < touchObjects.Length; i++) {
            if (UseMeth.GameObjectRectBool(touchObjects[i], _touchpos)) {
                selectedGameObject = touchObjects[i];
            }
        }

        //矢印時の処理
        if (ArrowLeft != null && gamesceneDisplayController.arrowLeftArea.Contains (_touchpos)) {
            selectedGameObject = ArrowLeft;
        } else if (ArrowCenter != null && gamesceneDisplayController.arrowCenterArea.Contains (_touchpos)) {
            selectedGameObject = ArrowCenter;
        } else if (ArrowRight != null && gamesceneDisplayController.arrowRightArea.Contains (_touchpos)) {
            selectedGameObject = ArrowRight;
        }
    }
    
    //スワイプ処理
    public void TouchMove(Vector2 _touchpos){
    }
    
    //タッチ終了
    public void TouchUp(Vector2 _touchpos){
        //動作が違うゲームオブジェクトを指定する
        for (int i = 0; i < touchObjects.Length; i++) {
            // Fires only for a release over the same object that was pressed.
            if (selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos)) {
                TouchAction ();
            }
        }
        
        //矢印時の処理
        if (ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains (_touchpos)) {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        } else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains (_touchpos)) {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        } else if (ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains (_touchpos)) {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        }
        
        selectedGameObject = null;
    }

    //タッチ時の処理
    void TouchAction(){
        // Example: with the flag 0 and the overlay hidden, the first tap only shows it; the next
        // tap calls ItemGet(9), and on true the flag becomes 1, so later taps skip this block.
        if (selectedGameObject == touchObjects [0] && placeflagno == 0) {
            if (!bgDiffs[0].activeInHierarchy) {
                bgDiffs [0].SetActive (true);
            } else if (bgDiffs[0].activeInHierarchy && GameObject.Find ("itemController").GetComponent<itemController> ().ItemGet(9)) {
                SoundController.Instance.PlaySE("haken");
                placeflagno = 1;
                // Saved at once so that StartPlace hides the overlay on the next visit.
                placeFlag.Instance.save(placeno, placeflagno);
                bgDiffs [0].SetActive (false);
            }
        }
    }
}
