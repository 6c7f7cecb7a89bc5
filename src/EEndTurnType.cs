/// <summary>
/// Ways a turn ends; Pass is 0, the default value.
/// </summary>
public enum EEndTurnType
{
	Pass,
	EndTurn,
	PassPrelude
}
