using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Displays the amount of discarded cards in a debug text UI.
/// </summary>
public class DebugDiscardedCards : MonoBehaviour
{
    #region Protected_Fields

    [SerializeField, Tooltip("A debug text to display the amount of discared cards.")]
    private TextMeshProUGUI m_Text;

    #endregion

    #region Mono_Methods

    void OnEnable()
    {
        // Updates once on enable, then every frame.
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
        // With no running game the last text is kept.
        if (null == game)
            return;

        m_Text.text = string.Format("Discarded cards : {0}", game.GameData.DiscardedCards.Count);
    }

    #endregion
}
