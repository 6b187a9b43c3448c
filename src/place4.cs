/*
 * Runs a location screen whose touch objects lead straight to other places by number instead of
 * changing state. The first goes to place 1, the second goes to place 14 only once the flag stored
 * at index 99 is above 0, and the third goes to place 0. StartPlace only shows the object group
 * and reports the arrows; no flag for this location is loaded. Press and release must hit the same
 * object before a move happens.
 */
using UnityEngine;

public class place4 : MonoBehaviour
{
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;

    private int placeflagno;
    private GameObject selectedGameObject;

    public GameObject[] bgDiffs;

    public void Init()
    {
        Objects.SetActive(false);
    }

    public void StartPlace()
    {
        Objects.SetActive(true);

        GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] { ArrowLeft != null, ArrowCenter != null, ArrowRight != null });
    }

    public void EndPlace()
    {
        Objects.SetActive(false);
    }

    public void TouchDown(Vector2 _touchpos)
    {
        selectedGameObject = null;

        // The last matching rect wins when objects overlap, and an arrow hit checked below
        // overrides it.
        for (int i = 0; i < touchObjects.Length; i++)
        {
            if (UseMeth.GameObjectRectBool(touchObjects[i], _touchpos))
            {
                selectedGameObject = touchObjects[i];
            }
        }

        //画面の矢印オブジェクトにタッチしていたら記憶
        if (ArrowLeft != null && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
        {
            selectedGameObject = ArrowLeft;
        }
        else if (ArrowCenter != null && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
        {
            selectedGameObject = ArrowCenter;
        }
        else if (ArrowRight != null && gamesceneDisplayController.arrowRightArea.Contains(_touchpos))
        {
            selectedGameObject = ArrowRight;
        }
    }

    public void TouchMove(Vector2 _touchpos)
    {
    }

    public void TouchUp(Vector2 _touchpos)
    {
        for (int i = 0; i < touchObjects.Length; i++)
        {
            // TouchAction can call ChangePlace here, and the arrow chain below still runs
            // afterwards. Each one fires only for its own selected target.
            if (selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos))
            {
                TouchAction();
            }
        }

        //画面の矢印オブジェクトにタッチしていたらプレイス変更
        if (ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
        }
        else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
        }
        else if (ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains(_touchpos))
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
        }

        // The selection is cleared after each release, so the next tap needs its own TouchDown.
        selectedGameObject = null;
    }

    private void TouchAction()
    {
        //タッチした机に
        if (selectedGameObject == touchObjects[0])
        {
            // This uses the int overload of ChangePlace, which jumps to a place by number instead
            // of going through an arrow object.
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(1);
        }
        //タッチした資料棚へ(ゲット済みでしか出来ない)
        else if (selectedGameObject == touchObjects[1] && placeFlag.Instance.placeFlagNo[99] > 0)
        {
            // This tap is gated by another location's saved flag. While index 99 is 0, tapping
            // this object does nothing.
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(14);
        }
        //タッチした机からPC画面へ(テロップポップの方に切り替わる)
        else if (selectedGameObject == touchObjects[2])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(0);
        }
    }
}
