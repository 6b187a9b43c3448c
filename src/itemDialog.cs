/*
 * Shows or hides the item dialog's background, close button, image and curtain together, keeping
 * no state beyond their active flags. It starts hidden from Awake. CreateItemDialog recenters on
 * the room area and can be called while the dialog is already open just to swap the image.
 */
using UnityEngine;

public class itemDialog : MonoBehaviour
{
    public GameObject dialogbg;
    public GameObject dialogclose;
    public GameObject dialogimg;
    public GameObject blackcurtain;

    private GameObject target;
    private string meth;
    private object obj;

    private bool touchOn;

    // Use this for initialization
    void Awake()
    {
        CloseDialog();
    }

    public void CreateItemDialog(Sprite dialogimgsprite)
    {
        transform.position = gamesceneDisplayController.placeAllArea.center;
        dialogbg.SetActive(true);
        dialogclose.SetActive(true);
        dialogimg.SetActive(true);
        blackcurtain.SetActive(true);
        // The curtain is centered on the camera rather than the dialog, so it covers the whole
        // view.
        blackcurtain.transform.position = new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y);
        dialogimg.GetComponent<SpriteRenderer>().sprite = dialogimgsprite;
    }

    public void CloseDialog()
    {
        dialogbg.SetActive(false);
        dialogclose.SetActive(false);
        dialogimg.SetActive(false);
        blackcurtain.SetActive(false);
    }

}
