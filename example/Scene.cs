using System;
using System.Collections.Generic;
using System.Linq;
using ServicesAndManagers;
using UI;
using UI.Settings;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// What the scene file holds, built on the stand-in engine as Unity loads it: serialized fields are set
    /// before the scripts read them.
    /// </summary>
    public class Scene
    {
        private readonly List<GameObject> _roots = new();
        private readonly GameObject _rowPrefab;

        public Scene(string addressToPing)
        {
            Root().AddComponent<SingletonManager>();

            var connection = Root();
            connection.SetActive(false);
            Player.SetField(connection.AddComponent<InternetConnectionService>(), "addressToPing", addressToPing);
            connection.SetActive(true);

            // A prefab asset gets no messages and isn't found: it is kept under an inactive object.
            var prefabs = Root();
            prefabs.SetActive(false);
            _rowPrefab = Child(prefabs);
            var row = _rowPrefab.AddComponent<SettingExplainerHandler>();
            Player.SetField(row, "titleText", Child(_rowPrefab).AddComponent<Text>());
            Player.SetField(row, "explainerText", Child(_rowPrefab).AddComponent<Text>());
            row.toggleButtonObject = Child(_rowPrefab);
            row.toggleButtonObject.AddComponent<ToggleButtonHandler>();

            Layout = Root().transform;
            SettingsHandler = AddSettingsHandler(Layout);
        }

        public Transform Layout { get; }

        public GeneralSettingsHandler SettingsHandler { get; }

        /// <summary>
        /// A GeneralSettingsHandler with a row for each RaceHubSettingsBool, built under layout.
        /// </summary>
        public GeneralSettingsHandler AddSettingsHandler(Transform layout)
        {
            var items = Enum.GetValues<RaceHubSettingsBool>().Select(setting =>
            {
                var item = new GeneralSettingsItem<RaceHubSettingsBool>();
                Player.SetField(item, "setting", setting);
                Player.SetField(item, "title", new LocalizedString("Settings", $"{setting}_TITLE"));
                Player.SetField(item, "text", new LocalizedString("Settings", $"{setting}_TEXT"));
                return item;
            }).ToList();
            var handler = Root().AddComponent<GeneralSettingsHandler>();
            Player.SetField(handler, "SettingsExplainerPrefab", _rowPrefab);
            Player.SetField(handler, "layout", layout);
            Player.SetField(handler, "settingsListBools", items);
            return handler;
        }

        /// <summary>
        /// The toggle of the row at index under the layout.
        /// </summary>
        public ToggleButtonHandler Toggle(int row) =>
            Layout.GetChild(row).gameObject.GetComponent<SettingExplainerHandler>().toggleButtonObject
                .GetComponent<ToggleButtonHandler>();

        /// <summary>
        /// Each row under the layout as it shows: title, text and toggle state.
        /// </summary>
        public IEnumerable<(string Title, string Text, bool IsOn)> Rows() =>
            Enumerable.Range(0, Layout.childCount).Select(row => (Shown(row, 0), Shown(row, 1), Toggle(row).IsOn));

        private string Shown(int row, int child) => Layout.GetChild(row).GetChild(child).gameObject.GetComponent<Text>().text;

        /// <summary>
        /// A GameObject at the scene's root, destroyed with the scene.
        /// </summary>
        public GameObject Root()
        {
            var gameObject = new GameObject();
            _roots.Add(gameObject);
            return gameObject;
        }

        private static GameObject Child(GameObject parent)
        {
            var child = new GameObject();
            child.transform.SetParent(parent.transform);
            return child;
        }

        /// <summary>
        /// Runs frames enough for new objects to start and pending changes to show.
        /// </summary>
        public static void RunFrames()
        {
            Player.RunFrame();
            Player.RunFrame();
        }

        /// <summary>
        /// Destroys the scene's objects at the end of the next frame.
        /// </summary>
        public void Destroy() => _roots.ForEach(Object.Destroy);
    }
}
