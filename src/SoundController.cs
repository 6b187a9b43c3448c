/*
 * Holds one SoundController found in the scene, with one AudioSource for looping BGM and one for
 * sound effects, both created in Awake. Volume and mute are read from SoundVolume at each play
 * call, so a change takes effect on the next call.
 */
using UnityEngine;

/// <summary>
/// Plays the BGM and the one-shot sounds from Resources/Sound at the SoundVolume volumes.
/// </summary>
public class SoundController : MonoBehaviour
{
    protected static SoundController instance;
    public SoundVolume volume = new SoundVolume();
    AudioSource bgmSource;
    AudioSource seSource;

    public static SoundController Instance
    {
        get
        {
            if (instance == null)
            {
                // Lazily finds the first active SoundController; if there is none, it logs an
                // error and returns null.
                instance = (SoundController)FindObjectOfType(typeof(SoundController));

                if (instance == null)
                {
                    Debug.LogError("SoundController Instance Error");
                }
            }

            return instance;
        }
    }

    void Awake()
    {
        volume.Init();
        bgmSource = gameObject.AddComponent<AudioSource>();
        seSource = gameObject.AddComponent<AudioSource>();
    }

    public static AudioClip Clip(string _name)
    {
        return Resources.Load<AudioClip>("Sound/" + _name);
    }

    public void PlayBGM(string _name)
    {
        bgmSource.Stop();
        bgmSource.clip = Clip(_name);
        bgmSource.loop = true;
        bgmSource.volume = volume.BGM;
        bgmSource.mute = volume.Mute;
        bgmSource.Play();
    }

    public void PlaySE(string _name)
    {
        seSource.volume = volume.SE;
        seSource.mute = volume.Mute;
        // PlayOneShot lets several effects overlap on one source, and StopSE cuts all of them.
        seSource.PlayOneShot(Clip(_name), 1.0f);
    }

    public void StopSE()
    {
        seSource.Stop();
    }
}
