// Stand-in for the game engine's animation, audio, renderer and text components (UnityEngine,
// UnityEngine.UI). Nothing is drawn or heard: each remembers what it was told to play or show.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public string playing;

        public void Play() { playing = "default"; }

        public void CrossFade(string animation) { playing = animation; }

        public void Stop(string name) { if (playing == name) playing = null; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioClip played;

        public void PlayOneShot(AudioClip clip) { played = clip; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { }
}
