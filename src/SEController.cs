/*
 * Plays one looping sound effect at a time on a single AudioSource, which the first call adds to
 * the SoundController's object along with one SEController that does the fading. Every call stops
 * what was playing and restarts with the new clip, storing start and end volumes already scaled by
 * the SE volume. That one instance's Update moves the volume linearly each frame and stops the
 * source when a fade out reaches zero.
 */
using UnityEngine;

/// <summary>
/// One looping sound at a time, beside the SoundController: plain, fading in or fading out, at the
/// SE volume.
/// </summary>
public class SEController : MonoBehaviour
{
    static AudioSource source;
    static SEController fader;
    float from, to, seconds, elapsed;
    bool fading;

    static void Begin(string _name, float _from, float _to, float _seconds)
    {
        if (source == null)
        {
            source = SoundController.Instance.gameObject.AddComponent<AudioSource>();
            fader = SoundController.Instance.gameObject.AddComponent<SEController>();
        }
        SoundVolume volume = SoundController.Instance.volume;
        source.Stop();
        source.clip = SoundController.Clip(_name);
        source.loop = true;
        source.mute = volume.Mute;
        source.volume = _from * volume.SE;
        // For example, FadeOUTSe at 0.5 with an SE volume of 0.8 fades from 0.4 to 0.
        fader.from = _from * volume.SE;
        fader.to = _to * volume.SE;
        fader.seconds = _seconds;
        fader.elapsed = 0.0f;
        // Zero seconds means a fixed volume, as LoopSe uses, and Update then never divides by it.
        fader.fading = _seconds > 0.0f;
        source.Play();
    }

    public static void LoopSe(string _name, float _volume)
    {
        Begin(_name, _volume, _volume, 0.0f);
    }

    public static void FadeINSe(string _name, float _seconds)
    {
        Begin(_name, 0.0f, 1.0f, _seconds);
    }

    public static void FadeOUTSe(string _name, float _seconds)
    {
        FadeOUTSe(_name, 1.0f, _seconds);
    }

    public static void FadeOUTSe(string _name, float _volume, float _seconds)
    {
        Begin(_name, _volume, 0.0f, _seconds);
    }

    public static void SEEND()
    {
        if (source != null)
        {
            fader.fading = false;
            source.Stop();
        }
    }

    void Update()
    {
        if (fading)
        {
            elapsed += Time.deltaTime;
            float t = System.Math.Min(1.0f, elapsed / seconds);
            source.volume = from + (to - from) * t;
            if (t >= 1.0f)
            {
                fading = false;
                // A fade in stays at full volume; a fade out ends in silence and stops.
                if (to <= 0.0f)
                {
                    source.Stop();
                }
            }
        }
    }
}
