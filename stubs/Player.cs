// Stand-in only, no Unity API: what the Unity player does around the scripts (the scene file's fields, frames, messages).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scene's frames and sends the scripts their messages.
    /// </summary>
    public static class Player
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Every live component, in creation order.
        /// </summary>
        internal static readonly List<Component> Components = new();

        private static readonly List<Object> ToDestroy = new();

        /// <summary>
        /// Sets a serialized field by name, as loading the scene file does.
        /// </summary>
        public static void SetField(object target, string field, object value) =>
            target.GetType().GetField(field, Members).SetValue(target, value);

        /// <summary>
        /// One frame: Start where not yet called, Update on all, LateUpdate on all, then the pending Destroys, which send OnDestroy to the scripts that woke.
        /// </summary>
        public static void RunFrame()
        {
            foreach (var behaviour in Active().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }

            foreach (var message in new[] { "Update", "LateUpdate" })
            {
                foreach (var behaviour in Active().Where(b => b.started))
                {
                    Send(behaviour, message);
                }
            }

            foreach (var obj in ToDestroy.ToList())
            {
                Remove(obj);
            }

            ToDestroy.Clear();
        }

        internal static void DestroyAtEndOfFrame(Object obj) => ToDestroy.Add(obj);

        /// <summary>
        /// Sends Awake to the components of gameObject and its children that are active in the hierarchy
        /// and not yet awake.
        /// </summary>
        internal static void Awake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy) return;
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }

            foreach (var child in gameObject.transform.children.ToList())
            {
                Awake(child.gameObject);
            }
        }

        private static List<MonoBehaviour> Active() =>
            Components.OfType<MonoBehaviour>().Where(b => b.gameObject.activeInHierarchy).ToList();

        /// <summary>
        /// Calls the message method, private ones too; like Unity, logs what it throws and goes on.
        /// </summary>
        private static void Send(MonoBehaviour behaviour, string message)
        {
            try
            {
                behaviour.GetType().GetMethod(message, Members)?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static void Remove(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (var child in gameObject.transform.children.ToList())
                {
                    Remove(child.gameObject);
                }

                gameObject.transform.SetParent(null);
                foreach (var component in gameObject.components.ToList())
                {
                    Remove(component);
                }
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour { awoken: true } behaviour) Send(behaviour, "OnDestroy");
                component.gameObject.components.Remove(component);
                Components.Remove(component);
            }
        }
    }
}
