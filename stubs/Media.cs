// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): sound,
// animation, sprites, cameras, materials and the UI widgets the game's scripts call. Nothing is
// drawn or heard; the state is kept for the host to print. Sprites, clips and textures are named
// placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Texture mainTexture;

        public Material(string name) { this.name = name; }

        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;

        /// <summary>
        /// isPlaying stays true until Stop, while in Unity it turns false once the clip has played
        /// to its end.
        /// </summary>
        public void Play() { isPlaying = true; }

        /// <summary>
        /// The delay is ignored and the sound counts as playing at once.
        /// </summary>
        public void PlayDelayed(float delay) { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AnimationState
    {
        public float speed = 1, time, length;
    }

    public class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>The clip last played.</summary>
        public string playing;

        public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }

        public void AddClip(string name, float length) { states[name] = new AnimationState { length = length }; }

        /// <summary>
        /// Returns true even for a name with no clip, where Unity returns false.
        /// </summary>
        public bool Play(string name)
        {
            playing = name;
            return true;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public Color startColor = Color.white;
    }

    public class Camera : Component
    {
        public bool orthographic;
        public float fieldOfView = 60, orthographicSize = 5;
    }

    public class TrailRenderer : Component
    {
        public bool enabled = true;
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        float current;

        public float minValue = 0, maxValue = 1;

        /// <summary>Kept between minValue and maxValue.</summary>
        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp(value, minValue, maxValue); }
        }
    }

    public class Toggle : Component
    {
        public bool isOn = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The scene a script asked to load; the host builds it again.</summary>
        public static int? requestedScene;

        public static void LoadScene(int sceneBuildIndex) { requestedScene = sceneBuildIndex; }

        /// <summary>
        /// Always gives build index 0, whatever scene was asked for.
        /// </summary>
        public static Scene GetActiveScene() { return new Scene(); }
    }
}
