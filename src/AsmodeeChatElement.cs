/*
 * Shows one chat line by writing the given string into the assigned text field.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using LorvaTor;
using LorvaTor.EltaVio;

public class AsmodeeChatElement : MonoBehaviour
{
	public Text TextField;

    public void SetText(string aText)
    {
        TextField.text = aText;
    }
}
