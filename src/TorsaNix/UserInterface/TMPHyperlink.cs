/*
 * Turns clicks on TextMeshPro link tags into a UnityEvent that carries the clicked link's ID, so
 * listeners can react to each hyperlink.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.Events;

namespace TorsaNix.UserInterface
{
    [System.Serializable]
    public class HyperlinkEvent : UnityEvent<string>
    { }

    [RequireComponent(typeof(TextMeshProUGUI))]
    public class TMPHyperlink : MonoBehaviour, IPointerClickHandler
    {
        public HyperlinkEvent OnHyperlinkClicked;
        
        TextMeshProUGUI _text;

        void Awake()
        {
            _text = GetComponent<TextMeshProUGUI>();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Hit-testing uses Input.mousePosition instead of eventData.position, with a null
            // camera, which suits a screen-space overlay canvas; -1 means no link is under the
            // pointer.
            int linkIndex = TMP_TextUtilities.FindIntersectingLink(_text,
                                                                   Input.mousePosition,
                                                                   null);
            if (linkIndex != -1)
            {
                TMP_LinkInfo linkInfo = _text.textInfo.linkInfo[linkIndex];
                OnHyperlinkClicked?.Invoke(linkInfo.GetLinkID());
            }
        }
    }
}
