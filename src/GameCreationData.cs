/*
 * Holds the options handed to the game creation flow: which panel to open first, whether the game
 * is online and private, and optional game details, a status report and a local save. Every value
 * is set only in the constructor, because the setters are private. The last three arguments
 * default to null, so code reading them must handle their absence.
 */
using com.zenmerix.@async;
using LorvaTor;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using LorvaTor.EltaVio;
using LorvaTor.Audio;
using LorvaTor.Localization;
using UnityEngine;
using UnityEngine.Networking;
using TorsaNix.Analytics;
using TorsaNix.Network;
using TorsaNix.Utils.Extensions;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Utils;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;




public class GameCreationData
{
	public ECreationPanel DefaultPanel { get; private set; }
	public bool IsOnline { get; private set; }
	public bool IsPrivate { get; private set; }
	public com.zenmerix.@async.StatusReport StatusReport { get; private set; }
	public CommonGameDetails GameDetails { get; private set; }
	public LocalGameSave LocalGameSave { get; private set; }

	public GameCreationData(ECreationPanel aPanel, bool aIsOnline, bool aIsPrivate, CommonGameDetails aDetails = null,
		StatusReport aStatusReport = null, LocalGameSave aLocalGameSave = null)
	{
		DefaultPanel = aPanel;
		IsOnline = aIsOnline;
		IsPrivate = aIsPrivate;
		GameDetails = aDetails;
		StatusReport = aStatusReport;
		LocalGameSave = aLocalGameSave;
	}
}
