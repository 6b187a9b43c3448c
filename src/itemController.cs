/*
 * Manages the item bar. itemnos holds one item number per frame slot, with -1 for empty, and is
 * saved as "itemnos" + slot. ItemGet fills the first empty slot and opens the item dialog; ItemUse
 * empties the first slot holding a number and packs the bar left with ItemSort. Touches routed
 * from gamesceneController select a frame on the first tap, open that item's dialog on a second
 * tap, and combine items when the dialog background is tapped while the matching item is selected.
 * The scene controller's itemdialogmode is kept in step with dialogmode so rooms ignore touches
 * while the dialog is open.
 */
using UnityEngine;

public class itemController : MonoBehaviour
{

    public Sprite[] itemSprites;
    /// <summary>
    /// Both arrays are indexed by item number. useItemno[x] is the item that must be selected to
    /// combine with dialog item x (-1 means none), and changeItemno[x] is the item received.
    /// </summary>
    public int[] useItemno;
    public int[] changeItemno;

    public GameObject[] itemFrameGameObject;
    /// <summary>
    /// Static; holds -1 when no frame is selected.
    /// </summary>
    static public int selectItemno;
    public Sprite defFrameSprite;
    public Sprite selectFrameSprite;


    public GameObject itemDialog;

    public GameObject dialogclose;
    public GameObject dialogbg;
    bool dialogmode;
    private int selectFrameno;
    private int dialogitemno;
    private int[] itemnos;
    private GameObject selectedGameObject;


    /// <summary>
    /// Must run before any other member, because itemnos is created here; the scene controller
    /// calls it in Awake.
    /// </summary>
    public void inititemcontroller()
    {
        //セーブしてあるデータのIDを取得
        selectItemno = -1;
        selectFrameno = -1;
        itemnos = new int[itemFrameGameObject.Length];
        for (int i = 0; i < itemnos.Length; i++)
        {
            itemnos[i] = PlayerPrefs.GetInt("itemnos" + i, -1);
            if (itemnos[i] != -1)
            {
                GameObject itemObj = itemFrameGameObject[i].transform.FindChild("item").gameObject;

                itemObj.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                itemObj.GetComponent<SpriteRenderer>().sprite = itemSprites[itemnos[i]];

                // Scales so the sprite rect's longer side maps to 80; for example, a 160x100 rect
                // gets scale 0.5.
                if (itemObj.GetComponent<SpriteRenderer>().sprite.rect.width > itemObj.GetComponent<SpriteRenderer>().sprite.rect.height)
                {
                    itemObj.transform.localScale = new Vector3(80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.width, 80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.width, 1.0f);
                }
                else
                {
                    itemObj.transform.localScale = new Vector3(80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.height, 80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.height, 1.0f);
                }

            }
        }

    }

    //アイテムの取得
    public bool ItemGet(int _itemno)
    {
        // When every slot is full it returns false and changes nothing.
        bool got = false;
        for (int i = 0; i < itemnos.Length; i++)
        {
            if (!got)
            {
                if (itemnos[i] == -1)
                {
                    got = true;
                    itemnos[i] = _itemno;
                    GameObject itemObj = itemFrameGameObject[i].transform.FindChild("item").gameObject;

                    itemObj.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                    itemObj.GetComponent<SpriteRenderer>().sprite = itemSprites[_itemno];


                    if (itemObj.GetComponent<SpriteRenderer>().sprite.rect.width > itemObj.GetComponent<SpriteRenderer>().sprite.rect.height)
                    {
                        itemObj.transform.localScale = new Vector3(80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.width, 80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.width, 1.0f);
                    }
                    else
                    {
                        itemObj.transform.localScale = new Vector3(80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.height, 80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.height, 1.0f);
                    }

                    // The new item slides from 100 above its frame down into place over 0.2 s.
                    PositionChange.StartPosition(itemObj, new Vector2(itemFrameGameObject[i].transform.position.x, itemFrameGameObject[i].transform.position.y + 100.0f), new Vector2(itemFrameGameObject[i].transform.position.x, itemFrameGameObject[i].transform.position.y), 0.2f, 0.0f);
                    itemSave();
                    // Getting an item always opens its dialog and blocks room touches.
                    dialogmode = true;
                    dialogitemno = _itemno;

                    GameObject.Find("gamesceneController").GetComponent<gamesceneController>().itemdialogmode = true;
                    this.itemDialog.GetComponent<itemDialog>().CreateItemDialog(itemSprites[itemnos[i]]);
                }
            }
        }
        return got;
    }

