/*
 * Lets the player pick whose resource or production a card effect takes, or nobody. InitInfo
 * unpacks a StealResourceScreenInitInfo into Initialize, which spawns one PlayerResourceElement
 * per candidate (only the neutral player in solo), adds a "no one" row when the target is not
 * production, and highlights the first selectable row. Row clicks go to OnCardElementSelected,
 * which records the player id and moves the highlight. Confirm passes the recorded id to the
 * stored callback and hides the screen. Ids follow PlayerResourceElement: -1 is the neutral player
 * and -2 is nobody.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using Localization = LorvaTor.Localization;

public class StealResourceScreenInitInfo
{
    public List<int> PlayerIDs;
    public EResourceType ResourceToAdd;
    public bool IsProduction;
    public int AmountToAdd;
    public Action<int> OnConfirmCallback;
    public bool CanAlwaysStealNeutral;
}
    
public class StealResourceScreen : BaseScreen
{
    [SerializeField] private PlayerResourceElement m_PlayerResourceElementPrefab = null;
    [SerializeField] private Transform m_ResourceContainer = null;
    [SerializeField] private TextMeshProUGUI Text;
    
    private Action<int> m_Callback = null;
    private int m_SelectedPlayerID;
    private List<PlayerResourceElement> playerResourceElements = new List<PlayerResourceElement>();
    private PlayerResourceElement optionalPlayerResource;
    /// <summary>
    /// Returns true and leaves the screen open.
    /// </summary>
    public override bool OnBackButtonClick() {
        return true;
    }
    
    public override void InitInfo(object initInfo = null)
    {
        base.InitInfo(initInfo);
        // A direct cast, so an initInfo of another type throws InvalidCastException.
        StealResourceScreenInitInfo stealInitInfo = (StealResourceScreenInitInfo)initInfo;
        Initialize(stealInitInfo.PlayerIDs, stealInitInfo.ResourceToAdd, stealInitInfo.IsProduction, stealInitInfo.AmountToAdd, stealInitInfo.OnConfirmCallback, stealInitInfo.CanAlwaysStealNeutral);
    }

    private void Initialize(List<int> playerIDs, EResourceType resourceToAdd, bool isProduction, int amountToAdd, Action<int> callback, bool canAlwaysStealNeutral)
    {
        // There is nothing to choose when the list is empty, or in solo when the neutral player is
        // not offered and neutral stealing is not always allowed. In that case "no one" (-2) is
        // selected and Confirm runs at once, so no rows are built.
        if ((GameManager.Instance.Game.GameInfo.IsSoloModeGame() && !canAlwaysStealNeutral & !playerIDs.Contains(-1)) || !playerIDs.Any())
        {
            OnCardElementSelected(-2);
            Confirm();
            return;
        }
        
        if (GameManager.Instance.Game.GameInfo.IsSoloModeGame())
        {
            PlayerResourceElement neutralElement = m_PlayerResourceElementPrefab.PoolInstantiate(m_ResourceContainer, false, (item) =>
            {
                item.Initialize(-1, resourceToAdd, 0, amountToAdd, isProduction, OnCardElementSelected);
            });
                
            playerResourceElements.Add(neutralElement);
        }
        else
        {
            var protectedResource = new TM_ResourceData
            {
                ResourceType = resourceToAdd,
                IsProduction = isProduction
            };
            
            // Sorts the caller's list in place. The comparator places the current player after the
            // others.
            playerIDs.Sort((x, y) =>
            {
                if (x == GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId)
                {
                    return 100;
                }

                if (y == GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId)
                {
                    return -100;
                }
                
                return -amountToAdd;
            });
            
            foreach (int playerID in playerIDs)
            {
                TM_PlayerBoardData boardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerID);
                int resourceAmount = 0;
                var resourceData = boardData.ResourceBank[resourceToAdd];
                // Production targets are checked against the production level, and other targets
                // against the stored quantity.
                if (isProduction)
                {
                    resourceAmount = resourceData.ProductionQuantity;
                }
                else
                {
                    resourceAmount = resourceData.Quantity;
                }
                
                m_PlayerResourceElementPrefab.PoolInstantiate(m_ResourceContainer, false, (item) =>
                {
                    InitializePlayerResourceElement(item, resourceToAdd, isProduction, amountToAdd, protectedResource, playerID, boardData, resourceAmount, resourceData);
                });
            }
        }

        if (!isProduction)
        {
            optionalPlayerResource = m_PlayerResourceElementPrefab.PoolInstantiate(m_ResourceContainer, false, (item) =>
            {
                item.InitializeOptional(OnCardElementSelected);
            });
        }

        HighlightFirstElement();
        Text.text = Localization.LocalizationInterface.GetLocalizedText(isProduction ? "Board/selectProduction" : "Board/selectCorporation");
        m_Callback = callback;
    }

    private void InitializePlayerResourceElement(PlayerResourceElement playerResourceItem, EResourceType resourceToAdd, bool isProduction, int amountToAdd, TM_ResourceData protectedResource, int playerID, TM_PlayerBoardData boardData, int resourceAmount, TM_PlayerProductionResourceData resourceData)
    {
        int minProduction = resourceData.MinimumProduction;
        int activePlayerID = GameManager.Instance.Game.GetRequestedPlayerToPlay().PlayerID;

        // True means the resource is not protected.
        bool canBeStolen = !boardData.IsResourceProtected(protectedResource, activePlayerID);
        
        // A production row is selectable when lowering it by the amount keeps it at or above the
        // minimum. For example, production 1, amount -2 and minimum -5 give -1, which is allowed.
        // Protected resources never get a callback.
        if ((isProduction && !(resourceAmount - Math.Abs(amountToAdd) < minProduction)) && canBeStolen)
        {
            // is production, and subtracting the amount to steal won't go under the minimum production (this can be expanded if needed)
            playerResourceItem.Initialize(playerID, resourceToAdd, resourceAmount, amountToAdd, isProduction, OnCardElementSelected, !canBeStolen);
        } 
        else if (!isProduction && resourceAmount > 0 && canBeStolen)
        {
            // take all of the donor resource if there is not enough and not a production absolute value of resource will be oassed as a parameter
            amountToAdd = resourceAmount >= Math.Abs(amountToAdd) ? amountToAdd : -resourceAmount;
            // Passes the capped amount: with 3 held and -5 requested, the row offers -3.
            playerResourceItem.Initialize(playerID, resourceToAdd, resourceAmount, amountToAdd, isProduction, OnCardElementSelected, !canBeStolen);
        }
        else
        {
            // Rows that fail the checks are still added, greyed out with no callback, and they
            // show the protected icon when the resource is protected.
            playerResourceItem.Initialize(playerID, resourceToAdd, resourceAmount, amountToAdd, isProduction, null, !canBeStolen);
        }
        
        playerResourceElements.Add(playerResourceItem);
    }

    /// <summary>
    /// Only rows in playerResourceElements are considered, so the "no one" row is never picked
    /// here. If no row is interactive, nothing is highlighted and m_SelectedPlayerID keeps its
    /// previous value.
    /// </summary>
    private void HighlightFirstElement()
    {
        for (var index = 0; index < playerResourceElements.Count; index++)
        {
            var playerResourceElement = playerResourceElements[index];
            if (playerResourceElement.IsInteractable())
            {
                m_SelectedPlayerID = playerResourceElement.PlayerID;
                playerResourceElement.SetHighlight(true);
                return;
            }
        }
    }
    
    /// <summary>
    /// Highlights the row whose PlayerID matches. The "no one" row is tracked apart from the list
    /// and is highlighted for -2.
    /// </summary>
    void OnCardElementSelected(int aPlayerID)
    {
        m_SelectedPlayerID = aPlayerID;
        
        for(int i = 0; i < playerResourceElements.Count; ++i)
        {
            bool isHighlighted = playerResourceElements[i].PlayerID == aPlayerID;
            playerResourceElements[i].SetHighlight(isHighlighted);
        }

        if (optionalPlayerResource != null)
        {
            bool isHighlighted = aPlayerID == -2;
            optionalPlayerResource.SetHighlight(isHighlighted);
        }
    }

    public void Confirm()
    {
        if (m_Callback != null)
        {
            m_Callback(m_SelectedPlayerID);
        }

        GameManager.Instance.Game.HUD.HUDScreenManager.HideScreen(this);
    }
}
