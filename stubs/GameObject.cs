// Stand-in for Unity's UnityEngine.GameObject, outside Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// An object of the scene: a Transform and the components added to it.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new();

        public GameObject()
        {
            transform = (Transform)Attach(typeof(Transform));
        }

        public Transform transform { get; }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Activating wakes the components that become active in the hierarchy.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Player.Awake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Attach(typeof(T));
            Player.Awake(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Creates a component on this object without waking it.
        /// </summary>
        internal Component Attach(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Player.Components.Add(component);
            return component;
        }
    }
}
