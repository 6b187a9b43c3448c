/*
 * Runs a place whose saved flag moves through three stages: 0 before the first visit, 1 after it,
 * and 2 once the box is opened with item 5. StartPlace reads the flag, starts the footstep sound
 * for stages 0 and 1, and rebuilds the bgDiffs layout for stage 2. It also raises stage 0 to 1 on
 * entry. TouchDown records the pressed object and TouchUp runs TouchAction or an arrow change when
 * the release stays on it. Leaving through the center arrow stops both sound controllers first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class place31 : MonoBehaviour
{

  // 当該場所No
  public int placeno;

  // タッチオブジェクト 
  public GameObject[] touchObjects;

  public GameObject[] bgDiffs;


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
    // placeno indexes the shared flag table, so it must be set to this place's own slot.
    placeflagno = placeFlag.Instance.placeFlagNo[placeno];

    // This first-visit branch saves the flag as 1, so it runs once, and later entries take the
    // branch below.
    if (placeflagno == 0)
    {
      bgDiffs[2].SetActive(true);
      bgDiffs[3].SetActive(true);

      SEController.FadeINSe("walk-school1", 10); // 足音秒数で調整

      PlayerPrefs.SetString("memobool1", "true");
      SoundController.Instance.PlaySE("mystery3");
      placeflagno = 1;
      placeFlag.Instance.save(placeno, placeflagno);

    }
    else if (placeflagno == 1)
    {
      SEController.FadeINSe("walk-school1", 10); // 足音秒数で調整

    }
    else if (placeflagno == 2)
    {
      // Stage 2 rebuilds the layout TouchAction leaves after opening, with bgDiffs[0] already
      // hidden as delayEnd would leave it.
      bgDiffs[0].SetActive(false);
      bgDiffs[1].SetActive(true);
      bgDiffs[4].SetActive(true);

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
      // The center exit is the only one that halts both sound controllers before changing place.
      SoundController.Instance.StopSE();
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
    // 個別入替条件
    if (selectedGameObject == touchObjects[0] && placeflagno > 0)
    {
      // 箱開ける
      if (bgDiffs[1].activeInHierarchy)
      {
        // When the box is already open, a tap only brings bgDiffs[0] back into view, with no fade
        // and no delayed hide.
        bgDiffs[0].SetActive(true);

      }
      else if (!bgDiffs[1].activeInHierarchy && itemController.selectItemno == 5)
      {
        GameObject.Find("itemController").GetComponent<itemController>().ItemUse(5);
        SoundController.Instance.PlaySE("tin");

        placeflagno = 2;
        placeFlag.Instance.save(placeno, placeflagno);

        bgDiffs[1].SetActive(true);

        SpriteFade.StartFade(bgDiffs[0], 1.0f, 0f, 1f);
        Delay.StartDelay(this.gameObject, "delayEnd", 1f);

        bgDiffs[4].SetActive(true);
        SpriteFade.StartFade(bgDiffs[4], 0.0f, 1f, 1f);

      }

    }
    else if (selectedGameObject == touchObjects[1])
    {

      // 封鎖終わったら解放
      bgDiffs[2].SetActive(false);
      bgDiffs[3].SetActive(false);
      touchObjects[1].SetActive(false);

    }
  }

  /// <summary>
  /// TouchAction passes this method's name to Delay.StartDelay with 1f, so renaming it means
  /// changing that string too. It ends the fade-out by deactivating bgDiffs[0].
  /// </summary>
  void delayEnd()
  {
    bgDiffs[0].SetActive(false);

  }
}
