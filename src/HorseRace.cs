/*
 * Runs an end-of-game results sequence that animates each player's score bar one category at a
 * time, then announces the winner and reorders the rows. Initialize copies the player list and
 * applies the first usable category instantly. Enter then starts a chain of AnimateType
 * coroutines, each popping the next category from the serialized AnimationOrder list; when the
 * list is empty, ShowWinner runs and the Enter callback fires. SetOrderedList must be called
 * before the winner is shown and before Reorder, because it supplies both the winner list and the
 * ranked row order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Eppy;
using LorvaTor;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class HorseRace : MonoBehaviour
{
    [Header("Title")]
    [SerializeField]
    protected TextMeshProUGUI TxtWinnerTitle;
    [SerializeField]
    private TextMeshProUGUI TxtCategory;
    [SerializeField]
    private Image Icon;

    [Header("Layout")]
    [SerializeField]
    private VerticalLayoutGroup PlayersContainer;
    [SerializeField]
    private ContentSizeFitter ContentFitter;
    [SerializeField]
    protected RectTransform CategoryLayoutGroup;

    [Header("Animation Specifics")]
    [SerializeField]
    private List<EScoreType> AnimationOrder;
    [SerializeField]
    [FormerlySerializedAs("AnimationDuration")]
    private float UnscaledAnimationDuration;
    [SerializeField]
    [FormerlySerializedAs("AnimationInterval")]
    private float UnscaledAnimationInterval;
    [SerializeField]
    [FormerlySerializedAs("AnimationDelay")]
    private float UnscaledAnimationDelay;
    [SerializeField]
    private Ease RaceEasing;

    /// <summary>
    /// Current row order. Reorder replaces it with m_ReorderedList, so after that, indices refer to
    /// ranked order.
    /// </summary>
    private List<TupleLH<PlayerResultUI, PlayerScoreData>> m_Players;
    public List<TupleLH<PlayerResultUI, PlayerScoreData>> m_ReorderedList;
    /// <summary>
    /// Filled by SetOrderedList from the entries flagged as winner; ShowWinner and the mobile
    /// override both read it.
    /// </summary>
    protected List<TupleLH<PlayerResultUI, PlayerScoreData>> m_Winners;
    private Action m_RaceCallback;
    private Action m_ReorderCallback;

    public Action<EScoreType> OnStartAnimationType;

    /// <summary>
    /// Each timing property passes its serialized value through
    /// ApplicationManager.FeedbackDurationScaler on every read, so each wait or tween uses the
    /// scaling in effect at that moment.
    /// </summary>
    private float AnimationDuration
    {
        get { return ApplicationManager.FeedbackDurationScaler(UnscaledAnimationDuration); }
    }

    private float AnimationInterval
    {
        get { return ApplicationManager.FeedbackDurationScaler(UnscaledAnimationInterval); }
    }

    private float AnimationDelay
    {
        get { return ApplicationManager.FeedbackDurationScaler(UnscaledAnimationDelay); }
    }

    public void Initialize(List<TupleLH<PlayerResultUI, PlayerScoreData>> aPlayers, int aHighestScore)
    {
        m_Players = new List<TupleLH<PlayerResultUI, PlayerScoreData>>(aPlayers);

        // The first category is consumed here and applied with zero duration, so bars start with
        // it already filled and its reward shown; Enter then animates from the following category.
        EScoreType scoreType = GetNextType();
        SetCategory(scoreType);
        foreach (TupleLH<PlayerResultUI, PlayerScoreData> t in m_Players)
        {
            // Every bar shares the same maximum, so fill levels can be compared across players.
            t.Item1.HorseRace.SetHighestScore(aHighestScore);
            t.Item1.HorseRace.Grow(scoreType, 0, Ease.Linear);
        }

        // Made transparent so ShowWinner can fade the title in.
        TxtWinnerTitle.GetComponent<CanvasGroup>().alpha = 0;
    }

    public void Enter(Action aCallback)
    {
        m_RaceCallback = aCallback;
        StartCoroutine(AnimateType(GetNextType()));
    }

    private IEnumerator AnimateType(EScoreType aScoreType)
    {
        if (OnStartAnimationType != null)
            OnStartAnimationType(aScoreType);

        TorsaNix.Utils.AsmoLogger.Debug("ResultScreen", "Horse Race Animate Type : " + aScoreType);

        // The pause check only runs after the delay, so a pause during the delay still holds back
        // the player tweens until it ends.
        yield return new WaitForSeconds(AnimationDelay);
        while (MonoSingleton<GameManager>.Instance.Game.GameFlow.IsPaused)
            yield return new WaitForEndOfFrame();

        // Players start staggered: player i begins after AnimationInterval * i, inside
        // AnimatePlayers.
        for (int i = 0; i < m_Players.Count; i++)
            StartCoroutine(AnimatePlayers(m_Players[i].Item1, aScoreType, i));

        SetCategory(aScoreType);

        // The wait covers the last player's tween. For example, with duration 1, interval 0.2 and
        // 4 players, the last tween starts at 0.6 and ends at 1.6, and this waits 1.8 before
        // moving on.
        yield return new WaitForSeconds(AnimationDuration + AnimationInterval * m_Players.Count);
        // If every remaining category scores zero, GetNextType empties the list and returns
        // FinalScore. That pass shows the total label without growing any bar, then reaches the
        // winner branch.
        if (AnimationOrder.Count > 0)
            StartCoroutine(AnimateType(GetNextType()));
        else
        {
            if (AnimationOrder.Count <= 0)
            {
                ShowWinner();
                // WaitForLastAnim waits one more stagger window so the last bar finishes before
                // the Enter callback fires.
                StartCoroutine(WaitForLastAnim());
            }
        }
    }

    private IEnumerator AnimatePlayers(PlayerResultUI aPlayer, EScoreType aScoreType, int aIndex)
    {
        TorsaNix.Utils.AsmoLogger.Debug("ResultScreen", "Horse Race Animate Player : " + aPlayer);

        yield return new WaitForSeconds(AnimationInterval * aIndex);

        // Grow adds a category's points to a running total, so FinalScore is never grown; the bar
        // already holds the categories animated before it.
        if (aScoreType != EScoreType.FinalScore)
        {
            aPlayer.HorseRace.Grow(aScoreType, AnimationDuration, RaceEasing);
        }
    }

    /// <summary>
    /// Pops the front of AnimationOrder and recurses past any category in which no player scored
    /// above zero. Example: with [AwardsScore, CitiesScore] left and nobody holding awards, one
    /// call removes both and returns CitiesScore. An empty list yields FinalScore.
    /// </summary>
    private EScoreType GetNextType()
    {
        if (AnimationOrder.Count <= 0)
            return EScoreType.FinalScore;

        EScoreType nextType = AnimationOrder[0];
        AnimationOrder.RemoveAt(0);

        bool hasSomeoneWithScoreTypeGreaterThan0 = false;
        foreach (TupleLH<PlayerResultUI, PlayerScoreData> t in m_Players)
        {
            if (t.Item2.GetScorePerType(nextType) > 0)
            {
                hasSomeoneWithScoreTypeGreaterThan0 = true;
                break;
            }
        }

        if (!hasSomeoneWithScoreTypeGreaterThan0)
            return GetNextType();

        return nextType;
    }

    /// <summary>
    /// The list is stored as given, not copied, and winners are collected in m_Players order, not
    /// in the ranked order.
    /// </summary>
    public void SetOrderedList(List<TupleLH<PlayerResultUI, PlayerScoreData>> aReorderedList)
    {
        m_ReorderedList = aReorderedList;
        m_Winners = new List<TupleLH<PlayerResultUI, PlayerScoreData>>();
        for (int i = 0; i < m_Players.Count; i++)
        {
            if (m_Players[i].Item2.IsWinner)
                m_Winners.Add(m_Players[i]);
        }
    }

    protected virtual void ShowWinner()
    {
        // The title fade uses AnimationInterval as its duration.
        TxtWinnerTitle.GetComponent<CanvasGroup>().DOFade(1, AnimationInterval);

        TM_Game game = MonoSingleton<GameManager>.Instance.Game;

        if (game.GameInfo.IsSoloModeGame())
        {
            string txtId;
            // Solo mode chooses the condition by UseTR63 and shows a win or lose text instead of a
            // player name.
            if (game.GameInfo.UseTR63)
                txtId = game.GetCondition<SoloLastTurnTerraformRatingCondition>().IsSatisfied() ? "EndGame/SoloModeWinText" : "EndGame/SoloModeLoseText";
            else
                txtId = game.GetCondition<StandardLastTurnCondition>().IsSatisfied() ? "EndGame/SoloModeWinText" : "EndGame/SoloModeLoseText";
            
            TxtWinnerTitle.text = LorvaTor.Localization.LocalizationInterface.GetLocalizedText(txtId);
        }
        else
        {
            string playerNameText = string.Empty;
            TM_GameData gameData = game.GameData;
            // One winner uses the single-winner template. Otherwise the names are comma-joined for
            // the multiple-winner template; for example, winners A and B give "A, B". An empty
            // m_Winners also takes this path and formats an empty name list.
            if (m_Winners.Count == 1)
            {
                int playerLocalId = m_Winners[0].Item2.PlayerLocalId;
                TM_PlayerBoardData playerBoardData = gameData.GetPlayerBoardData(playerLocalId);
                playerNameText = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor).GetLocalizedName();

                playerNameText = string.Format(LorvaTor.Localization.LocalizationInterface.GetLocalizedText("EndGame/WinnerTitle"), playerNameText);
            }
            else
            {
                for (int i = 0; i < m_Winners.Count; i++)
                {
                    if (i > 0)
                        playerNameText += ", ";

                    int playerLocalId = m_Winners[i].Item2.PlayerLocalId;
                    TM_PlayerBoardData playerBoardData = gameData.GetPlayerBoardData(playerLocalId);
                    playerNameText += MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor).GetLocalizedName();
                }

                playerNameText = string.Format(LorvaTor.Localization.LocalizationInterface.GetLocalizedText("EndGame/WinnerTitle_Multiple"), playerNameText);
            }

            TxtWinnerTitle.text = playerNameText;
        }
    }

    /// <summary>
    /// Fires the Enter callback once and then clears it, so a repeated run of this coroutine
    /// invokes nothing.
    /// </summary>
    private IEnumerator WaitForLastAnim()
    {
        yield return new WaitForSeconds(AnimationDuration + AnimationInterval * m_Players.Count);

        if (m_RaceCallback != null)
            m_RaceCallback();

        m_RaceCallback = null;
    }

    public void Reorder(Action aCallback)
    {
        m_ReorderCallback = aCallback;
        // Disabled so the layout components don't snap rows back while they tween;
        // WaitForReorderAnim re-enables them.
        ContentFitter.enabled = false;
        PlayersContainer.enabled = false;

        List<Vector2> lastPos = new List<Vector2>();
        for (int i = 0; i < m_Players.Count; i++)
        {
            lastPos.Add((m_Players[i].Item1.transform as RectTransform).anchoredPosition);
            m_Players[i].Item1.HorseRace.HideReward();
        }

        // From here m_Players is the ranked list, and row i moves to the slot the old row i held.
        // lastPos is indexed by the new position, so the ranked list must not be longer than the
        // old one.
        m_Players = m_ReorderedList;
        for (int i = 0; i < m_Players.Count; i++)
        {
            (m_Players[i].Item1.transform as RectTransform).DOAnchorPos(lastPos[i], AnimationDuration).SetEase(RaceEasing).SetDelay(AnimationInterval * i);
            // Setting siblings in ranked order makes the child order match the tweened slots, so
            // re-enabling the layout group keeps each row where it landed.
            m_Players[i].Item1.transform.SetAsLastSibling();
        }

        StartCoroutine(WaitForReorderAnim());
    }

    private IEnumerator WaitForReorderAnim()
    {
        // Fills the top-ranked bar and restores the layout, then waits for the fill plus its fade
        // before calling the reorder callback, which must not be null.
        yield return new WaitForSeconds(AnimationDuration + AnimationInterval * m_Players.Count);

        m_Players[0].Item1.HorseRace.FillWithColor(AnimationDuration, RaceEasing);
        ContentFitter.enabled = true;
        PlayersContainer.enabled = true;

        yield return new WaitForSeconds(AnimationDuration + m_Players[0].Item1.HorseRace.FadeDuration);

        m_ReorderCallback();
    }

    /// <summary>
    /// The forced rebuild resizes the header to the new text and the icon's native size in the same
    /// frame.
    /// </summary>
    private void SetCategory(EScoreType aCategory)
    {
        TxtCategory.text = LorvaTor.Localization.LocalizationInterface.GetLocalizedText(GetCategoryTermId(aCategory));
        Icon.sprite = MonoSingleton<GameManager>.Instance.DataSet.ScreenResourceDataSet.GetScoreCategoryIcon(aCategory);
        Icon.SetNativeSize();

        LayoutRebuilder.ForceRebuildLayoutImmediate(CategoryLayoutGroup);
    }

    /// <summary>
    /// Any category not listed returns an empty term id.
    /// </summary>
    private string GetCategoryTermId(EScoreType aCategory)
    {
        switch (aCategory)
        {
            case EScoreType.TerraFormingScore: return "EndGame/tr_long";
            case EScoreType.AwardsScore: return "EndGame/awards";
            case EScoreType.MilestonesScore: return "EndGame/milestones";
            case EScoreType.GreeneriesScore: return "EndGame/greenery";
            case EScoreType.CitiesScore: return "EndGame/city";
            case EScoreType.VictoryPoints: return "EndGame/vp_long";
            case EScoreType.FinalScore: return "EndGame/total";

            default: return string.Empty;
        }
    }
}

public class HorseRaceMobile : HorseRace
{
    [Header("Mobile Specific")]
    [SerializeField]
    private Image ImgTitleBar;
    [SerializeField]
    private float BarAlpha = 0.5f;

    /// <summary>
    /// Requires at least one winner, because the bar takes the first winner's main color at
    /// BarAlpha opacity. The category header is hidden once the title shows.
    /// </summary>
    protected override void ShowWinner()
    {
        base.ShowWinner();

        CategoryLayoutGroup.GetComponent<CanvasGroup>().alpha = 0;

        EPlayerColor playerColor = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(m_Winners[0].Item2.PlayerLocalId).PlayerColor;
        PlayerColorDefinition pColor = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerColor);
        ImgTitleBar.color = new Color(pColor.MainColor.r, pColor.MainColor.g, pColor.MainColor.b, BarAlpha);
    }
}
