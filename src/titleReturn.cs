/*
 * Drives the in-game menu that opens when this object is tapped. A first dialog leads to a
 * confirm-return-to-title dialog, to a list of memos, or to closing, and each memo opens full size
 * with its own close button. While any of these is open, gimmicksTouchOn on gamesceneController is
 * off; it comes back on only when the player closes out or answers No. Every button uses the same
 * press-then-release check with one shared selectedGameObject, and each dialog is placed at the
 * world origin when shown. ADGUnitySDKIconOne is initialised on the first opening, shown on later
 * ones, and hidden whenever the first dialog closes.
 */
using UnityEngine;

public class titleReturn : MonoBehaviour {

	public GameObject dialogOneObj;
	public GameObject dialogOneClose, dialogOnetitle, dialogOnehusighi;
	public GameObject titleReturndialogBg, titleReturndialogYes, titleReturndialogNo;

	public GameObject dialogfushigiObj;
	public GameObject dialogfushigiClose;
	public GameObject[] fusighimemo;
	public GameObject fusighimemoObj;
	public GameObject hushigimemoClose;
	public Sprite[] memoSprits;

	GameObject selectedGameObject;
	bool dialog1On;

	public static bool IconInit = false;


	/// <summary>
	/// Reads the PlayerPrefs keys memobool1, memobool2 and so on for fusighimemo[0], fusighimemo[1]
	/// and onward. A missing key reads as "false", and any other stored string counts as found.
	/// Each memo button is then shown or hidden to match.
	/// </summary>
	bool[] MemosBool() {
		bool[] found = new bool[fusighimemo.Length];

		for (int i=0; i<found.Length; i++) {
			if (PlayerPrefs.GetString("memobool"+(i+1), "false") != "false") {
				found[i] = true;
			}
			
			if (found[i]) {
				fusighimemo[i].SetActive(true);
			} else {
				fusighimemo[i].SetActive(false);
			}
		}

		return found;
	}
	
	/// <summary>
	/// Any press clears the previous selection; this object is recorded only if the press lands
	/// inside it.
	/// </summary>
	public void TouchDown(Vector2 _touchpos) {
		selectedGameObject = null;
		
		if (UseMeth.GameObjectRectBool(gameObject, _touchpos)) {
			selectedGameObject = gameObject;
		}
		
	}
	
	public void TouchMove(Vector2 _touchpos) {
		
	}
	
	/// <summary>
	/// This fires only when the press started on this object and the release is also inside it.
	/// </summary>
	public void TouchUp(Vector2 _touchpos) {
		if (selectedGameObject == gameObject) {
			if (UseMeth.GameObjectRectBool(gameObject, _touchpos)) {
				GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksTouchOn = false;

				dialogOneObj.SetActive(true);
				dialogOneObj.transform.position = new Vector2(0,0);
					
				// IconInit is static, so it keeps its value across scene loads, and initADG runs
				// only on the first opening.
				if (!IconInit) {
					ADGUnitySDKIconOne.initADG();
					IconInit = true;
				} else {
					ADGUnitySDKIconOne.showADG ();
				}

				selectedGameObject = null;
			}
		}
	}
	

	// Update is called once per frame
	void Update () {
        
        // The dialog blocks run in this order each frame, so a dialog opened by an earlier block
        // is tested in the same frame. Because selectedGameObject still holds the button just
        // released, that release triggers nothing in the newly opened dialog.
        if (dialogOneObj.activeInHierarchy) {

			// Buttons are tested in order, and only the first hit is selected.
			if (Input.GetMouseButtonDown(0)) {
				Vector2 inputTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				if (UseMeth.GameObjectRectBool(dialogOnetitle, inputTouch)) {
					selectedGameObject = dialogOnetitle;
				} else if (UseMeth.GameObjectRectBool(dialogOnehusighi, inputTouch)) {
					selectedGameObject = dialogOnehusighi;
				} else if (UseMeth.GameObjectRectBool(dialogOneClose, inputTouch)) {
					selectedGameObject = dialogOneClose;
				}
			}
			

			if (Input.GetMouseButtonUp(0)) {
				Vector2 inputTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);

				if (selectedGameObject == dialogOnetitle) {
					if (UseMeth.GameObjectRectBool(dialogOnetitle, inputTouch)) {
						// Choosing title swaps the first dialog for the confirm dialog and hides
						// the icon.
						titleReturndialogBg.SetActive(true);
						titleReturndialogBg.transform.position = new Vector2(0,0);
						dialogOneObj.SetActive(false);
						ADGUnitySDKIconOne.hideADG ();
					}
				} else if (selectedGameObject == dialogOnehusighi) {
					if (UseMeth.GameObjectRectBool(dialogOnehusighi, inputTouch)) {
						dialogfushigiObj.SetActive(true);
						dialogfushigiObj.transform.position = new Vector2(0,0);
					
						// Each time the list opens, this refreshes which memo buttons are visible
						// from the saved flags.
						MemosBool();
						
						dialogOneObj.SetActive(false);
						ADGUnitySDKIconOne.hideADG ();
					}
				} else if (selectedGameObject == dialogOneClose) {
					if (UseMeth.GameObjectRectBool(dialogOneClose, inputTouch)) {
						dialogOneObj.SetActive(false);
						ADGUnitySDKIconOne.hideADG ();

						GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksTouchOn = true;
					}
				}
			}
		}

