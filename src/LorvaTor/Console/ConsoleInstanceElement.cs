/*
 * A toggle row for one scene object of the console's current type. Clicking flips its colour
 * between yellow and black and adds the object to, or removes it from, the screen's list of
 * instances to act on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LorvaTor.Console
{
    public class ConsoleInstanceElement : MonoBehaviour
    {
        public Text Text;

        private ConsoleScreen m_screenParent;
        private Object m_instance;

        public void SetInfo(ConsoleScreen aParent, Object aInstance, bool aSelected)
        {
            m_screenParent = aParent;
            Text.text = aInstance.name;
            m_instance = aInstance;
            // Routing the initial selection through OnClick registers the instance with the screen
            // at once.
            if (aSelected)
                OnClick();
            else
                Text.color = Color.black;
        }

        public void OnClick()
        {
            // The text colour is the only record of whether this row is selected.
            if (Text.color != Color.yellow)
            {
                Text.color = Color.yellow;
                m_screenParent.AddInstance(m_instance);
            }
            else
            {
                Text.color = Color.black;
                m_screenParent.RemoveInstance(m_instance);
            }
        }
    }
}
