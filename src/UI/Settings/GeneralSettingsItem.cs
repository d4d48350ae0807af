/*
 * Holds one inspector-configured setting: an enum key, its input type and localized title and
 * text, which GeneralSettingsHandler turns into an explainer item whose toggle writes that
 * setting.
 */
using System;
using UnityEngine;
using UnityEngine.Localization;

namespace UI.Settings
{
    [Serializable]
    public class GeneralSettingsItem<T>
        where T : Enum
    {
        [SerializeField] private T setting;
        /// <summary>
        /// Defaults to a toggle button unless another type is chosen in the inspector.
        /// </summary>
        [SerializeField] private SettingExplainerInputType inputType = SettingExplainerInputType.TOGGLEBUTTON;
        [SerializeField] private LocalizedString title;
        [SerializeField] private LocalizedString text;

        public T Setting => setting;

        public SettingExplainerInputType InputType => inputType;

        public LocalizedString Title => title;

        public LocalizedString Text => text;
    }
}
