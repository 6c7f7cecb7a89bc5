/*
 * Shows a player's card with a resource control for choosing how much of one resource to convert.
 * Before pooling the preview, the screen reads that player's total of the resource from the game's
 * board data. That total is either the production level or the stored quantity, depending on
 * IsProd. The total, the resource type and the callback are then passed to the preview's resource
 * controller. Hide requests go through the HUD screen manager.
 */
using System;
using LorvaTor;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using UnityEngine;



public class ChooseResourceToConvertInitInfo
{
    public int PlayerID;
    public int CardID;
    public EResourceType ResourceToConvert;
    /// <summary>
    /// When true the controller is given ProductionQuantity, otherwise Quantity.
    /// </summary>
    public bool IsProd;
    public Action<int> Callback;
}

public class ChooseResourceToConvertCardScreen : BaseScreen
{
    #region Fields
    [Header("Prefab")]
    [SerializeField] private BigCardPreview m_PlayerCardPrefab;

    [Header("UI")]
    [SerializeField] private Transform m_CardContainer;

    #endregion Fields

    #region Methods
    public override void InitInfo(object aInfo)
    {
        base.InitInfo(aInfo);

        ChooseResourceToConvertInitInfo chooseResourceToConvertInitInfo = (ChooseResourceToConvertInitInfo)aInfo;

        InitializeBigCardPreview(chooseResourceToConvertInitInfo.PlayerID, chooseResourceToConvertInitInfo.CardID, chooseResourceToConvertInitInfo.ResourceToConvert, chooseResourceToConvertInitInfo.IsProd, chooseResourceToConvertInitInfo.Callback);
    }

    private void InitializeBigCardPreview(int aPlayerID, int aCardID, EResourceType aResourceToConvert, bool aIsProd, Action<int> aCallback)
    {
        // Computed before pooling, so the pool callback captures the total as it stood when the
        // screen was initialised.
        int totalResources = 0;
        var resourceBank = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID).ResourceBank;
        // The resource bank is indexed by resource type, so the same entry holds both the stored
        // quantity and the production level.
        TM_PlayerProductionResourceData playerResource = resourceBank[aResourceToConvert];
        if (aIsProd)
        {
            totalResources = playerResource.ProductionQuantity;
        }
        else
        {
            totalResources = playerResource.Quantity;
        }

        m_PlayerCardPrefab.PoolInstantiate(m_CardContainer, false, (BigCardPreview item) =>
                {
                    item.Initialize(aPlayerID, aCardID, null, ECardState.ChooseResourceToConvert, null);
                    // For example, a player with 7 stored and 2 production of the resource gets a
                    // total of 2 when IsProd is true and 7 otherwise.
                    item.ConfigureResourceController(aResourceToConvert, totalResources, aCallback);
                });
    }

    public override void HideScreen()
    {
        // This screen can't be backed, so all hiding calls need to be redirected to HUDScreenManager
        GameManager.Instance.Game.HUD.HUDScreenManager.HideScreen(this, false);
    }
    #endregion Methods
}
