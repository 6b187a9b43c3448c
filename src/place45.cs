/*
 * Handles a location where item 8 is picked up. StartPlace shows the Objects group, reports the
 * assigned arrows, reads this place's flag from placeFlag and hides bgDiffs[0] when the flag is 1.
 * A tap is a matching TouchDown and TouchUp on one object; arrows move to another place, and
 * touchObjects[0] runs TouchAction. With the flag at 0, TouchAction first reveals the hidden
 * overlay; a later tap while it is shown calls ItemGet(8), and a true result plays a sound, stores
 * flag 1, and hides the overlay.
 */
using UnityEngine;
using UnityEngine.UI; 

public class place45 : MonoBehaviour {
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;

    /// <summary>
    /// Mirrors placeFlagNo[placeno]: 0 before item 8 is taken and 1 after; read in StartPlace and
    /// saved in TouchAction.
    /// </summary>
    int placeflagno;
    GameObject selectedGameObject = null;

    /// <summary>
    /// Overlays; only index 0 is used, for the pickup.
    /// </summary>
    public GameObject[] bgDiffs;

    // Use this for initialization
    public void Init(){
        Objects.SetActive(false);
    }

    public void StartPlace(){
        Objects.SetActive(true);
        GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ArrowsActive(new bool[]{ArrowLeft!=null, ArrowCenter!=null, ArrowRight!=null});
        // placeno has to index a valid entry of placeFlagNo.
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
        // Overlapping touch objects resolve to the one later in the array, unless an arrow area
        // below takes over.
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
            // A tap counts only if press and release hit the same object.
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
        // Example: flag 0 and overlay hidden, the first tap shows it; a second tap calls
        // ItemGet(8), and if that returns true the flag turns 1 and this block no longer runs.
        if (selectedGameObject == touchObjects [0] && placeflagno == 0) {
            if (!bgDiffs[0].activeInHierarchy) {
                bgDiffs [0].SetActive (true);
            } else if (bgDiffs[0].activeInHierarchy && GameObject.Find ("itemController").GetComponent<itemController> ().ItemGet(8)) {
                // Reached only after ItemGet(8) has returned true.
                SoundController.Instance.PlaySE("haken");
                placeflagno = 1;
                // Stored immediately so the next StartPlace hides the overlay.
                placeFlag.Instance.save(placeno, placeflagno);
                bgDiffs [0].SetActive (false);
            }
        }
    }
}
