using TMPro;
using UnityEngine;

/// <summary>
/// Displays the Map type in a debug text UI.
/// </summary>
public class DebugMap : MonoBehaviour
{
    #region Protected_Fields

    [SerializeField, Tooltip("A debug text to display the amount of discared cards.")]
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

        // The map type text follows the board data on every frame.
        m_Text.text = string.Format(" Map : {0}", game.GameData.BoardData.BoardType);
    }

    #endregion
}
