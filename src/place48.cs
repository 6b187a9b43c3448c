/*
 * Runs a location built around a dialog. StartPlace turns gimmick touches off, fades out fear1 and
 * opens the dialog after 0.5 seconds. DialogCreate counts how many listed places hold their solved
 * flag, adding one if place 20's flag is above 0, and passes that count to the GimmicksDialog on
 * bgDiffs[1], with DialogEnd as its callback. On success DialogEnd stores this place's flag as 2
 * and sets flag 29 to 2; on failure it sends play to a random place. A tap on touchObjects[0] at
 * flag 2 yields item 12 and flag 3, after which touchObjects[1] leads to place 47.
 */
using UnityEngine;
using UnityEngine.UI; 

public class place48 : MonoBehaviour {
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;

    /// <summary>
    /// StartPlace does not load this from placeFlag; only DialogEnd and TouchAction change it, and
    /// it starts at 0 in a new instance.
    /// </summary>
    int placeflagno;
    GameObject selectedGameObject = null;

    /// <summary>
    /// Index 0 is the overlay shown after success, and index 1 carries the GimmicksDialog
    /// component.
    /// </summary>
    public GameObject[] bgDiffs;

    // Use this for initialization
    public void Init(){
        Objects.SetActive(false);
    }

    public void StartPlace(){
        Objects.SetActive(true);
        GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ArrowsActive(new bool[]{ArrowLeft!=null, ArrowCenter!=null, ArrowRight!=null});
        // Turned off before the delayed dialog opens.
        GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().gimmicksTouchOn = false;
        // DialogCreate is named by a string and runs 0.5 seconds after entry.
        Delay.StartDelay (gameObject, "DialogCreate", 0.5f);
        SEController.FadeOUTSe("fear1", 1, 5);
    }

    public void EndPlace(){
        Objects.SetActive(false);
    }
    
    //タッチ開始
    public void TouchDown(Vector2 _touchpos){
        selectedGameObject = null;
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
        // touchObjects[1] reopens the dialog until the flag reaches 3, after which it returns to
        // place 47.
        if (selectedGameObject == touchObjects [1]) {
            if (placeflagno == 3) {
                GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (47);
            } else {
                // Recounts and reopens the dialog the same way as on entry.
                DialogCreate();
            }
        } else if (selectedGameObject == touchObjects [0] && placeflagno == 2) {
            // Only at flag 2, reached through a successful dialog, does touchObjects[0] give item
            // 12 and move the flag to 3.
            SoundController.Instance.PlaySE("haken");
            GameObject.Find ("itemController").GetComponent<itemController> ().ItemGet (12);
            bgDiffs [0].SetActive (false);
            placeflagno = 3;
            placeFlag.Instance.save (placeno, placeflagno);
        }
    }

    void DialogEnd(bool success){
        if (success) {
            placeflagno = 1;
            placeFlag.Instance.save (placeno, placeflagno);
            // Sets another place's flag, index 29, to 2.
            placeFlag.Instance.save (29, 2);
            SoundController.Instance.PlaySE("tin");
            bgDiffs [0].SetActive (true);
            // The saved value ends at 2, the state TouchAction waits for before giving item 12.
            placeflagno = 2;
            placeFlag.Instance.save (placeno, placeflagno);
        } else {
            int[] movenos = new int[]{ 4, 6,9,21 };
            // Random.Range with int bounds excludes the upper bound, so randno is 0 to 3; for
            // example, 2 picks place 9.
            int randno = Random.Range (0, movenos.Length);
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (movenos [randno]);
        }
    }

    void DialogCreate(){
        int successno = 0;
        // Pairs by index with solvedFlagnos: 31 counts at 2, 36 at 1, 46 at 1, 22 at 2, 40 at 1
        // and 48 at 1, so with the place 20 check successno runs from 0 to 7.
        int[] placenos = new int[]{ 31, 36,46,22,40,48 };
        int[] solvedFlagnos = new int[]{ 2, 1, 1,2,1,1 };
        for (int i = 0; i < solvedFlagnos.Length; i++) {
            // An exact match is required; place 31 at flag 1, for instance, adds nothing.
            if (placeFlag.Instance.placeFlagNo [placenos [i]] == solvedFlagnos [i]) {
                successno++;
            }
        }
        if (placeFlag.Instance.placeFlagNo [20] > 0) {
            successno++;
        }
        // Example: place 31 at 2, place 46 at 1 and place 20 at 3 give successno 3.
        bgDiffs [1].GetComponent<GimmicksDialog> ().succesnos [0] = successno;
        // DialogEnd is named by a string and receives the dialog's result as its bool.
        bgDiffs [1].GetComponent<GimmicksDialog> ().GimmicksDialogStart (gameObject, "DialogEnd");
    }
}
