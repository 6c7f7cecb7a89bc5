/// <summary>
/// Game modes take the values 0 to 8, ending with Tutorial. From Initialization at 100 the members
/// count up by one, so Prelude is 111.
/// </summary>
public enum EStateMachine
{
	None,
	OfflineStandard,
	Solo,
	PassAndPlayStandard,
	OfflineStandardDraft,
	OnlineStandard,
	OnlineStandardDraft,
	PassAndPlayDraft,
	Tutorial,
	Initialization = 100,
	PlayerSetup,
	Action,
	Production,
	PlayerOrder,
	Research,
	DraftResearch,
	SubDraftResearch,
	FinalPlantConversion,
	EndGame,
	Draft,
	Prelude,
}
