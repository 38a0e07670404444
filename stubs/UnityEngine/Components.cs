/*
 * Stand-in for the Unity engine: audio, animation, sprites, the camera and the UI components. They
 * keep their state only: nothing is drawn or heard. AudioSource.isPlaying is true from Play until
 * Stop.
 */
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop, playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly System.Collections.Generic.Dictionary<string, int> integers = new System.Collections.Generic.Dictionary<string, int>();

        public void SetInteger(string name, int value) { integers[name] = value; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5, fieldOfView = 60;

        /// <summary>The first camera tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.UI
{
    public class GraphicRaycaster : Behaviour { }

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text;
        public int fontSize = 14;
    }

    public class Button : Behaviour
    {
        public Image image => GetComponent<Image>();
    }

    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition;
    }

    public class Shadow : Behaviour
    {
        public Vector2 effectDistance;
    }

    public class Outline : Behaviour
    {
        public Vector2 effectDistance;
    }
}
