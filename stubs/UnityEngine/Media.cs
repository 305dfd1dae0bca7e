// Stand-in for the Unity engine's renderers, art and sound: SpriteRenderer, MeshRenderer, TextMesh,
// Sprite, AudioClip, AudioSource, Animation and ParticleSystem. Nothing is drawn or heard: a sound or
// an animation clip that would play prints one line with its name on standard output.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A blank placeholder image; its name tells what it shows.
    /// </summary>
    public sealed class Sprite : Object
    {
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>
        /// A silent clip of lengthSamples / frequency seconds.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleSystem : Component
    {
    }

    /// <summary>
    /// isPlaying holds for the clip's length in real time after Play, until Pause.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized] float playedAt = float.NegativeInfinity;

        public bool isPlaying
        {
            get { return clip != null && Time.realtime - playedAt < clip.length; }
        }

        public void Play()
        {
            playedAt = Time.realtime;
            Console.WriteLine("sound: " + (clip == null ? "none" : clip.name));
        }

        public void Pause()
        {
            playedAt = float.NegativeInfinity;
            Console.WriteLine("sound paused: " + (clip == null ? "none" : clip.name));
        }
    }

    public class Animation : Behaviour
    {
        public bool Play(string animation)
        {
            Console.WriteLine("animation: " + animation);
            return true;
        }

        public void Stop(string name)
        {
            Console.WriteLine("animation stopped: " + name);
        }
    }
}
