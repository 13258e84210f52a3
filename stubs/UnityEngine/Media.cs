// Stand-in for the Unity engine: physics contacts come from the host, art is a name, a sound is a
// printed line, and text is a string.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color;
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }

    public class Light : Behaviour
    {
        public Color color;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        /// <summary>
        /// Prints the clip's name and ignores the position, where Unity plays the clip at that
        /// point in the scene.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>Moves its object by velocity times deltaTime each frame.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            if (ignore)
            {
                ignored.Add((collider1, collider2));
                ignored.Add((collider2, collider1));
            }
            else
            {
                ignored.Remove((collider1, collider2));
                ignored.Remove((collider2, collider1));
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
