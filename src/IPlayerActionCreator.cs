/// <summary>
/// Builds a PlayerAction from player and card ids, and gives the action's name.
/// </summary>
public interface IPlayerActionCreator
{
	PlayerAction CreatePlayerAction(PlayerActionCreationArgs aArgs);
	string GetPlayerActionName();
}
