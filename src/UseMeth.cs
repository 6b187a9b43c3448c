using UnityEngine;

public static class UseMeth
{
    /// <summary>
    /// True when the point lies in the object's sprite rectangle (centred on its position, scaled
    /// by its localScale) and the object is active in the hierarchy.
    /// </summary>
    public static bool GameObjectRectBool(GameObject _obj, Vector2 _pos)
    {
        if (_obj == null || !_obj.activeInHierarchy)
        {
            return false;
        }
        SpriteRenderer renderer = _obj.GetComponent<SpriteRenderer>();
        if (renderer == null || renderer.sprite == null)
        {
            return false;
        }
        float width = renderer.sprite.rect.width * _obj.transform.localScale.x;
        float height = renderer.sprite.rect.height * _obj.transform.localScale.y;
        Vector2 center = _obj.transform.position;
        return new Rect(center.x - width / 2.0f, center.y - height / 2.0f, width, height).Contains(_pos);
    }

    /// <summary>
    /// The sprite of that name under the Resources path, null when there is none.
    /// </summary>
    public static Sprite SpriteLoader(string _path, string _name)
    {
        foreach (Sprite sprite in Resources.LoadAll<Sprite>(_path))
        {
            if (sprite.name == _name)
            {
                return sprite;
            }
        }
        return null;
    }
}
