// A stand-in for the Unity engine: rendering, UI and sound keep what is set and draw or play
// nothing; sprites and clips are blank placeholders. See README.md.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        /// <summary>In seconds, as the host sets it; a blank clip lasts no time.</summary>
        public float length;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    /// <summary>Records each clip it played, with its volume, so that a host can see it. It is playing
    /// until the longest of its clips, its own or a one-shot, has run its length.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip clip, float volume)>();
        float playingUntil;
        public bool isPlaying => Time.time < playingUntil;
        public void Play() => Played(clip, volume);
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Played(clip, volume * volumeScale);

        void Played(AudioClip clip, float volume)
        {
            played.Add((clip, volume));
            if (clip) playingUntil = System.Math.Max(playingUntil, Time.time + clip.length);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
