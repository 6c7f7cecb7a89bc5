/*
 * Groups one player's tab, score-board row and race bar. It looks up the player's color once,
 * passes it to all three, and starts instantly in the race view.
 */
using LorvaTor;
using UnityEngine;

public class PlayerResultUI : MonoBehaviour
{
    public PlayerResultTab PlayerTab;
    public PlayerResultScore PlayerScore;
    public PlayerResultHorseRace HorseRace;
    private PlayerScoreData m_ScoreData;

    public void Initialize(PlayerScoreData aPlayerScoreData)
    {
        m_ScoreData = aPlayerScoreData;
        TM_PlayerBoardData data = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerScoreData.PlayerLocalId);
        PlayerColorDefinition color = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(data.PlayerColor);
        PlayerTab.Initialize(aPlayerScoreData, color);
        PlayerScore.Initialize(aPlayerScoreData, color);
        HorseRace.Initialize(aPlayerScoreData, color);

        SetState(EPlayerResultState.HorseRace, EScoreType.TerraFormingScore, true);
    }

    public void SetState(EPlayerResultState aState, EScoreType aType, bool aInstant = false)
    {
        // The race bar stays visible in both the race and reorder states; only ScoreBoard shows
        // the score row.
        HorseRace.Show(aState == EPlayerResultState.HorseRace || aState == EPlayerResultState.ReorderPlayers, aInstant);
        PlayerScore.Show(aState == EPlayerResultState.ScoreBoard, aInstant);
    }

    /// <summary>
    /// HorseRace's debug logging concatenates this object into its message, which calls this
    /// method.
    /// </summary>
    public override string ToString()
    {
        return "PlayerResultUI::" + MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(m_ScoreData.PlayerLocalId).PlayerColor;
    }
}
