// Stand-in for the Unity engine's sound device: an AudioSource prints each clip it starts or
// stops, with volume and loop, so a run shows what is heard. Nothing is played.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1.0f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        AudioClip last;

        public void Play()
        {
            isPlaying = true;
            last = clip;
            Print("play", clip, volume, loop);
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            isPlaying = true;
            last = oneShot;
            Print("play", oneShot, volume * volumeScale, false);
        }

        // Stops the clip and any one-shots of this source.
        public void Stop()
        {
            if (isPlaying)
            {
                Print("stop", last, volume, loop);
            }
            isPlaying = false;
        }

        void Print(string what, AudioClip c, float v, bool looping)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[sound] {0} {1} volume {2:0.00}{3}{4}", what,
                c == null ? "(none)" : c.name, v, looping ? " loop" : "", mute ? " muted" : ""));
        }
    }
}
