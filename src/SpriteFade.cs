/*
 * Each StartFade adds a new SpriteFade to the object and sets the starting alpha at once. Its
 * Update then moves the alpha linearly each frame. At the end it removes the component and, if a
 * target is given, sends it the named message with or without the value.
 */
using UnityEngine;

/// <summary>
/// Fades the object's SpriteRenderer alpha over time, then sends the method to the target.
/// </summary>
public class SpriteFade : MonoBehaviour
{
    float from, to, seconds, elapsed;
    GameObject target;
    string meth;
    object value;

    public static void StartFade(GameObject _obj, float _from, float _to, float _seconds)
    {
        StartFade(_obj, _from, _to, _seconds, null, null, null);
    }

    public static void StartFade(GameObject _obj, float _from, float _to, float _seconds, GameObject _target, string _meth, object _value)
    {
        SpriteFade fade = _obj.AddComponent<SpriteFade>();
        fade.from = _from;
        fade.to = _to;
        fade.seconds = _seconds;
        fade.target = _target;
        fade.meth = _meth;
        fade.value = _value;
        fade.SetAlpha(_from);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // Zero or negative seconds jump straight to the end alpha on the first Update.
        float t = seconds > 0.0f ? System.Math.Min(1.0f, elapsed / seconds) : 1.0f;
        SetAlpha(from + (to - from) * t);
        if (t >= 1.0f)
        {
            Destroy(this);
            if (target != null)
            {
                // A null value sends the message without any argument.
                if (value == null)
                {
                    target.SendMessage(meth);
                }
                else
                {
                    target.SendMessage(meth, value);
                }
            }
        }
    }

    void SetAlpha(float _alpha)
    {
        SpriteRenderer renderer = GetComponent<SpriteRenderer>();
        // Without a SpriteRenderer the alpha is skipped, but the timing and the message still
        // happen.
        if (renderer != null)
        {
            Color c = renderer.color;
            renderer.color = new Color(c.r, c.g, c.b, _alpha);
        }
    }
}
