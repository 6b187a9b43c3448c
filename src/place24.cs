/*
 * Runs a plain navigation room with no flags or overlays. touchObjects[0] leads to place 17 and
 * touchObjects[1] leads to place 45. The arrows pass themselves to ChangePlace. A tap counts only
 * when the press and the release hit the same target.
 */
using UnityEngine;
using UnityEngine.UI;
public class place24 : MonoBehaviour
{
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;
    private int placeflagno;
    private GameObject selectedGameObject;

    public void Init()
    {
        Objects.SetActive(false);
    }

    public void StartPlace()
    {
        Objects.SetActive(true);
		// Each arrow slot is enabled only when its field is assigned.
		GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] { ArrowLeft != null, ArrowCenter != null, ArrowRight != null });
    }

    public void EndPlace()
    {
        Objects.SetActive(false);
    }

    public void TouchDown(Vector2 _touchpos)
    {
        selectedGameObject = null;
        // Objects are tested whether active or not, and the last hit wins. An arrow area at the
        // same point replaces the selection.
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
            // The press and the release must land on the same object before TouchAction runs.
            if (selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos))
            {
                TouchAction();
            }
        }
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
        // Cleared after each release, so the next gesture starts from nothing.
        selectedGameObject = null;
    }

    void TouchAction()
    {
        // Only the first two objects have actions; any others do nothing.
        if (selectedGameObject == touchObjects[0])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(17);
        }
        else if (selectedGameObject == touchObjects[1])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(45);
        }
    }
}
