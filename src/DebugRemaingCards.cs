using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Displays the amount of remaining discarded cards in a debug text UI.
/// </summary>
public class DebugRemaingCards : MonoBehaviour
{
    #region Protected_Fields

    [SerializeField, Tooltip("A debug text to display the amount of remaining cards in the deck.")]
    private TextMeshProUGUI m_Text;

    #endregion

    #region Mono_Methods

    void OnEnable()
    {
        UpdateText();
    }

    void Update()
    {
        UpdateText();
    }

    #endregion

    #region Public_Methods

    /// <summary>
    /// Updates debug text.
    /// </summary>
    public void UpdateText()
    {
        TM_Game game = GameManager.Instance.Game;
        if (null == game)
            return;

        // Counts cards left in the action deck, not discarded ones.
        m_Text.text = string.Format("Cards in deck : {0}", game.GameData.ActionCardsDeck.Count);
    }

    #endregion
}
