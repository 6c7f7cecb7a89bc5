/// <summary>
/// Action types a requested game action event is checked against: NONE while the player has not
/// picked an action yet, PASS for the end of turn (the EActionType.EndTurn value the events carry).
/// </summary>
public enum TM_EGameAction
{
	NONE = -1,
	PASS = EActionType.EndTurn
}
