/*
 * Runs a location where item 9 is used, and which can also forward to place 48. StartPlace shows
 * the Objects group, reports the arrows, restores both overlays when this place's flag is 1, and
 * checks flag 29: at 1 it resets that flag to 0, turns gimmick touches off, and after 0.5 seconds
 * calls move48, which plays a sound and changes to place 48. Taps pair TouchDown with TouchUp on
 * one object. TouchAction on touchObjects[0] either hides the first overlay or, with item 9
 * selected, uses the item and saves flag 1.
 */
using UnityEngine;
using UnityEngine.UI; 

public class place47 : MonoBehaviour {
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;

    /// <summary>
    /// Copy of placeFlagNo[placeno]: 0 before the item is used, 1 after.
    /// </summary>
    int placeflagno;
    GameObject selectedGameObject = null;

    /// <summary>
    /// Two overlays, both shown once the flag is 1.
    /// </summary>
    public GameObject[] bgDiffs;

    // Use this for initialization
    public void Init(){
        Objects.SetActive(false);
    }

    public void StartPlace(){
        Objects.SetActive(true);
        GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ArrowsActive(new bool[]{ArrowLeft!=null, ArrowCenter!=null, ArrowRight!=null});
        // A saved flag 1 means item 9 was used: its overlays show again after a reload.
        placeflagno = placeFlag.Instance.placeFlagNo [placeno];
        if (placeflagno == 1) {
            bgDiffs[0].SetActive(true);
            bgDiffs[1].SetActive(true);
        }
        // Flag 29 at 1 causes a single jump: it is set back to 0 before the delay starts, so the
        // next visit stays here.
        if (placeFlag.Instance.placeFlagNo [29] == 1) {
            placeFlag.Instance.save (29, 0);
            // Gimmick touches are switched off for the wait before the move.
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().gimmicksTouchOn = false;
            // The target is named by a string, so it must match move48 exactly.
            Delay.StartDelay (gameObject, "move48", 0.5f);
        }
    }

    /// <summary>
    /// Reached only through the delay above, never from a touch.
    /// </summary>
    void move48(){
        SoundController.Instance.PlaySE ("fireworks2");
        // Uses the numeric ChangePlace, not an arrow object.
        GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (48);
    }

    public void EndPlace(){
        Objects.SetActive(false);
    }
    
    //タッチ開始
    public void TouchDown(Vector2 _touchpos){
        selectedGameObject = null;
        for (int i = 0; i < touchObjects.Length; i++) {
            // Later overlapping entries win, and the arrow checks below can override them.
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
            // A tap needs press and release on the same object.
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
        // Item 9 is used here only while the flag is 0.
        if (selectedGameObject == touchObjects [0] && placeflagno == 0) {
            // At flag 0, a tap while bgDiffs[0] is showing only hides it; a tap while it is hidden
            // uses item 9, but only if that item is selected.
            if (bgDiffs[0].activeInHierarchy) {
                bgDiffs[0].SetActive(false);
            } else if (!bgDiffs[0].activeInHierarchy && itemController.selectItemno == 9) {
                // The item is used before the flag changes.
                GameObject.Find ("itemController").GetComponent<itemController> ().ItemUse (9);
                placeflagno = 1;
                // Saved so StartPlace shows both overlays on later visits.
                placeFlag.Instance.save(placeno, placeflagno);
                bgDiffs[0].SetActive(true);
                bgDiffs[1].SetActive(true);
            }
        }

    }
}
