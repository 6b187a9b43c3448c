/*
 * Runs a location where item 9 is used. StartPlace shows the Objects group, reports the arrows and
 * reads this place's flag: at 0 it starts the looping heart1 sound, at 1 it shows both overlays.
 * Taps pair TouchDown with TouchUp on one object, arrows go to ChangePlace, and the center arrow
 * calls SEEND before leaving. In TouchAction, while the flag is 0, a tap on touchObjects[0] hides
 * the first overlay if it is shown; otherwise, when item 9 is selected, the item is used, the flag
 * becomes 1 and is saved, both overlays appear, and SEEND is called.
 */
using UnityEngine;
using UnityEngine.UI; 

public class place46 : MonoBehaviour {
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;

    /// <summary>
    /// Copy of placeFlagNo[placeno]: 0 before item 9 is used here, 1 after.
    /// </summary>
    int placeflagno;
    GameObject selectedGameObject = null;

    /// <summary>
    /// Two overlays; both are shown once the flag is 1.
    /// </summary>
    public GameObject[] bgDiffs;

    // Use this for initialization
    public void Init(){
        Objects.SetActive(false);
    }

    public void StartPlace(){
        Objects.SetActive(true);
        GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ArrowsActive(new bool[]{ArrowLeft!=null, ArrowCenter!=null, ArrowRight!=null});
        placeflagno = placeFlag.Instance.placeFlagNo[placeno];
        // The loop starts only while the flag is 0; SEEND is called when item 9 is used and on the
        // center-arrow exit, while the left and right arrows leave without it.
        if (placeflagno == 0) {
            SEController.LoopSe ("heart1", 1);
        } else if (placeflagno == 1) {
            // Restores the solved look on every visit after the item was used.
            bgDiffs[0].SetActive(true);
            bgDiffs[1].SetActive(true);
        }
    }

    public void EndPlace(){
        Objects.SetActive(false);
    }
    
    //タッチ開始
    public void TouchDown(Vector2 _touchpos){
        selectedGameObject = null;
        for (int i = 0; i < touchObjects.Length; i++) {
            // The last overlapping match is kept, and a touch in an arrow area below replaces it.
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
            // Press and release must both hit the same object for TouchAction to run.
            if (selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos)) {
                TouchAction ();
            }
        }
        
        //矢印時の処理
        if (ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains (_touchpos)) {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        } else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains (_touchpos)) {
            // Called before ChangePlace, on this exit only.
            SEController.SEEND ();
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        } else if (ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains (_touchpos)) {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        }
        
        selectedGameObject = null;
    }

    //タッチ時の処理
    void TouchAction(){
        // Example: flag 0 and bgDiffs[0] showing, a tap only hides it; with it hidden and item 9
        // selected, the next tap uses the item and sets the flag to 1, which stops this block.
        if (selectedGameObject == touchObjects [0] && placeflagno == 0) {
            if (bgDiffs[0].activeInHierarchy) {
                bgDiffs[0].SetActive(false);
            } else if (!bgDiffs[0].activeInHierarchy && itemController.selectItemno == 9) {
                // ItemUse runs only when selectItemno is exactly 9.
                GameObject.Find ("itemController").GetComponent<itemController> ().ItemUse (9);
                SoundController.Instance.PlaySE("tin");
                placeflagno = 1;
                // Saved so StartPlace shows both overlays on later visits.
                placeFlag.Instance.save(placeno, placeflagno);
                bgDiffs[0].SetActive(true);
                bgDiffs[1].SetActive(true);

                // Matches the SEEND on the center-arrow exit, called once the item has been used.
                SEController.SEEND ();
            }
        }

    }
}
