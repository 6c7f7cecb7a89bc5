/*
 * Binds a player list tab: Set hands the module name to the notification sender, joins the toggle
 * to the supplied group and assigns the tab's off and on sprites.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    public class PlayerListTab : UIBehaviour
    {
        [SerializeField] private Toggle _toggle = null;
        [SerializeField] private Image _imageTabActivation = null;

        [SerializeField] private ShowPlayerListModuleNotificationSender _sender = null;

        public void Set(string moduleName, CommunityHubSkin.TabIcons icons, ToggleGroup group)
        {
            _sender.ModuleName = moduleName;

            // A null group leaves whatever group the toggle already has.
            if (group)
            {
                _toggle.group = group;
            }

            ((Image)_toggle.graphic).sprite = icons.spriteOff;
            _imageTabActivation.sprite = icons.spriteOn;
        }
    }
}
