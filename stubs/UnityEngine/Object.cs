// Stand-in for the engine, not the engine: the object and component types the scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the object with each of its components at the position; the rotation is kept out.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return original.Copy(position);
        }

        /// <summary>
        /// Destroys a GameObject at the end of the frame, after t seconds of scaled time.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj is GameObject gameObject)
            {
                Engine.Destroy(gameObject, t);
            }
        }

        /// <summary>
        /// The components of type T on the active objects of the scene, in order of creation.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, awoken;
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; } = new Transform();
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf;

        /// <summary>
        /// Made while a scene's code runs, it belongs to that scene; made at any other time, it is a
        /// prefab, outside the scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            inScene = Engine.building;
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value && inScene && !Engine.building)
            {
                Awake();
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// The first active object of the scene with the tag, in order of creation, else null.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }

        internal GameObject Copy(Vector3 position)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.position = position;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                copy.components.Add(component.CopyTo(copy));
            }
            if (!copy.inScene)
            {
                copy.inScene = true;
                Engine.objects.Add(copy);
            }
            copy.Awake();
            return copy;
        }

        /// <summary>
        /// Once per object: Awake on its scripts, and a playOnAwake sound starts.
        /// </summary>
        internal void Awake()
        {
            if (awoken)
            {
                return;
            }
            awoken = true;
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour script)
                {
                    Engine.Send(script, "Awake");
                }
                if (component is AudioSource audio && audio.enabled && audio.playOnAwake)
                {
                    audio.Play();
                }
            }
        }

        /// <summary>
        /// Calls the method by name on every script of the object, disabled ones too.
        /// </summary>
        internal void Send(string message, object argument = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Send(script, message, argument);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject gameObject)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = gameObject;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                bool was = on;
                on = value;
                if (value && !was)
                {
                    Enabled();
                }
            }
        }

        internal virtual void Enabled()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Calls the method after time seconds, then every repeatRate seconds, on scaled time.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { owner = gameObject, script = this, method = methodName, left = time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            foreach (Engine.Timer timer in Engine.timers.Where(t => t.script == this && t.method == methodName))
            {
                timer.done = true;
            }
        }
    }

    public class Transform
    {
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform
    {
    }
}
