/*
 * Runs one location of the scene. Init hides its Objects group, StartPlace shows it and tells the
 * scene controller which arrows exist, and EndPlace hides it again. Input works as a tap:
 * TouchDown records what lies under the finger, and TouchUp acts only if the release lands on that
 * same object. Arrow taps go to the scene controller's ChangePlace; tapping a touch object reaches
 * TouchAction, which has no body here.
 */
using UnityEngine;
using UnityEngine.UI; 

public class place42 : MonoBehaviour {
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;

    int placeflagno;
    /// <summary>
    /// Set by TouchDown and read by TouchUp; null means the press hit nothing.
    /// </summary>
    GameObject selectedGameObject = null;
    
    // Use this for initialization
    public void Init(){
        Objects.SetActive(false);
    }

    public void StartPlace(){
        Objects.SetActive(true);
        // One flag per arrow in left, center, right order, true only where an arrow is assigned.
        GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ArrowsActive(new bool[]{ArrowLeft!=null, ArrowCenter!=null, ArrowRight!=null});
    }

    public void EndPlace(){
        Objects.SetActive(false);
    }
    
    //タッチ開始
    public void TouchDown(Vector2 _touchpos){
        selectedGameObject = null;
        // If touch objects overlap, the loop keeps the last match in the array.
        for (int i = 0; i < touchObjects.Length; i++) {
            if (UseMeth.GameObjectRectBool(touchObjects[i], _touchpos)) {
                selectedGameObject = touchObjects[i];
            }
        }

        //矢印時の処理
        if (ArrowLeft != null && gamesceneDisplayController.arrowLeftArea.Contains (_touchpos)) {
            // Arrow areas are tested after the loop, so a touch inside one overrides any object
            // found there; only the first matching arrow is taken.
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
            // Sliding off the pressed object before lifting cancels the tap.
            if (selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos)) {
                TouchAction ();
            }
        }
        
        //矢印時の処理
        if (ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains (_touchpos)) {
            // ChangePlace receives the tapped arrow object itself.
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        } else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains (_touchpos)) {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        } else if (ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains (_touchpos)) {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        }
        
        // Cleared so a later release without a new press does nothing.
        selectedGameObject = null;
    }

    //タッチ時の処理
    void TouchAction(){
    }
}