    //アイテムを使う
    public bool ItemUse(int _itemno)
    {
        // Only the first matching slot is cleared, and any frame highlight is reset.
        bool used = false;
        for (int i = 0; i < itemnos.Length; i++)
        {
            if (!used)
            {
                if (itemnos[i] == _itemno)
                {
                    used = true;
                    itemnos[i] = -1;
                    itemFrameGameObject[i].transform.FindChild("item").GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                    selectItemno = -1;
                    if (selectFrameno != -1)
                    {
                        itemFrameGameObject[selectFrameno].GetComponent<SpriteRenderer>().sprite = defFrameSprite;
                        selectFrameno = -1;
                    }
                    itemFrameGameObject[i].GetComponent<SpriteRenderer>().sprite = defFrameSprite;
                    itemSave();
                    // Sorting shifts the remaining items left so filled slots stay contiguous.
                    ItemSort();
                }
            }
        }
        return used;
    }

    private void itemSave()
    {
        for (int i = 0; i < itemnos.Length; i++)
        {
            PlayerPrefs.SetInt("itemnos" + i, itemnos[i]);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns true if any slot holds _no.
    /// </summary>
    public bool FindItem(int _no)
    {
        bool found = false;
        for (int i = 0; i < itemnos.Length; i++)
        {
            if (itemnos[i] == _no)
            {
                found = true;
            }
        }
        return found;
    }

    private void ItemSort()
    {
        // Packing example: [3,-1,5,-1] becomes [3,5,-1,-1], which is saved before the sprites are
        // redrawn and empty slots are made transparent.
        int[] _itemnos = new int[itemnos.Length];
        for (int i = 0; i < itemnos.Length; i++)
        {
            _itemnos[i] = -1;
        }
        int id = 0;
        for (int i = 0; i < itemnos.Length; i++)
        {
            if (itemnos[i] != -1)
            {
                _itemnos[id] = itemnos[i];
                id++;
            }
        }
        itemnos = _itemnos;
        itemSave();

        for (int i = 0; i < itemnos.Length; i++)
        {
            if (itemnos[i] != -1)
            {
                GameObject itemObj = itemFrameGameObject[i].transform.FindChild("item").gameObject;

                itemObj.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                itemObj.GetComponent<SpriteRenderer>().sprite = itemSprites[itemnos[i]];

                if (itemObj.GetComponent<SpriteRenderer>().sprite.rect.width > itemObj.GetComponent<SpriteRenderer>().sprite.rect.height)
                {
                    itemObj.transform.localScale = new Vector3(80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.width, 80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.width, 1.0f);
                }
                else
                {
                    itemObj.transform.localScale = new Vector3(80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.height, 80.0f / itemObj.GetComponent<SpriteRenderer>().sprite.rect.height, 1.0f);
                }

            }
            else
            {
                itemFrameGameObject[i].transform.FindChild("item").GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            }
        }
    }

    public void TouchDown(Vector2 _touchpos)
    {
        // Later hits overwrite earlier ones, so dialogclose beats dialogbg and both beat the
        // frames.
        selectedGameObject = null;
        for (int i = 0; i < itemFrameGameObject.Length; i++)
        {
            if (UseMeth.GameObjectRectBool(itemFrameGameObject[i], _touchpos))
            {
                selectedGameObject = itemFrameGameObject[i];
            }
        }
        if (dialogmode)
        {
            if (UseMeth.GameObjectRectBool(dialogbg, _touchpos))
            {
                selectedGameObject = dialogbg;
            }
            if (UseMeth.GameObjectRectBool(dialogclose, _touchpos))
            {
                selectedGameObject = dialogclose;
            }
        }
    }

    /// <summary>
    /// Items react only to taps, so drags do nothing.
    /// </summary>
    public void TouchMove(Vector2 _touchpos)
    {

    }

    public void TouchUp(Vector2 _touchpos)
    {
        if (selectedGameObject != null)
        {
            if (dialogmode)
            {
                //ダイヤログを閉じる
                if (selectedGameObject == dialogclose && UseMeth.GameObjectRectBool(dialogclose, _touchpos))
                {
                    // Closing the dialog also clears any frame selection.
                    if (selectFrameno != -1)
                    {
                        itemFrameGameObject[selectFrameno].GetComponent<SpriteRenderer>().sprite = defFrameSprite;
                        selectItemno = -1;
                        selectFrameno = -1;

                    }
                    GameObject.Find("gamesceneController").GetComponent<gamesceneController>().itemdialogmode = false;
                    dialogmode = false;
                    this.itemDialog.GetComponent<itemDialog>().CloseDialog();
                }
                //使うかどうか判定して光らせる
                else if (selectedGameObject == dialogbg && UseMeth.GameObjectRectBool(dialogbg, _touchpos) && useItemno[dialogitemno] != -1
                && selectItemno != dialogitemno && selectItemno == useItemno[dialogitemno])
                {
                    // Combine example: useItemno[4] = 7 and changeItemno[4] = 9, with the dialog
                    // on 4 and 7 selected, makes the bar lose 4 and 7 and gain 9. ItemGet sets
                    // dialogitemno to 9, so the refresh below shows the new item.
                    ItemUse(dialogitemno);
                    ItemUse(useItemno[dialogitemno]);
                    ItemGet(changeItemno[dialogitemno]);
                    selectItemno = -1;
                    selectFrameno = -1;
                    this.itemDialog.GetComponent<itemDialog>().CreateItemDialog(itemSprites[dialogitemno]);

                }
            }

            //アイテム枠
            for (int i = 0; i < itemFrameGameObject.Length; i++)
            {
                if (selectedGameObject == itemFrameGameObject[i] && UseMeth.GameObjectRectBool(itemFrameGameObject[i], _touchpos))
                {
                    // A second tap on the already selected frame toggles that item's dialog.
                    if (selectFrameno == i)
                    {
                        if (dialogmode)
                        {
                            if (dialogitemno == itemnos[i])
                            {
                                itemFrameGameObject[i].GetComponent<SpriteRenderer>().sprite = defFrameSprite;
                                selectItemno = -1;
                                selectFrameno = -1;
                                GameObject.Find("gamesceneController").GetComponent<gamesceneController>().itemdialogmode = false;
                                dialogmode = false;
                                this.itemDialog.GetComponent<itemDialog>().CloseDialog();
                            }
                            else
                            {
                                // If the dialog shows a different item, it switches to the tapped
                                // one; selectItemno equals itemnos[i] here because this frame is
                                // selected.
                                dialogitemno = selectItemno;
                                this.itemDialog.GetComponent<itemDialog>().CreateItemDialog(itemSprites[itemnos[i]]);
                            }
                        }
                        else
                        {
                            dialogmode = true;
                            dialogitemno = selectItemno;

                            GameObject.Find("gamesceneController").GetComponent<gamesceneController>().itemdialogmode = true;
                            this.itemDialog.GetComponent<itemDialog>().CreateItemDialog(itemSprites[itemnos[i]]);
                        }
                    }
                    else
                    {

                        // Tapping another non-empty frame moves the highlight there; taps on empty
                        // frames are ignored.
                        if (selectFrameno != i && itemnos[i] != -1)
                        {
                            for (int j = 0; j < itemFrameGameObject.Length; j++)
                            {
                                itemFrameGameObject[j].GetComponent<SpriteRenderer>().sprite = defFrameSprite;
                            }
                            itemFrameGameObject[i].GetComponent<SpriteRenderer>().sprite = selectFrameSprite;
                            selectItemno = itemnos[i];
                            selectFrameno = i;

                        }

                    }

                }
            }

        }
    }

}
