/*
 * Drives one location screen: StartPlace shows its object group, tells the scene controller which
 * of the three arrows exist and loads this location's saved flag. TouchDown and TouchUp together
 * treat a press and release on the same object as a tap. A tap on the first touch object while the
 * flag is 0 and item 3 is selected spends that item, plays a sound, saves flag 1 and shows the
 * first background diff. StartPlace shows that diff again on later visits. Init and EndPlace hide
 * the group.
 */
using UnityEngine;

public class place36 : MonoBehaviour
{
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;

    /// <summary>
    /// Cached copy of this location's saved flag, which becomes 1 once the item has been used.
    /// StartPlace must run before any tap so that TouchAction sees the current value.
    /// </summary>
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
        placeflagno = placeFlag.Instance.placeFlagNo[placeno];

        if (placeflagno == 1)
        {
            bgDiffs[0].SetActive(true);
        }
    }

    public void EndPlace()
    {
        Objects.SetActive(false);
    }

    public void TouchDown(Vector2 _touchpos)
    {
        selectedGameObject = null;

        // There is no break, so when touch rects overlap the last matching entry in touchObjects
        // wins.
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
            // Arrow areas are checked after the objects, so a press on an arrow overrides any
            // object under the same point.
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
            // This fires only when press and release land on the same object, so sliding off
            // before release cancels the tap.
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

        // The selection is cleared so that a later TouchUp without a fresh TouchDown cannot replay
        // it.
        selectedGameObject = null;
    }

    private void TouchAction()
    {
        //タッチした木
        if (selectedGameObject == touchObjects[0] && placeflagno == 0)
        {
            //正しくディフUIで表示されている木にタッチ⇒ディフをとる
            if (bgDiffs[0].activeInHierarchy)
            {
                // While the flag is 0 and the diff is already visible, a tap only hides the diff
                // again and no item is spent.
                bgDiffs[0].SetActive(false);
            }
            //木ディフを探してる
            else if (!bgDiffs[0].activeInHierarchy && itemController.selectItemno == 3)
            {
                GameObject.Find("itemController").GetComponent<itemController>().ItemUse(3);

                SoundController.Instance.PlaySE("tin");

                placeflagno = 1;
                placeFlag.Instance.save(placeno, placeflagno);
                bgDiffs[0].SetActive(true);
            }
        }
    }
}
