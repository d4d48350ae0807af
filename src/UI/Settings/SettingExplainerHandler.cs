using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.UI;

namespace UI.Settings
{
    /// <summary>
    /// One row of a settings screen: a setting's title, its explanation and the input that sets it.
    /// </summary>
    public class SettingExplainerHandler : MonoBehaviour
    {
        public LocalizedString title;
        public LocalizedString text;
        public GameObject toggleButtonObject;
        [SerializeField] private Text titleText;
        [SerializeField] private Text explainerText;

        public SettingExplainerInputType SettingExplainerInputType { get; set; }

        /// <summary>
        /// Shows what the settings handler set after instantiating this row.
        /// </summary>
        private void Start()
        {
            titleText.text = title.GetLocalizedString();
            explainerText.text = text.GetLocalizedString();
            toggleButtonObject.SetActive(SettingExplainerInputType == SettingExplainerInputType.TOGGLEBUTTON);
        }
    }
}
