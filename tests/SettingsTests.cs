/*
 * Tests that the settings screen shows one row per setting, with its title, explanation and stored
 * state. It also tests that a click stores the flipped value and leaves rows that match the stored
 * settings again.
 */
using System;
using System.Linq;
using Example;
using NUnit.Framework;
using ServicesAndManagers;

namespace Tests
{
    /// <summary>
    /// The general settings screen: its rows and the settings they store.
    /// </summary>
    public class SettingsTests : SceneTest
    {
        [Test]
        public void RowsShowTheSettingsAndAClickStoresOneAndRebuildsThem()
        {
            Scene = new Scene("localhost");
            // Two frames let the instantiated rows run Start and fill in their texts.
            Scene.RunFrames();
            Assert.That(Scene.Rows(), Is.EqualTo(StoredRows()));
            var first = Enum.GetValues<RaceHubSettingsBool>()[0];
            var stored = SettingsManager.GetBoolSetting(first);
            var clicked = Scene.Toggle(0);

            clicked.OnClick();
            Scene.RunFrames();

            Assert.That(SettingsManager.GetBoolSetting(first), Is.EqualTo(!stored));
            // A different component at row 0 means the row was rebuilt. Once the old toggle is
            // destroyed, it compares equal to null, so != still holds.
            Assert.That(Scene.Toggle(0) != clicked);
            Assert.That(Scene.Rows(), Is.EqualTo(StoredRows()));
        }

        /// <summary>
        /// GetLocalizedString returns the entry itself, so the expected texts are the setting names
        /// with the _TITLE and _TEXT suffixes.
        /// </summary>
        private static object StoredRows() => Enum.GetValues<RaceHubSettingsBool>()
            .Select(setting => ($"{setting}_TITLE", $"{setting}_TEXT", SettingsManager.GetBoolSetting(setting)));
    }
}
