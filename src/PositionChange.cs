using UnityEngine;

/// <summary>
/// Puts the object at from, then after the delay moves it to to over the time.
/// </summary>
public class PositionChange : MonoBehaviour
{
    Vector2 from, to;
    float seconds, delay, elapsed;

    public static void StartPosition(GameObject _obj, Vector2 _from, Vector2 _to, float _seconds, float _delay)
    {
        PositionChange move = _obj.AddComponent<PositionChange>();
        move.from = _from;
        move.to = _to;
        move.seconds = _seconds;
        move.delay = _delay;
        _obj.transform.position = _from;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = seconds > 0.0f ? System.Math.Min(1.0f, (elapsed - delay) / seconds) : 1.0f;
        if (t > 0.0f)
        {
            transform.position = new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
        }
        if (t >= 1.0f)
        {
            Destroy(this);
        }
    }
}
