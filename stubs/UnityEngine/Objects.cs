// Stand-in for the Unity engine's objects and components: only what the game's scripts call,
// plus AddComponent and SendMessage for the start (example/), which builds the scenes in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Keeps the object through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).Kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool Kept;
        private bool active = true;
        private readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The new object joins the loaded scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => GetComponent<Transform>();
        public bool activeSelf => active;
        internal IEnumerable<MonoBehaviour> Behaviours => components.OfType<MonoBehaviour>();

        public void SetActive(bool value)
        {
            // This only sets the flag; Unity also calls OnEnable or OnDisable.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable is called when a component is added here, as Unity does; Start
            // waits for a frame.
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.Type) == null)
                    AddComponent(require.Type);
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        /// <summary>
        /// Calls the method of that name on every behaviour of the object, with the value when the
        /// method takes one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var behaviour in components.ToArray())
            {
                var method = behaviour is MonoBehaviour ? behaviour.GetType().GetMethod(methodName, Engine.Methods) : null;
                if (method == null)
                    continue;
                var parameters = method.GetParameters();
                object[] arguments = null;
                if (parameters.Length == 1)
                {
                    var type = parameters[0].ParameterType;
                    arguments = new[] { type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) };
                }
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                received = true;
            }
            // With no receiver this throws; Unity by default logs an error and goes on.
            if (!received)
                throw new MissingMethodException(name + " has no method " + methodName);
        }

        /// <summary>
        /// The first active object of that name in the loaded and kept scenes, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.Find(o => o.active && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, unlike Unity, which throws.
            return Engine.Objects.FindAll(o => o.active && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Started;
        private readonly List<(string name, IEnumerator routine, double resume)> routines = new List<(string, IEnumerator, double)>();

        /// <summary>
        /// Runs the IEnumerator method of that name at once up to its first yield.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            Advance(methodName, (IEnumerator)GetType().GetMethod(methodName, Engine.Methods).Invoke(this, null));
        }

        /// <summary>
        /// Drops every coroutine started under that method name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(r => r.name == methodName);
        }

        private void Advance(string name, IEnumerator routine)
        {
            // A yield of anything but WaitForSeconds, null included, is due at once, so a
            // coroutine started in Start or Update goes on in that same frame's resume pass; Unity
            // waits for the next frame.
            if (routine.MoveNext())
                routines.Add((name, routine, Time.Elapsed + ((routine.Current as WaitForSeconds)?.Seconds ?? 0)));
        }

        /// <summary>
        /// Goes on with each coroutine whose wait, in scaled time, is over.
        /// </summary>
        internal void ResumeCoroutines()
        {
            foreach (var waiting in routines.ToArray())
            {
                if (waiting.resume <= Time.Elapsed)
                {
                    routines.Remove(waiting);
                    Advance(waiting.name, waiting.routine);
                }
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type Type;

        public RequireComponent(Type requiredComponent)
        {
            Type = requiredComponent;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);

        /// <summary>
        /// Turns the position about the axis through point by angle degrees.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var k = axis.normalized;
            var v = position - point;
            double radians = angle * Math.PI / 180;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            // Only the position turns here; Unity's RotateAround also turns the object's rotation.
            position = point + v * cos + Vector3.Cross(k, v) * sin + k * (Vector3.Dot(k, v) * (1 - cos));
        }

        public void LookAt(Transform target)
        {
            forward = (target.position - position).normalized;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>
        /// The enabled camera on the first active object tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (var camera in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var component = camera.GetComponent<Camera>();
                    if (component != null && component.enabled)
                        return component;
                }
                return null;
            }
        }
    }

    public enum RigidbodyConstraints
    {
        None,
        FreezeAll,
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }
}
