using System;
using TMPro;
using TorsaNix.Foundation;
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.Network.UI
{
    /// <summary>
    /// Alert with a title, a message and one button per action added. Choosing an action dismisses
    /// the alert, then runs the action's handler.
    /// </summary>
    public class AlertController : MonoBehaviour
    {
        public enum ButtonStyle
        {
            Default
        }

        [SerializeField] private TextMeshProUGUI _titleLabel = null;
        [SerializeField] private TextMeshProUGUI _messageLabel = null;
        [SerializeField] private Transform _actionsContainer = null;
        [SerializeField] private Button _defaultActionButtonPrefab = null;

        //! Instantiates the alert of the interface skin; an empty title hides the title label
        public static AlertController InstantiateAlertController(string title, string message)
        {
            GameObject alertGO = Instantiate(CoreApplication.Instance.InterfaceSkin.alertControllerPrefab);
            AlertController alertController = alertGO.GetComponent<AlertController>();

            alertController._titleLabel.text = title;
            alertController._titleLabel.gameObject.SetActive(!string.IsNullOrEmpty(title));
            alertController._messageLabel.text = message;
            return alertController;
        }

        public void AddAction(string title, ButtonStyle style, Action handler)
        {
            Button button = Instantiate(_defaultActionButtonPrefab, _actionsContainer);
            button.GetComponentInChildren<TextMeshProUGUI>().text = title;
            button.onClick.AddListener(() =>
            {
                Dismiss();
                handler?.Invoke();
            });
        }

        public void Dismiss()
        {
            Destroy(gameObject);
        }
    }
}
