/*
 * Loads 100 localized text sprites at startup and shows one at a time in a UI dialog. It shows the
 * dialog by resizing its images from zero up to their sprite sizes, and hides it by shrinking them
 * back to zero. While a text is shown it clears gimmicksTouchOn on the scene controller so rooms
 * stop receiving touches, and CloseDialog sets it again. The static ME reference lets other code
 * call TextStart without holding the component.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextDialog : MonoBehaviour
{

    public GameObject textimage;
    public GameObject backgroundimage;

    public GameObject blackCurtain;
    public GameObject alphaCurtaion;

    /// <summary>
    /// Assigned in Awake; TextStart reads it, so TextStart only works after some TextDialog has
    /// woken.
    /// </summary>
    public static GameObject ME;

    public Sprite[] textSprites;

    void Awake()
    {
        TextDialog.ME = this.gameObject;
        // There are always 100 slots, and each path is folder + "text" + index + suffix; for
        // example, index 3 on a Japanese system loads "TextDialog/Japanese/text3_ja".
        textSprites = new Sprite[100];
        //リソースから画像の設定
        string lang = Application.systemLanguage.ToString();
        string folder = string.Empty;
        if (lang == "Japanese")
        {
            folder = "TextDialog/" + lang + "/";
            for (int i = 0; i < textSprites.Length; i++)
            {
                textSprites[i] = UseMeth.SpriteLoader(folder + "text" + i + "_ja", "text" + i + "_ja");
            }
        }
        else if (lang.StartsWith("Chinese"))
        {
            // Every systemLanguage name starting with "Chinese" lands here, and the folder keeps
            // that exact name.
            folder = "TextDialog/" + lang + "/";
            for (int i = 0; i < textSprites.Length; i++)
            {
                textSprites[i] = UseMeth.SpriteLoader(folder + "text" + i + "_ch", "text" + i + "_ch");
            }
        }
        else
        {
            folder = "TextDialog/English/";
            for (int i = 0; i < textSprites.Length; i++)
            {
                textSprites[i] = UseMeth.SpriteLoader(folder + "text" + i + "_en", "text" + i + "_en");
            }
        }
        // The dialog starts hidden, with all four rects sized zero.
        Init();
    }

    public static void TextStart(int no)
    {
        TextDialog.ME.GetComponent<TextDialog>().METextStart(no);
    }

    /// <summary>
    /// no must be within 0..99, and that slot needs a loaded sprite because its rect is read below
    /// to size the text image.
    /// </summary>
    public void METextStart(int no)
    {
        textimage.GetComponent<Image>().sprite = textSprites[no];
        // With no background sprite the background falls back to 500x500; otherwise it takes the
        // sprite's pixel size.
        if (backgroundimage.GetComponent<Image>().sprite == null)
        {
            backgroundimage.GetComponent<RectTransform>().sizeDelta = new Vector2(500.0f, 500.0f);
        }
        else
        {
            backgroundimage.GetComponent<RectTransform>().sizeDelta = new Vector2(backgroundimage.GetComponent<Image>().sprite.rect.width, backgroundimage.GetComponent<Image>().sprite.rect.height);
        }
        blackCurtain.GetComponent<RectTransform>().sizeDelta = new Vector2(640.0f, 1140.0f);
        alphaCurtaion.GetComponent<RectTransform>().sizeDelta = new Vector2(640.0f, 1140.0f);
        textimage.GetComponent<RectTransform>().sizeDelta = new Vector2(textSprites[no].rect.width, textSprites[no].rect.height);
        // Room input stays off until CloseDialog runs.
        GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksTouchOn = false;
    }

    private void Init()
    {
        backgroundimage.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, 0.0f);
        textimage.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, 0.0f);
        blackCurtain.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, 0.0f);
        alphaCurtaion.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, 0.0f);
    }

    public void CloseDialog()
    {
        // Init shrinks everything back to zero, which reverses the sizing done in METextStart.
        Init();
        GameObject.Find("gamesceneController").GetComponent<gamesceneController>().gimmicksTouchOn = true;
    }

}
