// Plain stand-in for the Unity engine, which is not on this machine: only the members that the
// plug-in, the example and the tests call, so that the plug-in's code builds and runs outside Unity.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject
    {
        private readonly List<Component> _components = new List<Component>();

        public string name { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
        }

        public T GetComponent<T>() where T : Component
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return _components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Adds a new component, then calls its Awake as the engine does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            var awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if ( awake != null ) awake.Invoke(component, null);
            return component;
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// The first camera added stands for the main camera.
        /// </summary>
        public static Camera main { get; private set; }

        void Awake()
        {
            if ( main == null ) main = this;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PhysicsRaycaster : MonoBehaviour
    {
    }
}
