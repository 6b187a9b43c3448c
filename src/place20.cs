/*
 * Runs one room of the game scene. StartPlace rebuilds the room's overlays from saved placeFlag
 * values. TouchDown records which object a press landed on, and TouchUp acts only if the release
 * lands on that same object: it calls TouchAction for a room object, or ChangePlace for an arrow.
 * TouchAction moves this room's step, placeflagno, through 0 to 4 and sets shared flags, using the
 * item selected in itemController. Until flag 120 is 1 the room hit-tests touchObjects, and after
 * that it uses touch2OBjs. While bgDiffs[8] is shown it is the only room object that can be
 * tapped, and a tap on it hides it.
 */
using UnityEngine;
using UnityEngine.UI;
public class place20 : MonoBehaviour
{
    public int placeno;
    public GameObject[] touchObjects;
    public GameObject[] touch2OBjs;
    public GameObject ArrowLeft;
    public GameObject ArrowCenter;
    public GameObject ArrowRight;
    public GameObject Objects;
	/// <summary>
	/// Cached copy of this room's saved step. StartPlace reads it, and TouchAction writes it back
	/// through placeFlag.Instance.save whenever it changes.
	/// </summary>
	private int placeflagno;
    /// <summary>
    /// Object hit on press. TouchUp compares the release against it and then clears it, so a press
    /// that slides onto another object does nothing.
    /// </summary>
    private GameObject selectedGameObject;
    /// <summary>
    /// This class indexes bgDiffs from 0 to 8, so the array needs at least nine entries.
    /// </summary>
    public GameObject[] bgDiffs;

    public void Init()
    {
        Objects.SetActive(false);
    }

