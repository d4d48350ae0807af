using System;
using System.Collections.Generic;
using ServicesAndManagers;
using UnityEngine;

namespace UI.Settings
{
    /// <summary>
    /// Registers itself with SingletonManager through the base constructor, so Instance is resolved
    /// by that manager rather than here.
    /// </summary>
    public class GeneralSettingsHandler : SingletonMonoBehaviour<GeneralSettingsHandler>
    {
        [SerializeField] private GameObject SettingsExplainerPrefab;
        [SerializeField] private Transform layout;
        [SerializeField] private List<GeneralSettingsItem<RaceHubSettingsBool>> settingsListBools;
        private readonly List<SettingExplainerHandler> _generatedItems = new();
        private bool settingsChanged;

        /// <summary>
        /// Perform typical Unity per-instance initialization.
        /// </summary>
        private void Start()
        {
            GenerateSettingsItems();
            // Subscribed after the first build, so the initial build never waits on the flag;
            // OnDestroy unsubscribes.
            SettingsManager.RaceHubSettingChangedEvent += OnSettingsChanged;
        }

        /// <summary>
        /// Stops listening, so the static event holds no destroyed handler.
        /// </summary>
        private void OnDestroy()
        {
            SettingsManager.RaceHubSettingChangedEvent -= OnSettingsChanged;
        }

        /// <summary>
        /// Called once per frame to update the state of this game object.
        /// </summary>
        private void Update()
        {
            // If settings have been changed we need to regenerate the item UIs

            if (! settingsChanged) return;

            // The flag is cleared before rebuilding, so several change events within one frame
            // cause a single rebuild on the next Update.
            settingsChanged = false;
            GenerateSettingsItems();
        }

        /// <summary>
        /// Generate setting items based on the lists sent from the inspector
        /// </summary>
        private void GenerateSettingsItems()
        {
            // First delete all generated items if there's any
            foreach (var item in _generatedItems)
            {
                // Destroy is deferred to the end of the frame, so old and new rows coexist under
                // the layout until then.
                Destroy(item.gameObject);
            }

            _generatedItems.Clear();

            foreach (var settingsItem in settingsListBools)
            {
                var thisSettingsExplainer = Instantiate(SettingsExplainerPrefab, layout)
                    .GetComponent<SettingExplainerHandler>();
                thisSettingsExplainer.title = settingsItem.Title;
                thisSettingsExplainer.text = settingsItem.Text;
                thisSettingsExplainer
                    .SettingExplainerInputType = settingsItem.InputType;
                var toggleButton =
                    thisSettingsExplainer.toggleButtonObject.GetComponent<ToggleButtonHandler>();
                // The closure captures this loop's settingsItem, so each toggle writes to its own
                // setting.
                toggleButton.AddToToggleButtonDelegate(value =>
                    SettingsManager.SetBoolSetting(settingsItem.Setting,
                        value));
                // The toggle is set from the stored value after the delegate is attached; whether
                // this call fires the delegate depends on the second argument.
                toggleButton.SetButtonState(SettingsManager.GetBoolSetting(settingsItem.Setting), true);
                _generatedItems.Add(thisSettingsExplainer);
            }
        }


        /// <summary>
        /// Called when the settings change event is fired
        /// </summary>
        /// <param name="sender">The sender who fired the event</param>
        /// <param name="args">Parameters sent with the event</param>
        private void OnSettingsChanged(object sender, EventArgs args)
        {
            // Only sets a flag; the rebuild happens in Update on the main thread.
            settingsChanged = true;
        }
    }
}
