// Stand-in for Unity's UnityEngine.Component, Transform and MonoBehaviour, outside Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>
    /// Where a GameObject hangs in the hierarchy.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new();

        public Transform parent { get; private set; }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    /// <summary>
    /// A script: the player sends it Awake, Start, Update, LateUpdate and OnDestroy by name.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
    }
}
