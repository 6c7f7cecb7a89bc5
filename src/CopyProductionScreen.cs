/*
 * Lists the cards whose production can be copied and waits for the player to confirm one. InitInfo
 * pools one CopyProductionElement per entry and routes every element's click to OnElementSelect.
 * It then highlights the first interactable element and stores the result callback.
 * OnElementSelect records the chosen CardID and highlights every element that has that id.
 * OnConfirmClick sends the recorded id to the callback, then hides the screen through the HUD
 * screen manager.
 */
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CopyProductionInitInfo
{
    /// <summary>
    /// A HashSet, so the listing order of elements is not set by this type.
    /// </summary>
    public HashSet<CopyProductionCardData> CopyCardProductionDataSet;
    public Action<int> Callback;
}

public class CopyProductionScreen : BaseScreen
{
    #region Fields
    [SerializeField] private CopyProductionElement m_CopyProductionPrefab;
    [SerializeField] private Transform m_Container;
    private List<CopyProductionElement> m_CopyProductionElements = new List<CopyProductionElement>();
    private int m_SelectedCard;
    private Action<int> m_Callback;

    #endregion Fields

    #region Screen overrides
    /// <summary>
    /// Reports every back press as handled and takes no other action.
    /// </summary>
    public override bool OnBackButtonClick()
    {
        return true;
    }

    public override void InitInfo(object aInitInfo = null)
    {
        base.InitInfo(aInitInfo);

        CopyProductionInitInfo copyProductionInitInfo = (CopyProductionInitInfo)aInitInfo;

        foreach (CopyProductionCardData copyProductionCardData in copyProductionInitInfo.CopyCardProductionDataSet)
        {
            m_CopyProductionPrefab.PoolInstantiate(m_Container, false, (CopyProductionElement item) =>
            {
                // Each element is added to m_CopyProductionElements inside this callback, and
                // HighlightFirstElement searches that list.
                InitializeCopyProduction(item, copyProductionCardData);
            });
        }

        // Selecting here only highlights and records the id; the callback assigned just below is
        // invoked only by OnConfirmClick.
        HighlightFirstElement();

        m_Callback = copyProductionInitInfo.Callback;
    }

    private void InitializeCopyProduction(CopyProductionElement copyProductionItem, CopyProductionCardData copyProductionCardData)
    {
        copyProductionItem.Initialize(copyProductionCardData.CardId, copyProductionCardData.CorporationType, copyProductionCardData.IsCopyable, OnElementSelect);
        // Effects take precedence: an entry with both effects and actions shows only its effects.
        if (copyProductionCardData.CardEffects.Count > 0)
        {
            copyProductionItem.ConfigureEffects(copyProductionCardData.CardEffects);
        }
        else if (copyProductionCardData.CardActions.Count > 0)
        {
            copyProductionItem.ConfigureActions(copyProductionCardData.CardActions);
        }

        m_CopyProductionElements.Add(copyProductionItem);
    }

    private void HighlightFirstElement()
    {
        // Uses list order, so the first element whose button is interactable becomes the default
        // choice.
        CopyProductionElement firstInteractableElement = m_CopyProductionElements.Find(e => e.IsInteractable());

        OnElementSelect(firstInteractableElement.CardID);
    }

    /// <summary>
    /// Matching is by CardID, so elements that share an id are highlighted together; a card id of
    /// 0, for example, lights every element with id 0.
    /// </summary>
    private void OnElementSelect(int aSelectedCard)
    {
        m_SelectedCard = aSelectedCard;
        for (int i = 0; i < m_CopyProductionElements.Count; i++)
        {
            if (m_CopyProductionElements[i].CardID == m_SelectedCard)
            {
                m_CopyProductionElements[i].SetHighlight(true);
            }
            else
            {
                m_CopyProductionElements[i].SetHighlight(false);
            }
        }
    }

    public void OnConfirmClick()
    {
        // Sends the currently highlighted id, which is the first interactable element until the
        // player clicks another.
        m_Callback?.Invoke(m_SelectedCard);

        // This screen can't be backed, so all hiding calls need to be redirected to HUDScreenManager
        GameManager.Instance.Game.HUD.HUDScreenManager.HideScreen(this, false);
    }
    #endregion Screen overrides
}
