/*
 * Runs a room that only navigates. StartPlace shows bgDiffs[0] once flag 40 is above 0. A tap on
 * touchObjects[0] to [4] moves to places 39 to 43. As in the other rooms, the press and the
 * release must hit the same object or arrow.
 */
using UnityEngine;
using UnityEngine.UI;
public class place23 : MonoBehaviour
{
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;
    public GameObject[] bgDiffs;
	private int placeflagno;
    private GameObject selectedGameObject;

    public void Init()
    {
        Objects.SetActive(false);
    }

    public void StartPlace()
    {
        Objects.SetActive(true);
		GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] { ArrowLeft != null, ArrowCenter != null, ArrowRight != null });
        // This only turns the piece on. When flag 40 is 0, the piece keeps whatever state it
        // already has.
        if (placeFlag.Instance.placeFlagNo[40] > 0)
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
        // Every touchObject is tested whether active or not. The last hit in array order wins, and
        // arrow areas checked below override it.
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
        // TouchAction runs only when the release is inside the object chosen on press.
        for (int i = 0; i < touchObjects.Length; i++)
        {
            if (selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos))
            {
                TouchAction();
            }
        }
        // Arrows need both the press and the release inside their area. The arrow object itself is
        // passed to ChangePlace.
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
        // Reset so that a release with no matching press does nothing.
        selectedGameObject = null;
    }

    void TouchAction()
    {
        // Index i leads to place 39 + i; for example, touchObjects[2] leads to place 41. Objects
        // past index 4 do nothing.
        if (selectedGameObject == touchObjects[0])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(39);
        }
        else if (selectedGameObject == touchObjects[1])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(40);
        }
        else if (selectedGameObject == touchObjects[2])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(41);
        }
        else if (selectedGameObject == touchObjects[3])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(42);
        }
        else if (selectedGameObject == touchObjects[4])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(43);
        }
    }
}
