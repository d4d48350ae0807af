/*
 * Tests the internet connection service with Scene-built objects, pinging either localhost or an
 * address that should not answer. One test checks that a second service on another object leaves
 * only one live service after a frame. Another resets the service's private statics by reflection,
 * then checks that the value reads offline until a Scene builds and wakes a service.
 */
using System;
using System.Reflection;
using Example;
using NUnit.Framework;
using ServicesAndManagers;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Tests
{
    /// <summary>
    /// The internet connection check, pinging this machine only.
    /// </summary>
    public class ConnectionTests : SceneTest
    {
        [TestCase("localhost", true)]
        [TestCase("nonexistent.invalid", false)]
        public void CheckOnWakeGivesWhetherTheAddressAnswers(string address, bool connected)
        {
            // The Scene constructor sets addressToPing while the object is inactive, so the
            // service already has the address when it wakes.
            Scene = new Scene(address);

            Assert.That(InternetConnectionService.IsConnectedToInternet, Is.EqualTo(connected));
        }

        [Test]
        public void DuplicateRemovesItsOwnGameObject()
        {
            Scene = new Scene("localhost");
            var duplicate = Scene.Root();
            duplicate.AddComponent<InternetConnectionService>();
            // Pending Destroy calls are carried out at the end of this frame.
            Player.RunFrame();

            // A destroyed Object compares equal to null through the overloaded ==, so this passes
            // once the GameObject itself is gone.
            Assert.That(duplicate == null);
            Assert.That(Object.FindObjectsOfType<InternetConnectionService>(), Has.Length.EqualTo(1));
        }

        [Test]
        public void ReadBeforeAnyWakeIsOfflineUntilTheServiceWakes()
        {
            // As at a new start: no service has woken and no check has run.
            SetStatic("_instance", null);
            // DateTime.MinValue marks that no check has run.
            SetStatic("_timeLastCheck", DateTime.MinValue);

            Assert.That(InternetConnectionService.IsConnectedToInternet, Is.False);
            Scene = new Scene("localhost");
            Assert.That(InternetConnectionService.IsConnectedToInternet, Is.True);
        }

        private static void SetStatic(string field, object value) => typeof(InternetConnectionService)
            .GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }
}
