// Stand-in for Unity's UnityEngine.Object, outside Unity: equality with null, Destroy, Instantiate and Find.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every object the engine owns. A destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => destroyed ? "null" : GetType().Name;

        /// <summary>
        /// Destroys the object at the end of the frame; a GameObject takes its components and children with it.
        /// </summary>
        public static void Destroy(Object obj) => Player.DestroyAtEndOfFrame(obj);

        /// <summary>
        /// Copies the original with its components and children under parent; references into the original
        /// point at their copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            var clone = Copy(original, copies);
            foreach (var (from, to) in copies)
            {
                foreach (var field in from.GetType()
                             .GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                             .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
                {
                    var value = field.GetValue(from);
                    field.SetValue(to, value is Object o && copies.TryGetValue(o, out var copy) ? copy : value);
                }
            }

            clone.transform.SetParent(parent);
            Player.Awake(clone);
            return clone;
        }

        private static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            var clone = new GameObject { activeSelf = original.activeSelf };
            copies[original] = clone;
            copies[original.transform] = clone.transform;
            foreach (var component in original.components.Skip(1))
            {
                copies[component] = clone.Attach(component.GetType());
            }

            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject, copies).transform.SetParent(clone.transform);
            }

            return clone;
        }

        /// <summary>
        /// The first live component of type T in an active GameObject, in creation order.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Player.Components.Where(c => c.gameObject.activeInHierarchy).OfType<T>().ToArray();
    }
}
