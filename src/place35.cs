/*
 * Runs a place where an item can be collected once through touchObjects[0]. The saved flag is 0
 * until ItemGet(3) succeeds and 1 afterwards. The first tap shows the bgDiffs[0] view, and a
 * second tap while it is visible tries for the item; success saves the flag and hides the view.
 * StartPlace shows the Objects root, reports the arrows, and hides the view when the flag is
 * exactly 1. TouchDown and TouchUp turn a press and release on one object into a single action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class place35 : MonoBehaviour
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
    placeflagno = placeFlag.Instance.placeFlagNo[placeno];

    // Only a flag of exactly 1 hides bgDiffs[0], which is the one value TouchAction saves.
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

    for (int i = 0; i < touchObjects.Length; i++)
    {
      // Overlapping touch objects resolve to the last one in the array, and an arrow area then
      // takes priority over all of them.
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

    // Flag 1 fails this test, so once the item is taken, taps on touchObjects[0] do nothing.
    if (selectedGameObject == touchObjects[0] && placeflagno == 0)
    {
      if (!bgDiffs[0].activeInHierarchy)
      {
        bgDiffs[0].SetActive(true);
      }
      else if (bgDiffs[0].activeInHierarchy && GameObject.Find("itemController").GetComponent<itemController>().ItemGet(3))
      {
        SoundController.Instance.PlaySE("haken");
        placeflagno = 1;
        // Saving before the view is hidden means StartPlace keeps it hidden on the next visit.
        placeFlag.Instance.save(placeno, placeflagno);

        bgDiffs[0].SetActive(false);

      }
    }
  }

}
