/*
 * Shows and hides a help overlay made of helps, a close button and a curtain faded to half alpha.
 * While the overlay is open it forces gimmicksTouchOn off every frame and only watches for a tap
 * on helpClose. While it is closed it watches for a tap on helpButton. A tap counts only when
 * press and release both land on the same object. FirstHelp opens the overlay automatically once,
 * tracked by the "FirstHelp" pref.
 */
using UnityEngine;

public class helpController : MonoBehaviour
{
    public GameObject helpButton;
    public GameObject helpClose;
    public GameObject helps;
    public GameObject blackcurtain;
    private GameObject selectedGameObject;
    private bool helpOn;

    void Awake()
    {
        // This reads placeAllArea, so the layout must already be computed.
        transform.position = gamesceneDisplayController.placeAllArea.center;
        helpClose.SetActive(false);
        helps.SetActive(false);

    }

    public void FirstHelp()
    {
        // The pref is written before the overlay shows, so it opens automatically only on the
        // first run.
        if (PlayerPrefs.GetInt("FirstHelp", 0) == 0)
        {
            PlayerPrefs.SetInt("FirstHelp", 1);
            PlayerPrefs.Save();
            helpOn = true;
            helpClose.SetActive(true);
            SpriteFade.StartFade(helpClose, 0.0f, 1.0f, 0.2f);
            helps.SetActive(true);
            SpriteFade.StartFade(helps, 0.0f, 1.0f, 0.2f);
            blackcurtain.SetActive(true);
            SpriteFade.StartFade(blackcurtain, 0.0f, 0.5f, 0.2f);
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksTouchOn = false;
        }
    }

    void Update()
    {

        if (helpOn)
        {
            // Repeated every frame, so other code that sets the flag true cannot reopen room input
            // while help is shown.
            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksTouchOn = false;
            //画面に触ったら
            if (Input.GetMouseButtonDown(0))
            {
                selectedGameObject = null;
                //タッチポジション計算
                Vector2 _touchpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Records the press target here; the release check below needs the same object.
                if (UseMeth.GameObjectRectBool(helpClose, _touchpos))
                {
                    selectedGameObject = helpClose;
                }
            }

            //画面から指を離したら
            if (Input.GetMouseButtonUp(0))
            {
                //タッチポジション計算
                Vector2 _touchpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                if (selectedGameObject == helpClose && UseMeth.GameObjectRectBool(helpClose, _touchpos))
                {
                    // Closing hides all three objects at once with no fade and gives room input
                    // back.
                    helpOn = false;
                    helpClose.SetActive(false);
                    helps.SetActive(false);
                    blackcurtain.SetActive(false);
                    GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksTouchOn = true;

                }
            }
        }

        else
        {
            //画面に触ったら
            if (Input.GetMouseButtonDown(0))
            {
                selectedGameObject = null;
                //タッチポジション計算
                Vector2 _touchpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                // This check runs whatever gimmicksTouchOn says, so the help button still responds
                // while dialogs are open.
                if (UseMeth.GameObjectRectBool(helpButton, _touchpos))
                {
                    selectedGameObject = helpButton;
                }
            }

            //画面から指を離したら
            if (Input.GetMouseButtonUp(0))
            {
                //タッチポジション計算
                Vector2 _touchpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                if (selectedGameObject == helpButton && UseMeth.GameObjectRectBool(helpButton, _touchpos))
                {
                    helpOn = true;
                    helpClose.SetActive(true);
                    SpriteFade.StartFade(helpClose, 0.0f, 1.0f, 0.2f);
                    helps.SetActive(true);
                    SpriteFade.StartFade(helps, 0.0f, 1.0f, 0.2f);
                    blackcurtain.SetActive(true);
                    SpriteFade.StartFade(blackcurtain, 0.0f, 0.5f, 0.2f);
                    GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksTouchOn = false;

                }
            }
        }
    }

}
