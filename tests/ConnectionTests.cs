using Example;
using NUnit.Framework;
using ServicesAndManagers;
using UnityEngine;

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
            Scene = new Scene(address);

            Assert.That(InternetConnectionService.IsConnectedToInternet, Is.EqualTo(connected));
        }

        [Test]
        public void DuplicateRemovesItsOwnGameObject()
        {
            Scene = new Scene("localhost");
            var duplicate = Scene.Root();
            duplicate.AddComponent<InternetConnectionService>();
            Player.RunFrame();

            Assert.That(duplicate == null);
            Assert.That(Object.FindObjectsOfType<InternetConnectionService>(), Has.Length.EqualTo(1));
        }
    }
}
