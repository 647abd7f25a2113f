// Stand-in for the Unity engine: the components that the game's scripts use. Nothing is drawn or
// heard: sprites, clips and materials are blank placeholders with a name, animator parameters are
// only kept, and a sound that starts is noted for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> parameters = new Dictionary<string, int>();
        public float speed = 1;

        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public bool GetBool(string name) => GetInteger(name) != 0;
        public int GetInteger(string name) => parameters.TryGetValue(name, out int value) ? value : 0;

        internal override Object CloneFields()
        {
            Animator copy = (Animator)base.CloneFields();
            copy.parameters = new Dictionary<string, int>(parameters);
            return copy;
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        /// <summary>Noted as "object (clip)" when it can be heard.</summary>
        public void Play()
        {
            if (volume > 0 && AudioListener.volume > 0)
            {
                Engine.sounds.Add(clip == null ? name : name + " (" + clip.name + ")");
            }
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (AudioListener.volume > 0)
            {
                Engine.sounds.Add(clip.name);
            }
        }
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

    public class MeshRenderer : Renderer
    {
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Canvas : Behaviour
    {
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    /// <summary>An axis-aligned box at the object's world position; the scale does not count.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
    }

    public class HingeJoint2D : Behaviour
    {
        public bool useMotor;
    }
}
