/*
 * Runs one place of a touch-navigated scene. Init hides the Objects root, StartPlace shows it and
 * tells gamesceneController which of the three arrows this place has, and EndPlace hides it again.
 * TouchDown stores the pressed object in selectedGameObject, and TouchUp acts only if the release
 * lands on that same object. Tapping the first touch object moves to place 14 with a door sound,
 * and tapping the second moves to place 38.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class place30 : MonoBehaviour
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

  }

  public void EndPlace()
  {
    Objects.SetActive(false);
  }
  public void TouchDown(Vector2 _touchpos)
  {
    selectedGameObject = null;

    // A later hit overwrites an earlier one, so where touch objects overlap, the one latest in
    // touchObjects wins.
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
      // A tap counts only when the release stays inside the object that was pressed; sliding off
      // it before lifting cancels the action.
      if (selectedGameObject == touchObjects[i] && UseMeth.GameObjectRectBool(touchObjects[i], _touchpos))
      {
        TouchAction();
      }

    }



    // 左右矢印エリアの場合、 矢印要素が同じかどうかを判定して
    if (ArrowLeft != null && selectedGameObject == ArrowLeft && gamesceneDisplayController.arrowLeftArea.Contains(_touchpos))
    {
      // The arrow object itself is handed over, so gamesceneController decides from it where to
      // go.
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

    // Clearing the selection stops a TouchUp that has no fresh TouchDown from repeating the last
    // action.
    selectedGameObject = null;
  }

  void TouchAction()
  {
    if (selectedGameObject == touchObjects[0])
    {
      SoundController.Instance.PlaySE("slidingdoor-open2");
      GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(14);

    }
    else if (selectedGameObject == touchObjects[1])
    {
      GameObject.Find("gamesceneController").GetComponent<gamesceneController>().ChangePlace(38);

    }
  }

}
