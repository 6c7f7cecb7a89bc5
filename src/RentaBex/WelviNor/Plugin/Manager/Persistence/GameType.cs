/*
 * Game session kinds with fixed values, from None at 0 through Online at 4.
 */
namespace RentaBex.WelviNor.Plugin.Manager.Persistence
{
    public enum GameType
	{
		None           = 0,
		Solo           = 1,
		Local          = 2,
		OnlineQuickplay= 3,
		Online         = 4
	}
}
