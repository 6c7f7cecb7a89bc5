/*
 * Turns heat production into production of another resource through two child actions. One lowers
 * heat production and one raises the chosen resource's production. Both are created with quantity
 * 0 and only later get their amounts. A human player picks the number of conversions on a screen,
 * and OnActionChosen writes it into the action event. HandleGameActionEvent then copies that count
 * into the children as -N and +N. The AI path instead sets the children from current heat
 * production and sums their AI values. The action is playable only with at least 1 heat
 * production.
 */
using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;

public class ConvertHeatProductionPlayerAction : PlayerAction
{
    /// <summary>
    /// Fixed to heat in this class; only the received resource comes from the constructor.
    /// </summary>
    private EResourceType m_ResourceToConvert = EResourceType.Heat;
    private EResourceType m_ResourceToReceive;
    private int m_CardID;
    /// <summary>
    /// Despite its type, this child lowers heat production, because its quantity is always set to
    /// the negated conversion count.
    /// </summary>
    private IncreaseResourcePlayerAction m_DecreaseResourceAction;
    private IncreaseResourcePlayerAction m_IncreaseResourceAction;

    public ConvertHeatProductionPlayerAction(int aPlayerID, int aCardID, EResourceType aResourceToReceive) : base(aPlayerID)
    {
        m_CardID = aCardID;
        m_ResourceToReceive = aResourceToReceive;
        // Quantity starts at 0 and is set later by HandleGameActionEvent or
        // EvaluateAIValueSpecific.
        m_DecreaseResourceAction = new IncreaseResourcePlayerAction(PlayerID, m_ResourceToConvert, true, 0);
        AddChildAction(m_DecreaseResourceAction);
        m_IncreaseResourceAction = new IncreaseResourcePlayerAction(PlayerID, m_ResourceToReceive, true, 0);
        AddChildAction(m_IncreaseResourceAction);
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        if (m_PlayerBoardData.ResourceBank[m_ResourceToConvert].ProductionQuantity >= 1)
        {
            return true;
        }
        return false;
    }

    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        // A null ResourceInfo or a zero Quantity both mean no conversion count has been chosen
        // yet, so the screen still has to be shown.
        return aGameActionEvent.ResourceInfo == null || aGameActionEvent.ResourceInfo.Quantity == 0;
    }

    public override void AskUserForInput(Action aCallback)
    {
        // The stored callback is consumed in OnActionChosen once the player picks a count.
        SetEndOfPlayCallback(aCallback);
        ChooseResourceToConvertInitInfo chooseResource = new ChooseResourceToConvertInitInfo();
        chooseResource.PlayerID = PlayerID;
        chooseResource.CardID = m_CardID;
        chooseResource.ResourceToConvert = m_ResourceToConvert;
        chooseResource.IsProd = true;
        chooseResource.Callback = OnActionChosen;
        LorvaTor.MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ChooseResourceToConvertCardScreen, "", chooseResource);
    }

    private void OnActionChosen(int aNumConversion)
    {
        LorvaTor.MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(EScreen.ChooseResourceToConvertCardScreen);

        // Writes the choice into the shared action event, which RequireInputToCompleteAction and
        // HandleGameActionEvent read.
        GameActionEvent gameActionEvent = GetActionEvent();
        gameActionEvent.ResourceInfo = new ResourceInformation();
        gameActionEvent.ResourceInfo.Quantity = aNumConversion;

        ConsumeEndOfPlayCallback();
    }

    protected override float EvaluateAICostSpecific()
    {           
        return 0;
    }

    public override float EvaluateAIValueSpecific()
    {
        // Once temperature has reached its maximum, the AI values this conversion at 0.
        if (LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameData.TemperatureLevel.HasReachedMaxValue())
        {
            return 0;
        }

        float baseValue = 0;
        int currentNumResource = m_PlayerBoardData.ResourceBank[m_ResourceToConvert].ProductionQuantity;
        int numResourceNeeded = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.ConversionDataSet.GetConversionQuantityByResourceType(m_ResourceToConvert);
        GameActionEvent gameActionEvent = GetActionEvent();
        // Example: with 8 heat production and a conversion quantity of 3 from the data set,
        // conversions = 5, so the heat child gets -5 and the received child +5. With 3 or less the
        // value is -1.
        if (currentNumResource > numResourceNeeded)
        {
            int conversions = currentNumResource - numResourceNeeded;

            // These writes persist, so an AI evaluation leaves the event and both children holding
            // that count.
            gameActionEvent.ResourceInfo.Quantity = conversions;
            m_DecreaseResourceAction.SetQuantity(-conversions);
            m_IncreaseResourceAction.SetQuantity(conversions);
            baseValue = m_DecreaseResourceAction.GetAIValue() + m_IncreaseResourceAction.GetAIValue() ;
        }
        else
        {
            baseValue = -1;
        }
        return baseValue;
    }

    /// <summary>
    /// The value computed above already includes both children's AI values.
    /// </summary>
    protected override bool IsAIValueRecursive()
    {
        return false;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        // A non-null ResourceInfo is created here because EvaluateAIValueSpecific writes its
        // Quantity without a null check.
        return new GameActionEvent(
            PlayerID,
            LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.UserAllowedToPlayLocalID,
            (int)EActionType.ConvertAnyHeatProduction)
        {
            ResourceInfo = new ResourceInformation()
        };
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        // Negating the count turns the first child into a decrease: a count of 2 gives -2 heat
        // production and +2 of the received resource.
        m_DecreaseResourceAction.SetQuantity(-aGameActionEvent.ResourceInfo.Quantity);
        m_IncreaseResourceAction.SetQuantity(aGameActionEvent.ResourceInfo.Quantity);

        if (aCallback != null)
        {
            aCallback();
        }
    }
}
