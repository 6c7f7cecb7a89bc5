/*
 * Builds a row of choice buttons from card effects or card actions through the factory, numbers
 * them by list position and parents them in that order. ConfigureButtonsWithPlayerActions, called
 * after Initialize, enables each button from its matching player action and preselects the first
 * enabled one. Clicks move the single highlight and set SelectedAction, and OnConfirm hands that
 * index to the callback given by SetCallback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardActionChoiceController : MonoBehaviour
{
    public int SelectedAction { get; private set; }

    [SerializeField]
    private CardChoiceFactory m_CardChoiceFactory;
   
    [SerializeField]
    private Transform m_CardChoiceContainer;

    private List<CardActionChoice> cardActionChoices = new List<CardActionChoice>();

    private Action<int> confirmChoiceCallback;

    public void Initialize(List<TM_CardEffect> cardEffects)
    {
        cardActionChoices = m_CardChoiceFactory.CreateChoiceButtons(cardEffects);
        ConfigureActionChoices();
    }

    public void Initialize(List<TM_CardAction> cardActions)
    {
        cardActionChoices = m_CardChoiceFactory.CreateChoiceButtons(cardActions);
        ConfigureActionChoices();
    }

    private void ConfigureActionChoices()
    {        
        ConfigureCardChoiceButtons();
        AddToContainer();
    }

    /// <summary>
    /// Pairs player actions with buttons by position, so this list must not be longer than the
    /// button list. When the tutorial forces a choice index, that index overrides the play checks:
    /// with index 1 and three actions, only button 1 is enabled.
    /// </summary>
    public void ConfigureButtonsWithPlayerActions(List<PlayerAction> playerActions)
    {
        for (int i = 0; i < playerActions.Count; i++)
        {
            bool result = playerActions[i].CanPlayAction(false);
            cardActionChoices[i].EnableButton(result);
        }
        
        // Tutorial specific check, when the forced action at a specific step is the multichoice card action  
        if (TM_TutorialManager.Instance.IsTutorialActive() && TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep.ForcedActionMultipleChoiceIndex != -1)
        {
            for (int i = 0; i < playerActions.Count; i++)
            {
                bool result = i == TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep.ForcedActionMultipleChoiceIndex;
                cardActionChoices[i].EnableButton(result);
            }
        }

        // Highlights the first interactable option - If there are available
        HighlightFirstElement();
    }

    public void SetCallback(Action<int> callback)
    {
        confirmChoiceCallback = callback;
    }

    /// <summary>
    /// FindIndex gives -1 when nothing is enabled. SelectedAction then becomes -1, no button Index
    /// matches, and every highlight is cleared, so OnConfirm would pass -1.
    /// </summary>
    private void HighlightFirstElement()
    {
        int index = cardActionChoices.FindIndex(x => x.IsInteractable());
        OnChoiceClicked(index);
    }

    private void AddToContainer()
    {
        for (int i = 0; i < cardActionChoices.Count; i++)
        {
            // Setting the sibling index to i keeps the on-screen order equal to each button's
            // Index.
            cardActionChoices[i].transform.SetParent(m_CardChoiceContainer, false);
            cardActionChoices[i].transform.SetSiblingIndex(i);
        }
    }

    private void ConfigureCardChoiceButtons()
    {
        for (int i = 0; i < cardActionChoices.Count; i++)
        {
            cardActionChoices[i].ConfigureButton(i, OnChoiceClicked);
        }
    }

    private void OnChoiceClicked(int index)
    {
        SelectedAction = index;
        for (int i = 0; i < cardActionChoices.Count; i++)
        {
            bool isSelected = cardActionChoices[i].Index == SelectedAction;
            cardActionChoices[i].SetHighlight(isSelected);
        }
    }

    public void OnConfirm()
    {
        if (confirmChoiceCallback != null)
        {
            confirmChoiceCallback(SelectedAction);
        }
    }
}
