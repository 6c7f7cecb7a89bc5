/*
 * Builds and drives a column of per-player HUD tabs under PlayerContainer. It creates one tab for
 * each id in the game's generation order, plus an extra tab keyed -1 in solo games. Tabs are
 * stored in a dictionary keyed by local player id, and most public methods forward to one tab or
 * to every tab. Initialize must run before any other call, because it fills that dictionary and
 * subscribes to phase-end events, which OnDestroy removes again. The reorder animation slides the
 * first tab in generation order down to the last tab's position while a padding tween closes the
 * gap it leaves.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

using LorvaTor;
using UnityEngine.UI;

using LorvaTor.Audio;


public class HUD_PlayerTabs : MonoBehaviour
{
    public Transform PlayerContainer;
    public HUD_PlayerTab PlayerInfoPrefab;

    /// <summary>
    /// Durations in seconds for the reorder sequence: a wait before the move, the move itself, and
    /// a wait after it. All three become zero when the animation is skipped.
    /// </summary>
    public float PreAnimationInterval = 0.5f;
    public float AnimationInterval = 1f;
    public float PostAnimationInterval = 0.5f;

    private GameFlow m_GameFlow;

    /// <summary>
    /// Keys are local player ids. Key -1 holds the solo-mode tab, which has no player or board
    /// data. Indexing with an absent id throws KeyNotFoundException.
    /// </summary>
    public Dictionary<int, HUD_PlayerTab> m_PlayerTabs = new Dictionary<int, HUD_PlayerTab>();
    TM_GameInfo m_GameInfo;
    #region Initialization


    public void Initialize(PlayerTabsInitInfo aInitInfo)
    {
        m_GameInfo = aInitInfo.Game.GameInfo;
        m_GameFlow = aInitInfo.Game.GameFlow;

        List<int> playerOrderInTabList = m_GameInfo.GenerationPlayerOrder;

        PlayerTabInitInfo tabInitInfo = new PlayerTabInitInfo()
        {
            Game = aInitInfo.Game,
            GameDataSet = aInitInfo.GameDataSet,
            HUDScreen = aInitInfo.HUDScreen,
        };

        // Tabs are instantiated in generation order, so their sibling order under the container
        // matches that list.
        foreach (var playerID in playerOrderInTabList)
        {
            tabInitInfo.PlayerBoardData = aInitInfo.Game.GameData.GetPlayerBoardData(playerID);
            tabInitInfo.Player = m_GameInfo.GetPlayerWithLocalId(playerID);

            InitializePlayerTab(aInitInfo.PlayerTabPrefab, tabInitInfo, playerID);
        }

        // Solo games get one more tab, keyed -1, with null player and board data. It is added
        // after all player tabs, so it sits at the bottom.
        if (m_GameInfo.IsSoloModeGame())
        {
            tabInitInfo.PlayerBoardData = null;
            tabInitInfo.Player = null;

            int soloPlayerID = -1;
            InitializePlayerTab(aInitInfo.PlayerTabPrefab, tabInitInfo, soloPlayerID);
        }

        AttachListeners();
    }


    // ============================================================================================
    //  PlayerTab Handling
    // ============================================================================================
    private void InitializePlayerTab(HUD_PlayerTab aPlayerTabPrefab, PlayerTabInitInfo aInitInfo, int aPlayerID)
    {
        HUD_PlayerTab newPlayerTab = Instantiate(aPlayerTabPrefab, PlayerContainer);
        newPlayerTab.Initialize(aInitInfo);

        // The indexer assignment lets a repeated id replace the dictionary entry, while the
        // earlier tab object stays under the container.
        m_PlayerTabs[aPlayerID] = newPlayerTab;
        newPlayerTab.HidePannels();
    }

    void OnDestroy()
    {
        DetachListeners();
    }

    #region Resource Panel
    public void ShowResourcePanel(List<EResourceType> aResources)
    {
        foreach (var hudPlayer in m_PlayerTabs)
            hudPlayer.Value.ShowResourcePanel(aResources);
    }

    public void HideResourcePanel()
    {
        foreach (var hudPlayer in m_PlayerTabs)
            hudPlayer.Value.HideResourcePanel();
    }
    #endregion

    // ============================================================================================
    //  Player Info handling
    // ============================================================================================
    public void UpdatePlayer(int aPlayerLocalID)
    {
        // Throws if no tab exists for the given id.
        m_PlayerTabs[aPlayerLocalID].UpdateAllInfo();
    }

    public void ResetAllPlayerTabs(bool aUpdateAll = true)
    {
        foreach (var player in m_PlayerTabs.Values)
        {
            player.ResetPlayerTab(aUpdateAll);
        }
    }
    #endregion


    // ============================================================================================
    //  Animation handling
    // ============================================================================================
    public HUD_PlayerTab GetHudPlayer(int aPlayerLocalID) { return m_PlayerTabs[aPlayerLocalID]; }

    public void TriggerReorderAnimation(Action aCallback)
    {
        // The animation is skipped while a game reloads, or when the settings ask to skip
        // animations for the acting player's side. The acting player comes from the action being
        // handled, or the current player if no action is being handled.
        bool skipCondition = GameManager.Instance.Game.GameFlow.IsReloadingGame;
        var gameAction = GameManager.Instance.Game.GetGameActionEventPlayer().CurrentlyHandledAction;
        int actionPlayerId = gameAction?.PlayerLocalID ?? GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId;
        var player = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(actionPlayerId);
        bool p_isOpponent = player.IsOpponent();
        skipCondition = skipCondition || ApplicationManager.Instance.Configuration.Settings.ShouldSkipAnimation(p_isOpponent);

        List<int> playerOrder = m_GameInfo.GenerationPlayerOrder;

        HUD_PlayerTab targetPlayerTab = m_PlayerTabs[playerOrder[0]];
        RectTransform targetRectTransform = (RectTransform)targetPlayerTab.transform;
        // With ignoreLayout set, the first tab stops taking a layout slot and is positioned only
        // by the tween.
        targetPlayerTab.GetComponent<LayoutElement>().ignoreLayout = true;

        Vector3 targetPos = ((RectTransform)m_PlayerTabs[playerOrder[playerOrder.Count - 1]].transform).anchoredPosition3D;
        int tabHeight = (int)targetRectTransform.rect.size.y;

        VerticalLayoutGroup playerTabsLayoutGroup = PlayerContainer.GetComponent<VerticalLayoutGroup>();
        int initialTopPadding = playerTabsLayoutGroup.padding.top;
        // Example: a tab height of 80, top padding of 10 and spacing of 5 give 95. This padding
        // holds the other tabs in place after the lifted tab leaves the layout. Tweening the
        // padding back to 10 then slides them up by one slot.
        int topPaddingTarget = tabHeight + initialTopPadding + (int)playerTabsLayoutGroup.spacing;

        playerTabsLayoutGroup.padding.top = topPaddingTarget;

        if (!skipCondition)
        {
            AudioInterface.PlaySound("SFX_INGAME_PLAYERORDERCHANGE");
        }

        DOTween.Sequence()
            .PrependInterval(skipCondition ? 0 : PreAnimationInterval)
            .Append(targetRectTransform.DOAnchorPos3D(targetPos, skipCondition ? 0 : AnimationInterval))
            .Join(DOTween.To((float top) =>
            {
                // The layout is rebuilt on every tween step, so child positions follow the padding
                // immediately rather than on the next layout pass.
                playerTabsLayoutGroup.padding.top = (int)top;
                LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)PlayerContainer.transform);
            }, topPaddingTarget, initialTopPadding, skipCondition ? 0 : AnimationInterval))
            .AppendInterval(skipCondition ? 0 : PostAnimationInterval)
            .AppendCallback(() =>
            {
                // Making the tab the last sibling before layout is re-enabled places it at the
                // bottom, where the tween left it, so it does not jump. The callback runs only
                // after this.
                targetPlayerTab.transform.SetAsLastSibling();
                targetPlayerTab.GetComponent<LayoutElement>().ignoreLayout = false;
                if (aCallback != null) aCallback();
            });
    }

    public void UnhighlightAllPlayerTabs()
    {
        foreach (var player in m_PlayerTabs.Values)
        {
            player.HidePlayerTrayIndicator();
        }
    }

    public void TriggerAnimation(int aPlayerID, int aTerraformingRating, Action aCallback)
    {
        HUD_PlayerTab tab = GetHudPlayer(aPlayerID);
        tab.TriggerAnimation(aTerraformingRating, aCallback);
    }




    public void ForceTerraformingRate(Dictionary<int, TM_PlayerBoardData> aBoardData)
    {
        foreach (var player in m_PlayerTabs)
        {
            // aBoardData must hold every key of m_PlayerTabs, including -1 in solo games, or the
            // indexer throws.
            player.Value.ForceTerraformingRate(aBoardData[player.Key]);
        }
    }

    #region Events Listeners
    void AttachListeners()
    {
        TM_Phase.PhaseEnd += OnPhaseEnd;
    }

    void DetachListeners()
    {
        TM_Phase.PhaseEnd -= OnPhaseEnd;
    }

    void OnPhaseEnd(TM_Phase aEndingPhase)
    {
        EStateMachine phaseType = aEndingPhase.StateMachineID;
        // Only the end of FinalPlantConversion is acted on. Other phases are ignored.
        switch (phaseType)
        {
            case EStateMachine.FinalPlantConversion: OnFinalPlantConversionEnd(); break;
        }
    }

    void OnFinalPlantConversionEnd()
    {
        // Passes true to reset every tab fully once final plant conversion ends.
        ResetAllPlayerTabs(true);
    }


    #endregion
    #region Resource Animations

    internal void TriggerResourceAnimation(int playerID, EResourceType resourceType, bool isProdResource, int quantity, Action aCallback)
    {
        m_PlayerTabs[playerID].TriggerRessourceAnimation(resourceType, isProdResource, quantity, aCallback);
    }

    /// <summary>
    /// Returns the tab's sequence without playing it here, so the caller can compose or start it.
    /// </summary>
    internal Sequence GetResourceQuantityChangeSequence(int playerID, EResourceType resourceType, bool isProdResource, int quantity)
    {
        return m_PlayerTabs[playerID].GetResourceQuantityChangeSequence(resourceType, isProdResource, quantity);
    }
    #endregion
}
