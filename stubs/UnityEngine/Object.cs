// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and coroutines, with only the members that the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject with its children and components; references inside the copied tree
        /// point at the copies, others are kept. An asset is copied as it is.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object asset = (Object)((Object)original).MemberwiseClone();
                asset.name = original.name + "(Clone)";
                return (T)asset;
            }
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
            {
                Engine.Remap(c, map);
            }
            Engine.Wake(copy);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.activeSelf = source.activeSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                // As Unity's serialization: a new component with the public fields copied.
                var k = (Component)Activator.CreateInstance(c.GetType());
                // Copies only public instance fields. Unity's clone also copies private fields
                // marked [SerializeField], which this stub leaves at the values the new instance
                // starts with.
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    f.SetValue(k, f.GetValue(c));
                }
                k.gameObject = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, map).transform.Attach(copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Removes the object (a GameObject with its children) at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.doomed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool asset;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            asset = Engine.loadingAsset;
            components.Add(new Transform { gameObject = this });
            if (!asset)
            {
                Engine.objects.Add(this);
            }
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// Calls the method on every component that has it, private ones too.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                Engine.Call(c, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName, object value)
        {
            gameObject.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal List<Coroutine> routines = new List<Coroutine>();

        /// <summary>
        /// Runs the routine to its first yield now, then on from frame to frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            if (c.Step())
            {
                routines.Add(c);
            }
            return c;
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            return StartCoroutine((IEnumerator)Engine.Call(this, methodName, value));
        }

        public void StopCoroutine(Coroutine routine)
        {
            routines.Remove(routine);
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        float until;

        /// <summary>
        /// Advances the routine when its wait is over; false once it has ended.
        /// </summary>
        internal bool Step()
        {
            if (Time.time < until)
            {
                return true;
            }
            if (!routine.MoveNext())
            {
                return false;
            }
            // Only WaitForSeconds delays the routine. Any other yielded value, a nested Coroutine
            // or IEnumerator included, resumes it on the next frame, whereas Unity waits for a
            // yielded coroutine to finish.
            var wait = routine.Current as WaitForSeconds;
            until = wait == null ? 0 : Time.time + wait.seconds - 0.0001f;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Keeps localPosition, so the object's world position moves with the new parent.
                // Unity's parent setter keeps the world position instead.
                Attach(value);
                Engine.Wake(gameObject);
            }
        }

        internal void Attach(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public Vector3 position
        {
            // Only the parents' positions are added up. Unity also applies each parent's scale and
            // rotation.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
    }
}
