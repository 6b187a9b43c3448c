/*
 * Runs a place whose first touch object is gated by a dialog puzzle. While the saved flag is not
 * 1, tapping it starts the GimmicksDialog on bgDiffs[0] and names DialogEnd as the method to
 * report back to. Once DialogEnd receives success, the flag is saved as 1, and the same tap then
 * plays a sound and moves to place 34. StartPlace and EndPlace show and hide the Objects root.
 * TouchDown and TouchUp turn a press and release on one object into a single action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class place33 : MonoBehaviour
{

  // 当該場所No
  public int placeno;

  // タッチオブジェクト 
  public GameObject[] touchObjects;

  // 矢印オブジェクト 
  public GameObject ArrowLeft;
  public GameObject ArrowCenter;
  public GameObject ArrowRight;

  // 背景オブジェクト 
  public GameObject Objects;

  // 背景切り替えオブジェクト 
  public GameObject[] bgDiffs;


  int placeflagno;

  // gameObjectTouched
  GameObject selectedGameObject = null;

  // Use this for initialization
  public void Init()
  {
    Objects.SetActive(false);
  }
  // Use this for initialization
  public void StartPlace()
  {
    Objects.SetActive(true);
    // 矢印のアクティブ設定
    GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ArrowsActive(new bool[] { ArrowLeft != null, ArrowCenter != null, ArrowRight != null });
    // No view depends on the flag here; it is read only so TouchAction knows whether the puzzle is
    // already solved.
    placeflagno = placeFlag.Instance.placeFlagNo[placeno];

  }

  public void EndPlace()
  {

    Objects.SetActive(false);
  }
  public void TouchDown(Vector2 _touchpos)
  {
    selectedGameObject = null;

    for (int i = 0; i < touchObjects.Length; i++)
    {
      if (UseMeth.GameObjectRectBool(touchObjects[i], _touchpos))
      {
        selectedGameObject = touchObjects[i];
      }

    }

    // 左右上下矢印は固定エリア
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
      // The release must land on the object that was pressed, otherwise the gesture does nothing.
      if (selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos))
      {
        TouchAction();
      }

    }


    // 左右矢印エリアの場合、 矢印要素が同じかどうかを判定して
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

  void TouchAction()
  {

    if (selectedGameObject == touchObjects[0])
    {
      // Any flag other than 1 falls to the dialog branch, so an unsolved puzzle opens again on
      // every tap.
      if (placeflagno == 1)
      {
        // 開いたら移動
        SoundController.Instance.PlaySE("locker-open2");
        GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(34);
      }
      else
      {
        // 1回目捜査
        bgDiffs[0].GetComponent<GimmicksDialog>().GimmicksDialogStart(this.gameObject, "DialogEnd");
      }

    }
  }

  /// <summary>
  /// success means the dialog was solved; without it the flag stays at 0 so the dialog can be
  /// retried.
  /// </summary>
  void DialogEnd(bool success)
  {
    if (success)
    {
      // After this save, a later visit reads 1 in StartPlace and the tap goes straight to place 34
      // with no dialog.
      placeflagno = 1;
      placeFlag.Instance.save(placeno, placeflagno);
      SoundController.Instance.PlaySE("key-in1");
    }
  }

}
