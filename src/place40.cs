/*
 * Runs a location screen where item 1 is placed on the first touch object. The first tap reveals
 * the first background diff. A tap while the diff is shown and item 1 is selected spends the item,
 * plays a sound, saves flag 1 and hides the diff. StartPlace loads the saved flag, plays a sound
 * effect while it is 0 and hides the diff when it is 1. TouchDown stores the pressed object or
 * arrow, and TouchUp acts only when the release lands on that same target, then clears it.
 */
using UnityEngine;

public class place40 : MonoBehaviour
{
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;

    /// <summary>
    /// Mirror of the saved flag for this placeno. StartPlace must run first so that TouchAction
    /// sees the right value.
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

        // The sound plays only while this location's flag is 0.
        if (placeflagno == 0)
        {
            SoundController.Instance.PlaySE("water-throw-stone2");
        }
        // This restores the finished state on return visits, because the diff is hidden once the
        // item has been used.
        if (placeflagno == 1)
        {
            bgDiffs[0].SetActive(false);
        }
    }

    public void EndPlace()
    {
        Objects.SetActive(false);
    }

    public void TouchDown(Vector2 _touchpos)
    {
        selectedGameObject = null;

        // Overlapping rects resolve to the last match, and arrows checked below take priority.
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
            // Sliding off the object before release cancels the tap.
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

        selectedGameObject = null;
    }

    private void TouchAction()
    {
        //タッチした置いて置ける所
        if (selectedGameObject == touchObjects[0] && placeflagno == 0)
        {
            if (!bgDiffs[0].activeInHierarchy)
            {
                bgDiffs[0].SetActive(true);
            }
            else if (bgDiffs[0].activeInHierarchy && itemController.selectItemno == 1)
            {
                GameObject.Find("itemController").GetComponent<itemController>().ItemUse(1);

                SoundController.Instance.PlaySE("tin");

                // The flag is saved immediately so the action cannot repeat, because TouchAction
                // ignores taps once the flag is 1.
                placeflagno = 1;
                placeFlag.Instance.save(placeno, placeflagno);
                bgDiffs[0].SetActive(false);
            }
        }
    }
}