		if (dialogfushigiObj.activeInHierarchy) {
			if (Input.GetMouseButtonDown(0)) {
				Vector2 inputTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				if (UseMeth.GameObjectRectBool(dialogfushigiClose, inputTouch)) {
					selectedGameObject = dialogfushigiClose;
				}

				// A memo hit overrides the close button, and among overlapping memos the last one
				// wins.
				for (int i = 0; i < fusighimemo.Length; i++) {
					if (UseMeth.GameObjectRectBool(fusighimemo[i], inputTouch)) {
						selectedGameObject = fusighimemo[i];
					}
				}

			}

			if (Input.GetMouseButtonUp(0)) {
				Vector2 inputTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				if (selectedGameObject == dialogfushigiClose) {
					if (UseMeth.GameObjectRectBool(dialogfushigiClose, inputTouch)) {
						dialogfushigiObj.SetActive(false);

						GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksTouchOn = true;
					}
				}
				
				for (int i = 0; i < fusighimemo.Length; i++) {
        			if (selectedGameObject == fusighimemo[i]) {
						if (UseMeth.GameObjectRectBool(fusighimemo[i], inputTouch)) {
							dialogfushigiObj.SetActive(false);
							
							fusighimemoObj.SetActive(true);
							fusighimemoObj.transform.position = new Vector2(0,0);
							// The memo index picks the sprite, so memoSprits must line up with
							// fusighimemo and be at least as long.
							fusighimemoObj.GetComponent<SpriteRenderer>().sprite = memoSprits[i];
						}
					}
				}

			}
		}

		if (fusighimemoObj.activeInHierarchy) {
			if (Input.GetMouseButtonDown(0)) {
				Vector2 inputTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				if (UseMeth.GameObjectRectBool(hushigimemoClose, inputTouch)) {
					selectedGameObject = hushigimemoClose;
				}
			}
			
			if (Input.GetMouseButtonUp(0)) {
				Vector2 inputTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				if (selectedGameObject == hushigimemoClose) {
					if (UseMeth.GameObjectRectBool(hushigimemoClose, inputTouch)) {
						fusighimemoObj.SetActive(false);
						
						// Closing a memo returns to the memo list rather than to the game.
						dialogfushigiObj.SetActive(true);
						dialogfushigiObj.transform.position = new Vector2(0,0);
					}
				}
			}
		}

		if (titleReturndialogBg.activeInHierarchy) {
			if (Input.GetMouseButtonDown(0)) {
				Vector2 inputTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				if (UseMeth.GameObjectRectBool(titleReturndialogYes, inputTouch)) {
					selectedGameObject = titleReturndialogYes;
				} else if (UseMeth.GameObjectRectBool(titleReturndialogNo, inputTouch)) {
					selectedGameObject = titleReturndialogNo;
				}
			}


			if (Input.GetMouseButtonUp(0)) {
				Vector2 inputTouch = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				
				if (selectedGameObject == titleReturndialogYes) {
					if (UseMeth.GameObjectRectBool(titleReturndialogYes, inputTouch)) {

						Application.LoadLevel("title");
                        titleReturndialogBg.SetActive(false);
					}
				} else if (selectedGameObject == titleReturndialogNo) {
					if (UseMeth.GameObjectRectBool(titleReturndialogNo, inputTouch)) {
						// Answering No returns straight to the game rather than to the first
						// dialog, and re-enables gimmick touches.
						titleReturndialogBg.SetActive(false);

						GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksTouchOn = true;
					}
				}
			}
		}
	}

}
