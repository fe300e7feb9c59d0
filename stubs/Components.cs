// Stand-in for the Unity engine's built-in components and assets that src/ uses: SpriteRenderer,
// Animator, AudioSource, Rigidbody2D, Collider2D, Collision2D, Sprite and AudioClip. Nothing is
// drawn, played or simulated: what would be seen or heard is printed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Only records and prints parameters: no states, transitions or animation events run. A
    /// trigger stays stored here, whereas Unity's Animator clears a trigger once a transition
    /// consumes it.
    /// </summary>
    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void SetBool(string name, bool value) { Set(name, value.ToString()); }
        public void SetTrigger(string name) { Set(name, "Trigger"); }

        void Set(string name, string value)
        {
            values[name] = value;
            Engine.Print("[anim] " + gameObject.name + " " + name + "=" + value);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying) Engine.Print("[sound] " + clip.name);
        }

        public void Stop() { isPlaying = false; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;
    }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }
        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }
}
