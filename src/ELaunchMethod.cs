/// <summary>
/// Ways a game is launched, from create at 0 through restart at 7.
/// </summary>
public enum ELaunchMethod
{
	create,
	join,
	resume,
	matchmaking,
	inviteSent,
	inviteReceived,
	previousMap,
	restart
}
