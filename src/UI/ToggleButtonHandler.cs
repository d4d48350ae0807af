using System;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// An on/off button that tells its listeners of each change of state.
    /// </summary>
    public class ToggleButtonHandler : MonoBehaviour
    {
        [SerializeField] private bool isOn;
        private Action<bool> _toggleButtonDelegate;

        public bool IsOn => isOn;

        public void AddToToggleButtonDelegate(Action<bool> listener)
        {
            _toggleButtonDelegate += listener;
        }

        /// <summary>
        /// Sets the state; the listeners are called unless withoutNotify.
        /// </summary>
        public void SetButtonState(bool state, bool withoutNotify)
        {
            isOn = state;
            if (!withoutNotify) _toggleButtonDelegate?.Invoke(isOn);
        }

        /// <summary>
        /// Called by the Button's OnClick: flips the state and calls the listeners.
        /// </summary>
        public void OnClick()
        {
            SetButtonState(!isOn, false);
        }
    }
}
