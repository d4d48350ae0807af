using System;
using System.Collections.Generic;
using UnityEngine;

namespace ServicesAndManagers
{

    /// <summary>
    /// This is a workaround for Unity not managing order of initialization for generic singletons.
    /// The idea is that each singleton registers an action, that we run during first Awake, which is guaranteed to be the singleton awake.
    /// We rerun in LateUpdate to make sure all singletons have been initialized.
    /// </summary>
    public class SingletonManager : MonoBehaviour
    {
        /// <summary>
        /// Static and shared by every SingletonMonoBehaviour, which adds entries from its
        /// constructor.
        /// </summary>
        private static readonly List<Action> SingletonActions = new();

        public static void AddToSingletonActions(Action action)
        {
            SingletonActions.Add(action);
        }

        /// <summary>
        /// Perform typical Unity per-instance initialization.
        /// </summary>
        private void Awake()
        {
            // Runs actions queued by constructors of objects created before this Awake.
            RunSingletonActions();
        }

        /// <summary>
        /// Called every frame after all Update functions have been called. LateUpdate is always called after all Update members are finished.
        /// </summary>
        private void LateUpdate()
        {
            //Stop early so we don't spend extra time in RunSingletonActions
            if (SingletonActions.Count > 0)
            {
                // Picks up singletons constructed after Awake, such as ones instantiated later at
                // runtime.
                RunSingletonActions();
            }
        }


        /// <summary>
        /// This will run all actions registered as singletonactions.
        /// Specifically I use this to create singleton objects.
        /// This method makes sure only one instance of each singleton is generated.
        /// it will also parse the instance to all singleton scripts.
        /// This method is being run inside Awake and LateUpdate
        /// </summary>
        private static void RunSingletonActions()
        {
            foreach (var singletonAction in SingletonActions)
            {
                try
                {
                    // For a destroyed Unity object the target's ToString yields "null", so its
                    // check is skipped instead of acting on a dead instance.
                    if (singletonAction.Target.ToString() == "null") continue; // Throws no error if singleton has been destroyed, by being called via parent's LateUpdate.
                }
                catch (Exception)
                {
                    // Reached when ToString throws, e.g. for a static method with no target; the
                    // action is skipped, not run.
                    Debug.LogError("Unknown singleton target");
                    continue;
                }

                singletonAction.Invoke();
            }

            // Cleared after running, so each action runs at most once; actions added during the
            // loop would break the enumeration.
            SingletonActions.Clear();
        }
    }
}