    public void StartPlace()
    {
        Objects.SetActive(true);
		// ArrowsActive gets one bool per arrow slot, true where that arrow field is assigned.
		GameObject.Find ("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] { ArrowLeft != null, ArrowCenter != null, ArrowRight != null });
		placeflagno = placeFlag.Instance.placeFlagNo[placeno];
        // The overlay bgDiffs[8] is hidden on every entry, even if it was shown when the player
        // left.
        bgDiffs[8].SetActive(false);
        // Step 0 is not saved here, so the overlays, the memo preference and the sound repeat on
        // each visit until touchObjects[5] is tapped.
        if (placeflagno == 0)
        {
            bgDiffs[6].SetActive(true);
            bgDiffs[7].SetActive(true);
            PlayerPrefs.SetString("memobool7", "true");
            SoundController.Instance.PlaySE("mystery3");
        }
        // These two checks are ordered. At step 2, bgDiffs[5] stays shown. At step 3 or 4 both
        // checks pass, so bgDiffs[0] and bgDiffs[5] both end hidden.
        if (placeflagno >= 2)
        {
            bgDiffs[0].SetActive(false);
            bgDiffs[5].SetActive(true);
        }
        if (placeflagno >= 3)
        {
            bgDiffs[5].SetActive(false);
        }
        // When flag 120 is 1, all four pieces are hidden at once. Otherwise each i from 1 to 4 is
        // hidden when flag 130+i is 1; for example, bgDiffs[3] follows flag 133.
        if (placeFlag.Instance.placeFlagNo[120] == 1)
        {
            bgDiffs[1].SetActive(false);
            bgDiffs[2].SetActive(false);
            bgDiffs[3].SetActive(false);
            bgDiffs[4].SetActive(false);
        }
        for (int i = 1; i < 5; i++)
        {
            if (placeFlag.Instance.placeFlagNo[130+i] == 1)
            {
                bgDiffs[i].SetActive(false);
            }
        }
    }

    public void EndPlace()
    {
        Objects.SetActive(false);
    }

    public void TouchDown(Vector2 _touchpos)
    {
        selectedGameObject = null;

        // While the overlay is up, no other room object can be selected, but the arrows below are
        // still checked.
        if (bgDiffs[8].activeInHierarchy)
        {
            if (UseMeth.GameObjectRectBool(bgDiffs[8],_touchpos))
            {
                selectedGameObject = bgDiffs[8];
            }
        }
        else{
            if (placeFlag.Instance.placeFlagNo[120] == 0)
            {
                // Only active touchObjects count. If several overlap the point, the last one in
                // array order wins.
                for (int i = 0; i < touchObjects.Length; i++){
                    if(touchObjects[i].activeInHierarchy && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos)){
                            selectedGameObject = touchObjects[i];
                    }
                }
            }
            else
            {
                // Unlike the loop above, these objects are hit-tested whether they are active or
                // not.
                for (int i = 0; i < touch2OBjs.Length; i++)
                {
                    if (UseMeth.GameObjectRectBool(touch2OBjs[i], _touchpos))
                    {
                        selectedGameObject = touch2OBjs[i];
                    }
                }
            }
        }

        // Arrows are tested last, so an arrow area overrides any object hit at the same point.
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
        if (bgDiffs[8].activeInHierarchy)
        {
            // This uses the same branching as TouchDown, so the release is only matched against
            // objects from the mode the room is in now.
            if (selectedGameObject == bgDiffs[8] && UseMeth.GameObjectRectBool(bgDiffs[8], _touchpos))
            {
                TouchAction();
            }
        }
        else
        {

            if (placeFlag.Instance.placeFlagNo[120] == 0)
            {
                for (int i = 0; i < touchObjects.Length; i++)
                {
                    if(selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i] , _touchpos))
                    {
                        Debug.Log (touchObjects[i]);
                        TouchAction();
                    }
                }
            }
            else
            {
                for (int i = 0; i < touch2OBjs.Length; i++)
                {
                    if (selectedGameObject == touch2OBjs[i] && UseMeth.GameObjectRectBool(touch2OBjs[i], _touchpos))
                    {
                        TouchAction();
                    }
                }
            }
        }

        // Each arrow needs both the press and the release inside its area. ChangePlace receives
        // the arrow object itself.
        if (ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
        {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        }
        else if (ArrowCenter != null && selectedGameObject == ArrowCenter && gamesceneDisplayController.arrowCenterArea.Contains(_touchpos))
        {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        }
        else if (ArrowRight != null && selectedGameObject == ArrowRight && gamesceneDisplayController.arrowRightArea.Contains(_touchpos))
        {
            GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().ChangePlace (selectedGameObject);
        }
        // Cleared so that a later TouchUp without a new TouchDown does nothing.
        selectedGameObject = null;
    }

    /// <summary>
    /// Called from TouchUp with selectedGameObject set. If the overlay bgDiffs[8] is shown, the
    /// else branch at the end closes it. Otherwise the step logic below runs.
    /// </summary>
    void TouchAction()
    {
		if (!bgDiffs[8].activeInHierarchy) 
		{
            Debug.Log(selectedGameObject);
            // Step 0 to 1: tapping touchObjects[5] while bgDiffs[6] is shown hides both
            // first-visit overlays and saves step 1.
            if (bgDiffs[6].activeInHierarchy && selectedGameObject == touchObjects[5]){
                bgDiffs[6].SetActive(false);
                bgDiffs[7].SetActive(false);
                placeflagno = 1;
                placeFlag.Instance.save(placeno, placeflagno);
                SoundController.Instance.PlaySE("tin");
            }
            else if(!bgDiffs[6].activeInHierarchy)
            {
                // With item 11 selected, the first stage of touchObjects[0] swaps bgDiffs[0] for
                // bgDiffs[5] and saves step 2 and flag 130. A later tap while bgDiffs[5] is shown
                // saves step 3, but only if ItemGet(10) returns true.
                if (selectedGameObject == touchObjects[0])
                {
                    if (bgDiffs[0].activeInHierarchy)
                    {
			            if (itemController.selectItemno == 11) 
			            {
				            GameObject.Find ("itemController").GetComponent<itemController> ().ItemUse (11);
                            placeflagno = 2;
                            placeFlag.Instance.save(placeno, placeflagno);
                            bgDiffs[0].SetActive(false);
                            bgDiffs[5].SetActive(true);
                            placeFlag.Instance.save(130, 1);
			            }
                    }
                    else if (bgDiffs[5].activeInHierarchy)
                    {
                        if (GameObject.Find("itemController").GetComponent<itemController>().ItemGet(10))
                        {
                            SoundController.Instance.PlaySE("haken");
                            placeflagno = 3;
                            placeFlag.Instance.save(placeno, placeflagno);
                            bgDiffs[5].SetActive(false);
                        }
                        
                    }
                }

                // This is not an else of the block above, so the same tap can reach it. cnt counts
                // spots 1 to 4 that are already hidden, plus any cleared now with item 8. For
                // example, three already hidden and the fourth tapped with item 8 gives 3 + 1 = 4,
                // which saves flag 120.
                if(placeflagno != 0 && placeFlag.Instance.placeFlagNo[120] == 0)
                {
                    int cnt = 0;
                    for (int i = 1; i < 5; i++)
                    {
                        if (bgDiffs[i].activeInHierarchy)
                        {
                            if (selectedGameObject == touchObjects[i])
                            {
                                if (itemController.selectItemno == 8)
                                {
                                    touchObjects[i].SetActive(false);
                                    bgDiffs[i].SetActive(false);
                                    placeFlag.Instance.save(130 + i, 1);
                                    cnt++;
                                }
                            }
                        }
                        else
                        {
                            cnt++;
                        }
                    }

                    // Setting flag 120 only changes which array TouchDown and TouchUp use,
                    // starting with the next press. The else-if below is not reached in this same
                    // call.
                    if (cnt == 4)
                    {
                        placeFlag.Instance.save(120, 1);
                    }
                    
                }
                else if(placeFlag.Instance.placeFlagNo[120] == 1)
                {
                    // Using item 10 on touch2OBjs[1] saves step 4 before the six-flag check runs.
                    // Once the step is 4, later taps repeat the check without needing the item. If
                    // any of the six flags differs, the overlay bgDiffs[8] is shown and the knock
                    // sound plays.
                    if(selectedGameObject == touch2OBjs[1] )
                    {
                        if( itemController.selectItemno == 10 && placeflagno != 4){
                            placeflagno = 4;
                            placeFlag.Instance.save(placeno, placeflagno);
                            GameObject.Find ("itemController").GetComponent<itemController> ().ItemUse (10);
                            SoundController.Instance.PlaySE ("key-in1");
                            if(placeFlag.Instance.placeFlagNo[31] == 2 && placeFlag.Instance.placeFlagNo[36] == 1 && placeFlag.Instance.placeFlagNo[46] == 1 && placeFlag.Instance.placeFlagNo[22]==2 && placeFlag.Instance.placeFlagNo[40] == 1 && placeFlag.Instance.placeFlagNo[48] == 3)
                            {
                                Debug.Log("clear");
                                GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().GameClear();
                            }else{
							    bgDiffs[8].SetActive(true);
							    SoundController.Instance.PlaySE("door-dondon1");
                            }
						}else if(placeflagno == 4){
                            if(placeFlag.Instance.placeFlagNo[31] == 2 && placeFlag.Instance.placeFlagNo[36] == 1 && placeFlag.Instance.placeFlagNo[46] == 1 && placeFlag.Instance.placeFlagNo[22]==2 && placeFlag.Instance.placeFlagNo[40] == 1 && placeFlag.Instance.placeFlagNo[48] == 3)
                            {
                                Debug.Log("clear");
                                GameObject.Find ("gamesceneController").GetComponent<gamesceneController> ().GameClear();
                            }else{
							    SoundController.Instance.PlaySE("door-dondon1");
							    bgDiffs[8].SetActive(true);
                            }
						}
                    }
                }


            }
		} 
		else 
		{
			// Closing the overlay also hides touchObjects[5].
			bgDiffs[8].SetActive(false);
            touchObjects[5].SetActive(false);
		}
    }
}
