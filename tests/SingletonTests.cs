/*
 * Checks that after a second settings handler is added and frames run, only the first handler
 * remains and is Instance.
 */
using Example;
using NUnit.Framework;
using UI.Settings;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// The singleton mechanism, on the settings screen.
    /// </summary>
    public class SingletonTests : SceneTest
    {
        [Test]
        public void SecondInstanceIsRemovedAndTheFirstStays()
        {
            Scene = new Scene("localhost");
            Scene.RunFrames();
            Scene.AddSettingsHandler(Scene.Root().transform);
            Scene.RunFrames();

            // Only live components on active objects are found, so an array holding just the first
            // handler means the second is gone.
            Assert.That(Object.FindObjectsOfType<GeneralSettingsHandler>(), Is.EqualTo(new[] { Scene.SettingsHandler }));
            Assert.That(GeneralSettingsHandler.Instance == Scene.SettingsHandler);
        }
    }
}
