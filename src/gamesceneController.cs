/*
 * Runs the game scene. On Awake it places UI objects at the rects computed by
 * gamesceneDisplayController, loads saved flags, the room number and items, initializes every room
 * and enters the saved room. Each frame, while gimmicksTouchOn is true, it turns mouse down, held
 * and up into world-space TouchDown, TouchMove and TouchUp messages. These go only to the open
 * gimmick dialog, or else to the item bar, plus the current room and return button when no item
 * dialog is open. Room changes clear gimmicksTouchOn, and ChangePlaceEnd sets it again. Other
 * components toggle these public flags to gate input.
 */
using UnityEngine;

public class gamesceneController : MonoBehaviour
{

    public GameObject[] places;
    public GameObject titleReturnObj;
    public GameObject itemControllerObj;
    public GameObject arrowLeftObj;
    public GameObject arrowCenterObj;
    public GameObject arrowRightObj;
    public GameObject placeAll;
    public GameObject fadesprite;

    public GameObject gimmicksDialogObj;

    public GameObject fadespriteEnd;

    /// <summary>
    /// Index into places; saved under "nowPlaceNo" each time a change completes.
    /// </summary>
    public int nowPlaceNo;
    public bool gimmicksTouchOn;
    public bool itemdialogmode;
    public bool gimmicksDialogmode;

    /// <summary>
    /// True only for the change made in Awake, so only the opening entry fades in from black.
    /// </summary>
    private bool firstSceneChangeON;

    void Awake()
    {

        //レイアウトの調整を行う
        GetComponent<gamesceneDisplayController>().CreateDisplayStart();
        // These rects are static fields filled by CreateDisplayStart just above, so that call has
        // to come first.
        titleReturnObj.transform.position = gamesceneDisplayController.returnArea.center;
        itemControllerObj.transform.position = gamesceneDisplayController.itemFrameArea.center;
        arrowLeftObj.transform.position = gamesceneDisplayController.arrowLeftArea.center;
        arrowCenterObj.transform.position = gamesceneDisplayController.arrowCenterArea.center;
        arrowRightObj.transform.position = gamesceneDisplayController.arrowRightArea.center;
        placeAll.transform.position = gamesceneDisplayController.placeAllArea.center;
        //ゲームシーンのBGFlagのロード
        placeFlag.Instance.load();
        //ゲームシーンのBGのNoをロードする
        nowPlaceNo = PlayerPrefs.GetInt("nowPlaceNo", 0);
        //itemControllerをイニシャライズ
        itemControllerObj.GetComponent<itemController>().inititemcontroller();
        //各シーンをイニシャライズ
        for (int i = 0; i < places.Length; i++)
        {
            // Each room gets Init before the first ChangePlaceFade sends it EndPlace or
            // StartPlace.
            places[i].SendMessage("Init");
        }

        //フェード処理のONとOFF
        firstSceneChangeON = true;

        //プレイスチェンジ
        ChangePlaceFade(nowPlaceNo);
        SoundController.Instance.PlayBGM("horrorair");
    }

    void Update()
    {
        //ゲーム進行中
        if (gimmicksTouchOn)
        {
            // Input is gated twice: by gimmicksTouchOn, and by the current room slot being set.
            if (places[nowPlaceNo] != null)
            {
                //画面に触ったら
                if (Input.GetMouseButtonDown(0))
                {
                    //タッチポジション計算
                    Vector2 _touchpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    //アイテムダイアログ中座標メソッドを呼ばない処理指示
                    if (!gimmicksDialogmode)
                    {
                        // The item bar hears touches even while the item dialog is open, so that
                        // it can close the dialog; the room and return button do not.
                        if (!itemdialogmode)
                        {
                            places[nowPlaceNo].SendMessage("TouchDown", _touchpos);
                            titleReturnObj.SendMessage("TouchDown", _touchpos);
                        }
                        itemControllerObj.SendMessage("TouchDown", _touchpos);
                    }
                    else
                    {
                        // During a gimmick dialog, only that dialog object receives touches.
                        Debug.Log(gimmicksDialogObj);
                        if (gimmicksDialogObj != null)
                        {
                            gimmicksDialogObj.SendMessage("TouchDown", _touchpos);
                        }
                    }
                }

                //画面をスライドしていたら
                if (Input.GetMouseButton(0))
                {
                    //タッチポジション計算
                    Vector2 _touchpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    if (!gimmicksDialogmode)
                    {
                        if (!itemdialogmode)
                        {
                            places[nowPlaceNo].SendMessage("TouchMove", _touchpos);
                            titleReturnObj.SendMessage("TouchMove", _touchpos);
                        }
                        itemControllerObj.SendMessage("TouchMove", _touchpos);
                    }
                    else
                    {
                        if (gimmicksDialogObj != null)
                        {
                            gimmicksDialogObj.SendMessage("TouchMove", _touchpos);
                        }
                    }
                }

                //画面から指を離したら
                if (Input.GetMouseButtonUp(0))
                {
                    //タッチポジション計算
                    Vector2 _touchpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    if (!gimmicksDialogmode)
                    {
                        if (!itemdialogmode)
                        {
                            places[nowPlaceNo].SendMessage("TouchUp", _touchpos);
                            titleReturnObj.SendMessage("TouchUp", _touchpos);
                        }
                        itemControllerObj.SendMessage("TouchUp", _touchpos);
                    }
                    else
                    {
                        if (gimmicksDialogObj != null)
                        {
                            gimmicksDialogObj.SendMessage("TouchUp", _touchpos);
                        }
                    }
                }
            }
        }
    }

