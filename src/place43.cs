/*
 * Controls a single location. Init and EndPlace hide the Objects group, while StartPlace shows it
 * and reports to the scene controller which of the three arrows are set. A tap is split across
 * TouchDown, which picks the object under the finger, and TouchUp, which acts only when the finger
 * lifts over that same object. Arrows lead to ChangePlace; touch objects lead to TouchAction,
 * which is empty in this location.
 */
using UnityEngine;
using UnityEngine.UI; 

public class place43 : MonoBehaviour {
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;

    int placeflagno;
    /// <summary>
    /// Holds the object pressed in TouchDown until TouchUp resets it; it is null when the press hit
    /// nothing.
    /// </summary>
    GameObject selectedGameObject = null;
    
    // Use this for initialization
    public void Init(){
        Objects.SetActive(false);
    }

    public void StartPlace(){
        Objects.SetActive(true);
        // An unassigned arrow gives false, so the controller learns which of left, center and
        // right this location has.
        GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ArrowsActive(new bool[]{ArrowLeft!=null, ArrowCenter!=null, ArrowRight!=null});
    }

    public void EndPlace(){
        Objects.SetActive(false);
    }
    
    //タッチ開始
    public void TouchDown(Vector2 _touchpos){
        selectedGameObject = null;
        // Each match overwrites the previous one, so among overlapping objects the one later in
        // the array wins.
        for (int i = 0; i < touchObjects.Length; i++) {
            if (UseMeth.GameObjectRectBool(touchObjects[i], _touchpos)) {
                selectedGameObject = touchObjects[i];
            }
        }

        //矢印時の処理
        if (ArrowLeft != null && gamesceneDisplayController.arrowLeftArea.Contains (_touchpos)) {
            // This check runs after the loop, so an arrow area beats a touch object under the same
            // point.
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
            // The release must land on the very object that was pressed.
            if (selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos)) {
                TouchAction ();
            }
        }
        
        //矢印時の処理
        if (ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains (_touchpos)) {
            // The arrow object is passed on as it is.
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        } else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains (_touchpos)) {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        } else if (ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains (_touchpos)) {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        }
        
        // Reset after every release, whether or not anything fired.
        selectedGameObject = null;
    }

    //タッチ時の処理
    void TouchAction(){
    }
}
