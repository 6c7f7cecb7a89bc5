/*
 * Builds a popup with one pooled CorporationCard per offered corporation. InitInfo takes an
 * object[] holding the corporation list and the callback that receives the choice. Selecting a
 * card deselects the others, stores the choice and relabels the confirm button.
 * SelectCorporationHandler finishes the flow: a None choice needs a yes/no confirmation outside
 * the tutorial, and EndCorporationSelection reports the choice, restores the card selection screen
 * if it is last on the stack, and hides the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.Pooling;
using LorvaTor.EltaVio;

using TMPro;


public class CorporationSelectionPopup : BaseScreen
{
    [Header("Corporation Setup")]
    [SerializeField] private RectTransform m_Container;
    [SerializeField] private GameObject m_CorporateCardPrefab;
    [SerializeField] private TextMeshProUGUI m_ButtonText;

    /// <summary>
    /// Taken from slot 1 of the init array and invoked once in EndCorporationSelection; a missing
    /// callback is skipped there.
    /// </summary>
    private Action<ECorporationType> m_ChoiceCallback;

    /// <summary>
    /// Only OnCorporationCardSelect writes this, so it holds whichever card was last reported as
    /// selected.
    /// </summary>
    private ECorporationType m_SelectedCorporation;

    public List<CorporationCard> CorporationCards { get; private set; }

    public override void InitInfo(object aInitInfo)
    {
        base.InitInfo(aInitInfo);
        var initInfo = aInitInfo as object[];
        // Online games identify the local player by the connected server account id; offline games
        // use the current local player id.
        int localPlayerId = MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline ?
                            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.Id
                            : MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId;

        var player = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(localPlayerId);
        var humanPlayer = player.Agent as TM_HumanAgent;

        List<ECorporationType> corporations = initInfo[0] as List<ECorporationType>;
        // A SelectedCorporationID of -1 means nothing is chosen yet, so the first offered
        // corporation is preselected, or the enum default if the list is empty. Otherwise the
        // stored id is cast back, e.g. 3 becomes (ECorporationType)3.
        ECorporationType currentSelectedCorporation = humanPlayer.SelectedCorporationID == -1 ? corporations.FirstOrDefault()
                                                                                              : (ECorporationType)humanPlayer.SelectedCorporationID;
        CorporationCards = new List<CorporationCard>();

        for (int i = 0; i < corporations.Count; i++)
        {
            // A card is skipped only when the player already has a nonzero SelectedCorporationID
            // and the list entry is the enum value 0.
            if (humanPlayer.SelectedCorporationID == -1
                || humanPlayer.SelectedCorporationID == 0
                || corporations[i] != 0)
            {
                m_CorporateCardPrefab.PoolInstantiate(m_Container, false, 
                    (item) => InitializeCorporationCard(item, corporations[i], currentSelectedCorporation));
            }
        }

        m_ChoiceCallback = initInfo[1] as Action<ECorporationType>;
    }

    private void InitializeCorporationCard(GameObject corporationCardInstance, ECorporationType corporationType, ECorporationType currentSelectedCorporation)
    {
        CorporationCard card = corporationCardInstance.GetComponent<CorporationCard>();
        // OnCorporationCardSelect is passed in so every card reports its selection back to this
        // popup.
        card.Initialize(corporationType, OnCorporationCardSelect, false);
        if(corporationType == currentSelectedCorporation)
        {
            card.SelectCorporation();
        }

        CorporationCards.Add(card);
    }

    private void OnCorporationCardSelect(ECorporationType aCorporationType)
    {
        // Keeps a single visible selection by deselecting every card whose type differs from the
        // reported one.
        for (int i = 0; i < CorporationCards.Count; i++)
        {
            if(CorporationCards[i].CorporationType != aCorporationType)
            {
                CorporationCards[i].DeselectCorporation();
            }
        }

        // A None choice labels the button Confirm, and any real corporation labels it Next.
        if(aCorporationType == ECorporationType.None)
        {
            m_ButtonText.text = LocalizationInterface.GetLocalizedText("Menus/Confirm");
        }
        else
        {
            m_ButtonText.text = LocalizationInterface.GetLocalizedText("Menus/Next");
        }

        m_SelectedCorporation = aCorporationType;
    }

    public override bool OnBackButtonClick()
    {
        // Reports the back press as handled without choosing a corporation or hiding the popup.
        return true;
    }

    private void EndCorporationSelection()
    {
        if(m_ChoiceCallback != null)
        {
            m_ChoiceCallback(m_SelectedCorporation);
        }

        if (MonoSingleton<ScreenManager>.Instance.IsLastShowedScreenFromStack(EScreen.CardSelectionScreen))
        {
            MonoSingleton<ScreenManager>.Instance.ShowLastScreen();
        }

        MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(this, true);
    }

    public void SelectCorporationHandler()
    {
        // Choosing None outside the tutorial first shows a yes/no popup with the beginner
        // confirmation text. Only the yes button ends the selection, and no does nothing here.
        if(m_SelectedCorporation == ECorporationType.None && !TM_TutorialManager.Instance.IsTutorialActive())
        {
            var genericPopupInfo = new GenericPopupInfo
            {
                YesButtonCallback = () =>
                {
                    EndCorporationSelection();
                }
            };
            TM_GenericPopup.ShowOptionnal(EGenericPopupPreset.YesNo,
                                   "",
                                   LocalizationInterface.GetLocalizedText("GameMessage/BeginnerCorpConfirm"), genericPopupInfo);
        }
        else
        {
            EndCorporationSelection();
        }
    }
}
