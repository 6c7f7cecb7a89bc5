using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Button that keeps an on/off state: a click flips IsOn before the onClick listeners run, so
    /// they read the new state. The on and off objects are shown according to the state.
    /// </summary>
    public class ToggleButton : Button
    {
        [SerializeField] private bool _isOn = false;
        [SerializeField] private GameObject _onStateObject = null;
        [SerializeField] private GameObject _offStateObject = null;

        public bool IsOn
        {
            get
            {
                return _isOn;
            }
            set
            {
                _isOn = value;
                _UpdateStateObjects();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            _UpdateStateObjects();
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable())
            {
                IsOn = !IsOn;
            }
            base.OnPointerClick(eventData);
        }

        private void _UpdateStateObjects()
        {
            if (_onStateObject != null)
            {
                _onStateObject.SetActive(_isOn);
            }
            if (_offStateObject != null)
            {
                _offStateObject.SetActive(!_isOn);
            }
        }
    }
}
