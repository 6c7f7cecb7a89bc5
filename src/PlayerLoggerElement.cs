/*
 * Base log row holding one text label. Initialize writes the given text and color, and the
 * subclasses fill the label in their own way.
 */
using TMPro;
using UnityEngine;

public class PlayerLoggerElement : MonoBehaviour
{
	#region VARIABLES
	[Header("References")]
	[SerializeField]
	protected TextMeshProUGUI m_Text;
	#endregion

	#region PROPERTIES
	/// <summary>
	/// Filled only by the generation-log subclass.
	/// </summary>
	protected int m_GenerationLevel;
	#endregion

	public void Initialize(string m_LogContent, Color m_TextColor)
	{
		m_Text.text = m_LogContent;
		m_Text.color = m_TextColor;
	}
}
