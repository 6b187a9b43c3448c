using UnityEngine;

/// <summary>
/// Shows a picture at a position for a time, removes it, then sends the method to the target.
/// </summary>
public class PlacePictureOneTime : MonoBehaviour
{
    GameObject target;
    string meth;

    public static void CreatePicture(Sprite _sprite, string _sortingLayer, int _order, Vector3 _position, float _seconds, GameObject _target, string _meth)
    {
        GameObject obj = new GameObject("PlacePictureOneTime");
        obj.transform.position = _position;
        SpriteRenderer renderer = obj.AddComponent<SpriteRenderer>();
        renderer.sprite = _sprite;
        renderer.sortingLayerName = _sortingLayer;
        renderer.sortingOrder = _order;
        PlacePictureOneTime picture = obj.AddComponent<PlacePictureOneTime>();
        picture.target = _target;
        picture.meth = _meth;
        Delay.StartDelay(obj, "End", _seconds);
    }

    void End()
    {
        Destroy(gameObject);
        target.SendMessage(meth);
    }
}
