/*
 * Runs a locked-door room as a small state machine on placeflagno. At step 0, a tap on
 * touchObjects[0] shows the first-visit overlays bgDiffs[1] and [2]. At step 1, taps reveal
 * bgDiffs[0] and then wait for item 7. At step 2, a tap opens the door to place 44. A knock sound
 * loops while the step is not 2; SEEND stops it on unlocking, on going through the door, and on
 * leaving by the left or center arrow.
 */
using UnityEngine;
using UnityEngine.UI;
public class place22 : MonoBehaviour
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
		GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] { ArrowLeft != null, ArrowCenter != null, ArrowRight != null });
		placeflagno = placeFlag.Instance.placeFlagNo[placeno];
        // The same check as in place21 on this room's flag. The knocking plays at full volume here.
        if (placeflagno != 2)
        {
            SEController.LoopSe("door-dondon1", 1);
        }
    }

    public void EndPlace()
    {
        Objects.SetActive(false);
    }

    public void TouchDown(Vector2 _touchpos)
    {
        selectedGameObject = null;
        // Every touchObject is hit-tested whether active or not. The last hit wins, and any arrow
        // area overrides it.
        for (int i = 0; i < touchObjects.Length; i++)
        {
            if (UseMeth.GameObjectRectBool(touchObjects[i], _touchpos))
            {
                selectedGameObject = touchObjects[i];
            }
        }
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
            if (selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos))
            {
                TouchAction();
            }
        }
        // The left and center arrows stop the loop before leaving; the right arrow does not.
        if (ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
        {
            SEController.SEEND();
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
        }
        else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
        {
            SEController.SEEND();
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
        }
        else if (ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains(_touchpos))
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
        }
        selectedGameObject = null;
    }

    void TouchAction()
    {
        // Step 0 to 1 on the first tap: shows both overlays, sets the memo preference and saves
        // the new step.
        if (selectedGameObject == touchObjects[0] && placeflagno == 0)
        {
            bgDiffs[1].SetActive(true);
            bgDiffs[2].SetActive(true);
            PlayerPrefs.SetString("memobool5", "true");
            SoundController.Instance.PlaySE("mystery3");
            placeflagno = 1;
            placeFlag.Instance.save(placeno, placeflagno);
        }
        else if (selectedGameObject == touchObjects[0] && placeflagno == 1)
        {
            // At step 1 the first tap only reveals bgDiffs[0]. The item is checked on a later tap
            // while bgDiffs[0] is shown.
            if (!bgDiffs[0].activeInHierarchy)
            {
                bgDiffs[0].SetActive(true);
            }
            else if (bgDiffs[0].activeInHierarchy)
            {
                // With item 7 selected, the item is used, step 2 is saved and the loop is stopped.
                // Because StartPlace checks for step 2, the loop does not restart on later visits.
                if (itemController.selectItemno == 7)
                {
                    GameObject.Find("itemController").GetComponent<itemController>().ItemUse(7);
                    SoundController.Instance.PlaySE("key-in1");
                    SoundController.Instance.PlaySE("tin");
                    placeflagno = 2;
                    placeFlag.Instance.save(placeno, placeflagno);
                    bgDiffs[0].SetActive(false);
                    SEController.SEEND();
                }
            }
        }
        else if (selectedGameObject == touchObjects[0] && placeflagno == 2)
        {
            // At step 2 a tap on the door leaves for place 44, stopping the loop first.
            SoundController.Instance.PlaySE("door-old-open1");
            SEController.SEEND();
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(44);
        }
        else if (selectedGameObject == touchObjects[1])
        {
            // Dismisses the first-visit overlays by hiding them and this tap target. The step does
            // not change.
            bgDiffs[1].SetActive(false);
            bgDiffs[2].SetActive(false);
            touchObjects[1].SetActive(false);
        }
    }
}
