// Stand-in for the Unity engine (not Unity itself): objects, components and transforms, only as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            // This only sets a flag. Unlike Unity, the object never compares equal to null
            // afterwards, and GetComponent still finds it.
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject()
        {
            transform = (Transform)AddComponent(typeof(Transform));
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                Engine.scripts.Add(script);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        /// <summary>Calls the named method, of any visibility, on each of this object's components.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, null);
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
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>A child's world rotation follows its parent's; positions are the same local and world.</summary>
    public class Transform : Component
    {
        Vector3 place;
        Quaternion turn = Quaternion.identity;
        public Transform parent;

        public Vector3 position { get => place; set => place = value; }
        public Vector3 localPosition { get => place; set => place = value; }
        public Quaternion rotation
        {
            get => parent == null ? turn : parent.rotation * turn;
            set => turn = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }
        public Quaternion localRotation { get => turn; set => turn = value; }

        public void LookAt(Vector3 worldPosition)
        {
            turn = Quaternion.LookRotation(worldPosition - place);
        }

        /// <summary>Moves along the transform's own axes.</summary>
        public void Translate(Vector3 translation)
        {
            // This uses the local turn, while Unity uses the world rotation, so the two differ for
            // a child of a turned parent.
            place = place + turn * translation;
        }
    }
}
