/*
 * Shows one pooled card preview so the player can pick among a card's possible actions. InitInfo
 * casts its argument to ChooseCardActionInitInfo and uses CardID to choose the preview. A CardID
 * of 0 builds a corporation card from CorporationType; any other value builds a big card preview
 * from PlayerID and CardID. Both previews get the same action list and callback. Hide requests are
 * routed through the HUD screen manager.
 */
using System;
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using UnityEngine;



public class ChooseCardActionInitInfo
{
    public int PlayerID;
    public int CardID;
    public ECorporationType CorporationType;
    public List<PlayerAction> PlayerActionChoices;
    public Action<int> Callback;
}

public class ChooseCardActionCardScreen : BaseScreen
{
    #region Fields
    [Header("Prefab")]
    [SerializeField] private BigCardPreview m_PlayerCardPrefab;
    [SerializeField] private CorporationCard m_CorporationCardPrefab;

    [Header("UI")]
    [SerializeField] private Transform m_CardContainer;
    #endregion

    #region Methods
    public override void InitInfo(object aInfo)
    {
        base.InitInfo(aInfo);

        // A direct cast, so any other argument type throws InvalidCastException; a null argument
        // passes the cast and then throws on the next line.
        ChooseCardActionInitInfo chooseCardActionInitInfo = (ChooseCardActionInitInfo)aInfo;

        // Zero is the switch value: the corporation branch reads only CorporationType, and the
        // other branch reads only PlayerID and CardID.
        if (chooseCardActionInitInfo.CardID == 0)
        {
            InitializeCorporationPreview(chooseCardActionInitInfo.CorporationType, chooseCardActionInitInfo.PlayerActionChoices, chooseCardActionInitInfo.Callback);
        }
        else
        {
            InitializeBigCardPreview(chooseCardActionInitInfo.PlayerID, chooseCardActionInitInfo.CardID, chooseCardActionInitInfo.PlayerActionChoices, chooseCardActionInitInfo.Callback);
        }
    }

    private void InitializeCorporationPreview(ECorporationType aCorporationType, List<PlayerAction> aPlayerActionChoices, Action<int> aCallback)
    {
        // The instance is configured inside the pool callback, which uses the captured arguments;
        // Initialize runs before ConfigureActionChoices.
        m_CorporationCardPrefab.PoolInstantiate(m_CardContainer, false, (CorporationCard item) =>
        {
            item.Initialize(aCorporationType, null, true);
            item.ConfigureActionChoices(aPlayerActionChoices, aCallback);
        });
    }

    private void InitializeBigCardPreview(int aPlayerID, int aCardID, List<PlayerAction> aPlayerActionChoices, Action<int> aCallback)
    {
        m_PlayerCardPrefab.PoolInstantiate(m_CardContainer, false, (BigCardPreview item) =>
                {
                    // ChooseCardAction is the card state passed for this screen; the two null
                    // arguments are left unset.
                    item.Initialize(aPlayerID, aCardID, null, ECardState.ChooseCardAction, null);
                    item.ConfigureActionChoices(aPlayerActionChoices, aCallback);
                });
    }

    public override void HideScreen()
    {
        // This screen can't be backed, so all hiding calls need to be redirected to HUDScreenManager
        GameManager.Instance.Game.HUD.HUDScreenManager.HideScreen(this, false);
    }
    #endregion
}
