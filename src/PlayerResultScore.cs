/*
 * Fills one player's score-board row with the points for each category and tints its background in
 * the player's color. On request it marks the row as winner, or shows an equality icon next to the
 * player's MegaCredits quantity. Both marks start hidden: Initialize clears the label and Awake
 * makes the icon transparent.
 */
using DG.Tweening;
using LorvaTor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerResultScore : BasePlayerResult
{
    [SerializeField]
    private Image Background;
    [SerializeField]
    private TextMeshProUGUI WinnerLabel;
    [SerializeField]
    private TextMeshProUGUI AwardsScore;
    [SerializeField]
    private TextMeshProUGUI MilestonesScore;
    [SerializeField]
    private TextMeshProUGUI TerraFormingScore;
    [SerializeField]
    private TextMeshProUGUI CitiesScore;
    [SerializeField]
    private TextMeshProUGUI GreeneriesScore;
    [SerializeField]
    private TextMeshProUGUI VictoryPoints;
    [SerializeField]
    private TextMeshProUGUI FinalScore;

    [Header("Equality")]
    [SerializeField]
    private CanvasGroup EqualityIcon;
    [SerializeField]
    private TextMeshProUGUI Txt_McValue;

    [SerializeField]
    private float ColorTransparency = 0.5f;

    private void Awake()
    {
        EqualityIcon.alpha = 0;
    }

    public void Initialize(PlayerScoreData aPlayerScoreData, PlayerColorDefinition aColor)
    {
        gameObject.SetActive(true);

        // Keeps the player's color but replaces its alpha with ColorTransparency.
        Background.color = new Color(aColor.MainColor.r, aColor.MainColor.g, aColor.MainColor.b, ColorTransparency);
        WinnerLabel.text = string.Empty;
        AwardsScore.text = aPlayerScoreData.GetScorePerType(EScoreType.AwardsScore).ToString();
        MilestonesScore.text = aPlayerScoreData.GetScorePerType(EScoreType.MilestonesScore).ToString();
        TerraFormingScore.text = aPlayerScoreData.GetScorePerType(EScoreType.TerraFormingScore).ToString();
        CitiesScore.text = aPlayerScoreData.GetScorePerType(EScoreType.CitiesScore).ToString();
        GreeneriesScore.text = aPlayerScoreData.GetScorePerType(EScoreType.GreeneriesScore).ToString();
        VictoryPoints.text = aPlayerScoreData.GetScorePerType(EScoreType.VictoryPoints).ToString();
        FinalScore.text = aPlayerScoreData.GetScorePerType(EScoreType.FinalScore).ToString();
    }

    public void ShowWinner()
    {
        TM_Game game = MonoSingleton<GameManager>.Instance.Game;
        if (game.GameInfo.IsSoloModeGame())
        {
            // In solo mode the label appears only when the standard last-turn condition holds. In
            // other modes it is always set, so the caller decides which rows are winners.
            if (game.GetCondition<StandardLastTurnCondition>().IsSatisfied())
                WinnerLabel.text = LorvaTor.Localization.LocalizationInterface.GetLocalizedText("EndGame/winner");

        }
        else
        {
            WinnerLabel.text = LorvaTor.Localization.LocalizationInterface.GetLocalizedText("EndGame/winner");
        }
    }

    public void ShowEquality(PlayerScoreData aPlayerScoreData)
    {
        TorsaNix.Utils.AsmoLogger.Info("EndGame", MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerScoreData.PlayerLocalId).PlayerColor + " : " + aPlayerScoreData.HasEquality);

        // Without equality the icon keeps its current alpha, which is zero from Awake unless an
        // earlier call raised it.
        if (aPlayerScoreData.HasEquality)
        {
            EqualityIcon.alpha = 1;
            Txt_McValue.text = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerScoreData.PlayerLocalId).ResourceBank.MegaCredits.Quantity.ToString();
        }
    }
}
