/// <summary>
/// Increase the value of a global parameter (i.e. oxygen) by a certain amount.
/// </summary>
[System.Serializable]
public class IncreaseGlobalParameterAction : TM_CardAction
{
    public EGlobalParameter GlobalResourceType;

    private TM_PlayerBoardData m_BoardData = null;

    /// <summary>
    /// Raises the parameter by Value, capped at its remaining increases, and raises m_BoardData's
    /// terraforming rating by the same amount; returns false only when Value overshoots the cap.
    /// E.g. with 8 of 10 increases done and Value 3, only 2 are applied and false is returned,
    /// while Value 2 reaches 10 exactly and returns true.
    /// </summary>
    private bool IncreaseGlobalParameter(TM_GlobalParameterData parameter)
    {
        int totalIncrease = parameter.GetNumberOfIncreases() + Value;

        if (totalIncrease > parameter.GetMaxNumberOfIncreases())
        {
            int increase = parameter.GetMaxNumberOfIncreases() - parameter.GetNumberOfIncreases();
            parameter.IncreaseValue(increase);
            m_BoardData.IncreaseTerraformingRating(increase);

            // the parameter is completed
            return false;
        }

        parameter.IncreaseValue(Value);
        m_BoardData.IncreaseTerraformingRating(Value);

        return true;
    }

    public override PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs)
    {
        return new IncreaseGlobalParameterPlayerAction(aArgs.PlayerID, GlobalResourceType, Value);
    }

    public override string GetPlayerActionName()
    {
        return typeof(IncreaseGlobalParameterPlayerAction).Name;
    }
}
