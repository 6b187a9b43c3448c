using UnityEngine;

/// <summary>
/// Sends the method to the object after the time.
/// </summary>
public class Delay : MonoBehaviour
{
    string meth;
    float seconds;

    public static void StartDelay(GameObject _obj, string _meth, float _seconds)
    {
        Delay delay = _obj.AddComponent<Delay>();
        delay.meth = _meth;
        delay.seconds = _seconds;
    }

    void Update()
    {
        seconds -= Time.deltaTime;
        if (seconds <= 0.0f)
        {
            Destroy(this);
            gameObject.SendMessage(meth);
        }
    }
}
