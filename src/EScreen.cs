/*
 * Gives every screen an explicit number, so a value stays fixed when members are added or marked
 * Obsolete. A new screen therefore needs a number that is not yet taken, because two names sharing
 * one number would compare equal.
 */
using System;

/// <summary>
/// Enumeration of all existing screens
/// </summary>
public enum EScreen
{
	TransitionScreen = 0,
	GenericPopup = 1,
	/// <summary>
	/// Obsolete members keep their numbers, so 2, 3, 6 and 58 stay taken.
	/// </summary>
	[Obsolete]
	LoginScreen = 2,
	[Obsolete]
	RegisterScreen = 3,
	MainMenuScreen = 4,
	LoadingScreen = 5,
	[Obsolete]
	GameCreationScreen = 6,
	HUDScreen = 7,
	CorporationSelectionPopup = 8,
	ResultScreen = 9,
	ActionPopup = 10,
	CardSelectionScreen = 11,
	SellPatentPopupScreen = 12,
	ViewPlayerCardsScreen = 13,
	ExpandPlayerCardsScreen = 14,
	CardResourcesPopup = 15,
	CardTagsPopup = 16,
	CardVictoryPointsPopup = 17,
	CardActionsPopup = 18,
	CardEffectsPopup = 19,
	ViewCorporationCardScreen = 20,
	DebugScreen = 21,
	ConsoleScreen = 22,
	FreeCamScreen = 23,
    LobbyScreen = 24,
	ServerBrowserScreen = 25,
    MatchmakingScreen = 26,
	ResumeGamesScreen = 27,
	PlayerCardResourceScreen = 28,
	OpponentCardResourceScreen = 29,
	CrossPromo = 30,
	BackgroundScreen = 31,
	OnlineScreen = 32,
	LeaderboardScreen = 33,
	OptionScreen = 34,
	SettingScreen = 35,
	RuleScreen = 36,
	CreditScreen = 37,
	LegalScreen = 38,
	ChooseCardActionCardScreen = 39,
	StealResourceScreen = 40,
	CopyProductionScreen = 41,
	ServerBrowserFilterScreen = 42,
	PlayerProfileScreen = 43,
	AchievementScreen = 44,
	TutorialScreen = 45,
    ChatScreen = 46,
    LEGACY_InGameChatScreen = 47,
	InvitePopupScreen = 48,
	AchievementPopup = 49,
	RatingPopupScreen = 50,
	BlackOverlay = 51,
	GameOptionScreen = 52,
	/// <summary>
	/// Count is 53, but members continue past it up to HeatPayment at 69. It is therefore neither
	/// the number of screens nor the highest value.
	/// </summary>
	Count = 53,
	ShowOpponentCardScreen = 54,
	ShowPlayerLogCardScreen = 55,
	TutorialSelectionScreen = 56,
	ChooseResourceToConvertCardScreen = 57,
	[Obsolete]
	ResetPasswordScreen = 58,
	GameCreationScreenLocal = 59,
    GameCreationScreenOnline = 60,
    CommunityHub = 61,
    Shop = 62,
    FundAwards = 63,
    GameCreationScreenSolo = 64,
    TutorialPreludeScreen = 65,
    PreferredBoardColorScreen = 66,
    TutorialHellasScreen = 67,
    TutorialElysiumScreen = 68,
    HeatPayment = 69
}