    //ギミックからシーン移動してよいか確認
    public void ChangePlace(GameObject _changePlaceObj)
    {
        //シーン移動用の設定
        gimmicksTouchOn = false;

        // If the object is not in places, no stays 0 and the player is sent to room 0. Setting i
        // to places.Length ends the loop at the first match.
        int no = 0;
        for (int i = 0; i < places.Length; i++)
        {
            if (places[i] == _changePlaceObj)
            {
                no = i;
                i = places.Length;
            }
        }
        ChangePlace(no);
    }

    public void ChangePlace(int _changePlaceno)
    {
        //シーン移動用の設定
        gimmicksTouchOn = false;
        ChangePlaceFade(_changePlaceno);
    }

    //フェードしてシーン変更
    private void ChangePlaceFade(int _no)
    {

        //シーン終了
        places[nowPlaceNo].SendMessage("EndPlace");

        // In Awake, nowPlaceNo already holds the saved room, so that same room receives EndPlace
        // and then StartPlace.
        nowPlaceNo = _no;
        places[nowPlaceNo].SendMessage("StartPlace");

        // The first change fades fadesprite from alpha 1 to 0 over 1.5 s, and ChangePlaceEnd is
        // invoked by name when it ends. Later changes complete at once.
        if (firstSceneChangeON)
        {
            fadesprite.GetComponent<SpriteRenderer>().color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            SpriteFade.StartFade(fadesprite, 1.0f, 0.0f, 1.5f, gameObject, "ChangePlaceEnd", null);
            firstSceneChangeON = false;
        }
        else
        {
            this.ChangePlaceEnd();
        }
    }

    private void deletedata()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("firstboot", 1);
        PlayerPrefs.Save();
    }

    //シーン移動が完了した時のクラス
    private void ChangePlaceEnd()
    {
        // The room is saved before input reopens. Entering room 0 asks place0 to show the
        // first-run help, which can turn input off again.
        PlayerPrefs.SetInt("nowPlaceNo", nowPlaceNo);
        PlayerPrefs.Save();
        if (nowPlaceNo == 0)
        {
            places[nowPlaceNo].GetComponent<place0>().FirstHelp();
        }
        //シーン移動起動OK
        gimmicksTouchOn = true;
    }

    /// <summary>
    /// _active needs at least three entries, in the order left, center, right.
    /// </summary>
    public void ArrowsActive(bool[] _active)
    {
        arrowLeftObj.SetActive(_active[0]);
        arrowCenterObj.SetActive(_active[1]);
        arrowRightObj.SetActive(_active[2]);
    }

    //Gimmicksのダイアログモードスタート
    public void gimmicksDialogmodeStart(GameObject _gimmicksDialogObj)
    {
        // While this mode is set, Update sends every touch only to this object.
        gimmicksDialogObj = _gimmicksDialogObj;
        gimmicksDialogmode = true;
    }

    //Gimmicksのダイアログモード終了
    public void gimmicksDialogmodeEnd()
    {
        gimmicksDialogObj = null;
        gimmicksDialogmode = false;
    }

    //ゲームクリア
    public void GameClear()
    {
        // Wipes every saved pref, including items, flags and room, and keeps only firstboot = 1.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("firstboot", 1);
        PlayerPrefs.Save();

        // Input stays off, and the clear animation plays from here.
        gimmicksTouchOn = false;
        GameObject.Find("ClearAnim").GetComponent<Animator>().Play("ClearAnimStart");
    }

    public void CrearTxtActive()
    {

    }

    //前の絵をブラックアウトしてActive解除
    public void BlackFade()
    {

        // clearText fades out while fadespriteEnd fades in over 0.7 s; the end of the second fade
        // calls TitleSceneMove by name.
        SpriteFade.StartFade(GameObject.Find("clearText"), 1.0f, 0.0f, 0.7f);

        SpriteFade.StartFade(fadespriteEnd, 0.0f, 1.0f, 0.7f, this.gameObject, "TitleSceneMove", null);
    }

    public void TitleSceneMove()
    {
        Application.LoadLevel("title");
    }

    private void review()
    {
        string bundleId = "com.example.SchoolHorrorEscape";

        // On Android this asks for a store rating and opens the market page only if the player
        // answers yes; on other platforms it does nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
            DialogManager.Instance.SetLabel("Yes", "No", "Close");
            DialogManager.Instance.ShowSelectDialog("プレイしていただきありがとうございます。\nもしよろしければ評価をお願い致します！", (result) =>
            {
                if (result)
                {
                    string url = "market://details?id=" + bundleId;
                    Application.OpenURL(url);
                }
            });

        }
    }
}
