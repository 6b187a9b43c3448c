/*
 * Runs a room whose objects only move the player elsewhere. StartPlace turns on background pieces
 * based on flags 95, 96, 97 and 99, and starts a looping knock sound while flag 22 is not 2.
 * Presses and releases are matched on the same object or arrow, as in the other rooms. TouchAction
 * sends touchObjects[0] to [3] to other places. OpenDoor plays a door sound and shows a one-time
 * picture built from bathroomopensprite.
 */
using UnityEngine;
using UnityEngine.UI;
public class place21 : MonoBehaviour
{
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;
    public Sprite bathroomopensprite;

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
		placeflagno = placeFlag.Instance.placeFlagNo[placeno];
        // Each of these checks only turns a piece on; none of them hides one.
        if (placeFlag.Instance.placeFlagNo[97] > 0)
        {
            bgDiffs[2].SetActive(true);
        }
        if (placeFlag.Instance.placeFlagNo[96] > 0)
        {
            bgDiffs[0].SetActive(true);
        }
        if (placeFlag.Instance.placeFlagNo[95] > 0)
        {
            bgDiffs[1].SetActive(true);
        }
        if (placeFlag.Instance.placeFlagNo[99] > 0)
        {
            bgDiffs[3].SetActive(true);
            bgDiffs[4].SetActive(true);
        }
        // This must come after the flag 99 check: at step 7, bgDiffs[4] is hidden again while
        // bgDiffs[3] stays shown.
        if (placeflagno == 7)
        {
            bgDiffs[4].SetActive(false);
        }

        if (placeFlag.Instance.placeFlagNo[22] != 2)
        {
            // The loop plays at half volume here; place22 starts the same loop at full volume.
            SEController.LoopSe("door-dondon1", 0.5f);
        }
    }

    public void EndPlace()
    {
        Objects.SetActive(false);
    }

    public void TouchDown(Vector2 _touchpos)
    {
        selectedGameObject = null;
        // Objects are tested whether active or not, and the last hit in array order wins. The
        // arrows checked below override them.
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
        if (ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(selectedGameObject);
        }
        else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
        {
            // In this room, only the center arrow and touchObjects[0] call SEEND. The other exits
            // leave the loop playing.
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
        // touchObjects[1] and [2] both lead to place 7. Indices past 3 do nothing.
        if (selectedGameObject == touchObjects[0])
        {
            SEController.SEEND();
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(15);
        }
        else if (selectedGameObject == touchObjects[1])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(7);
        }
        else if (selectedGameObject == touchObjects[2])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(7);
        }
        else if (selectedGameObject == touchObjects[3])
        {
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(22);
        }
    }
	void OpenDoor()
	{
        SoundController.Instance.PlaySE("door_01_knob");
		// The string passed to CreatePicture matches the name of EndOneTimePicture below, which
		// has an empty body.
		PlacePictureOneTime.CreatePicture(bathroomopensprite, "Background", 20, Camera.main.transform.position, 2, gameObject, "EndOneTimePicture");
    }
    void EndOneTimePicture()
    {

    }
}
