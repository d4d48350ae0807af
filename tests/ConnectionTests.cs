using NUnit.Framework;
using ServicesAndManagers;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// The internet connection check, pinging this machine only.
    /// </summary>
    public class ConnectionTests
    {
        [TestCase("localhost", true)]
        [TestCase("nonexistent.invalid", false)]
        public void CheckOnWakeGivesWhetherTheAddressAnswers(string address, bool connected)
        {
            var gameObject = new GameObject();
            gameObject.SetActive(false);
            Player.SetField(gameObject.AddComponent<InternetConnectionService>(), "addressToPing", address);
            gameObject.SetActive(true);

            Assert.That(InternetConnectionService.IsConnectedToInternet, Is.EqualTo(connected));
            Object.Destroy(gameObject);
            Player.RunFrame();
        }
    }
}
