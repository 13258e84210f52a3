// Stand-in for the Unity engine: objects, components, messages and the frame, written from the
// callers in src/. No rendering and no physics solving: the host (example/) gives input and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        /// <summary>False for null and for a destroyed object, as in Unity.</summary>
        public static implicit operator bool(Object o) => o is not null && o.Alive;

        /// <summary>The object no longer counts as live; it leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object o) => o.destroyed = true;

        /// <summary>A new object with copies of the prefab's components, each given Awake at once.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            copy.components.AddRange(source.components.Select(c => c.CopyTo(copy)));
            copy.transform.position = position;
            copy.components.ForEach(c => c.Send("Awake"));
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Host.objects.Where(o => o && o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.Send("Awake");
            return component;
        }

        /// <summary>Calls the method on every component that has it; value is its argument when given.</summary>
        public void SendMessage(string methodName, object value = null) => components.ToList().ForEach(c => c.Send(methodName, value));

        /// <summary>The first active, live object with the tag, kept objects first; null when none.</summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o && o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        internal override bool Alive => !destroyed && gameObject.Alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        /// <summary>
        /// A message is found by name, public or private, as Unity does. Parameters left out take
        /// their defaults. An exception is printed and the frame goes on, as in Unity's console.
        /// </summary>
        internal void Send(string message, object value = null)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try
            {
                method.Invoke(this, method.GetParameters().Select((p, i) => i == 0 && value != null ? value : p.DefaultValue).ToArray());
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in " + GetType().Name + "." + message + ": " + (e.InnerException ?? e).Message);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs at once up to the first yield; each yield resumes after the next frame's Updates.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Host.routines.Add((this, routine));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 eulerAngles;

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
        public void Translate(Vector3 translation) => position += translation;
    }

    /// <summary>The host side, not Unity's: the objects, one frame, and a contact between two objects.</summary>
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        public static float step = 0.02f;

        /// <summary>Back to a player that has just started: no objects, no input, time running.</summary>
        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            Physics2D.ignored.Clear();
            SceneManager.pending = -1;
            Time.timeScale = 1f;
            Input.mousePosition = default;
            Cursor.visible = true;
            Advertisement.isInitialized = false;
            Advertisement.result = ShowResult.Finished;
        }

        static bool Running(MonoBehaviour b) => b && b.enabled && b.gameObject.activeSelf;

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(Running).ToList();

        /// <summary>
        /// Start for the new, Update for the rest, coroutines, motion, the destroyed go, then a scene
        /// asked for loads.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            var waiting = routines.ToList();
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Running(b))
                    b.Send("Update");
            foreach (var r in waiting)
                if (!r.owner || !r.routine.MoveNext())
                    routines.Remove(r);
            foreach (GameObject o in objects.Where(o => o && o.activeSelf))
                if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                    o.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            objects.RemoveAll(o => !o);
            Input.given.Clear();
            SceneManager.Flush();
        }

        /// <summary>A trigger contact when either collider is a trigger, else a collision; an ignored pair gets nothing.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            Collider2D first = a.GetComponent<Collider2D>(), second = b.GetComponent<Collider2D>();
            if (Physics2D.ignored.Contains((first, second)))
                return;
            bool trigger = first.isTrigger || second.isTrigger;
            string message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
            a.SendMessage(message, trigger ? second : new Collision2D { gameObject = b });
            b.SendMessage(message, trigger ? first : new Collision2D { gameObject = a });
        }
    }
}
