using UnityEngine;

namespace ServicesAndManagers
{
    public class SingletonMonoBehaviour<T> : MonoBehaviour
        where T : MonoBehaviour
    {
        /// <summary>
        /// Queues the check from the constructor, which Unity may call off the main thread, so no
        /// Unity API is used here.
        /// </summary>
        public SingletonMonoBehaviour()
        {
            SingletonManager.AddToSingletonActions(SingletonInstanceCheck);
        }

        // ReSharper disable once StaticMemberInGenericType, since we actually want one per subclass
        public static T Instance { get; private set; }


        /// <summary>
        /// Checks singletons, this makes sure there is only one of each, and removes extra instances of singleton game objects.
        /// This method is being run through the SingletonManager during Awake and LateUpdate.
        /// </summary>
        protected void SingletonInstanceCheck()
        {
            // The first check only finds an instance; duplicates are removed on a later check.
            if (Instance == null)
            {
                Instance = FindObjectOfType<T>();
                return;
            }

            // Logic to apply singleton more robustly: If we destroy old instances inside awake, items in awake of the new objects will not have been destroyed yet, and thus find old instances.
            // So we destroy old instances during the LateUpdate, which is guaranteed to be after Awake.

            foreach (var extraInstance in FindObjectsOfType<T>())
            {
                // Keeps the current Instance and removes the rest; Destroy on the component leaves
                // the game object itself in place.
                if (Instance == extraInstance) continue;

                Debug.LogError(
                    message: $"{typeof(T)} is a singleton. You can only create one instance of it. New instance will be destroyed");
                Destroy(extraInstance);
            }
        }
    }
}
