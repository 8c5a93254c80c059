// A plain stand-in for the Unity engine, not the engine: objects, components and the messages
// that reach them, just enough for the game's scripts to run.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Removes at once: the object leaves the scene, reads as null and gets no more messages.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unity waits for the end of the frame; here the children of a GameObject are not
            // destroyed with it, only left inactive under it.
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                Engine.objects.Remove(g);
                foreach (var c in g.components)
                    c.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static implicit operator bool(Object exists) => Alive(exists);
        public static bool operator ==(Object x, Object y) => !(Alive(x) || Alive(y)) || ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            // Unlike Unity, no OnDisable is ever sent, and OnEnable goes only to this object's own
            // components, disabled ones too, not to its children's.
            if (!was && activeInHierarchy)
                Send("OnEnable");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy)
            {
                Engine.Call(c, "Awake");
                Engine.Call(c, "OnEnable");
            }
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        /// <summary>
        /// A message that no component handles is ignored here, where Unity's default logs an
        /// error.
        /// </summary>
        public void SendMessage(string methodName) => Send(methodName);

        internal void Send(string methodName, params object[] args)
        {
            foreach (var c in components.ToArray())
                Engine.Call(c, methodName, args);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }
}
