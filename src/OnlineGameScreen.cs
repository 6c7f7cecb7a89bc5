/*
 * Online lobby menu whose button handlers hide this screen and open another one. The targets are
 * game creation (public, private, or after joining an existing lobby game), the server browser,
 * chat, or the leaderboard. Showing the screen through InitInfo opens the community hub. Leaving
 * through back closes the hub and logs lobby and table stop events tagged "quit".
 */
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class OnlineGameScreen : BaseScreen
{
    public override bool OnBackButtonClick()
    {
        CommunityHubScreen.HideCommunityHub();
        MonoSingleton<TM_AmplitudeManager>.Instance.LogLobbyStopEvent("quit");
        MonoSingleton<TM_AmplitudeManager>.Instance.LogTableStopEvent("quit");
        return base.OnBackButtonClick();
    }

    public override void InitInfo(object aInitInfo = null)
    {
        base.InitInfo(aInitInfo);

        CommunityHubScreen.ShowCommunityHub();
    }

    public void OnCreatePublicGameClick()
    {
        MonoSingleton<ScreenManager>.Instance.HideScreen(this, true);

        // Same creation data as the private path except the third flag, which is false here and
        // true there.
        GameCreationData data = new GameCreationData(
            ECreationPanel.GameSettings,
            true,
            false
        );
        MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.GameCreationScreenOnline, "", data);
    }

    public void OnCreatePrivateGameClick()
    {
        MonoSingleton<ScreenManager>.Instance.HideScreen(this, true);

        GameCreationData data = new GameCreationData(
            ECreationPanel.GameSettings,
            true,
            true
        );
        MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.GameCreationScreenOnline, "", data);
    }

    public void OnQuickPlayClick(string aLanguage)
    {
        var ServerConnectionHandler = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler;

        // Quick play takes the first lobby game whose deserialized configuration has the same save
        // version as the current one, so games with another save version are skipped.
        var onlineGame = TorsaNix.Foundation.CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyGames.FirstOrDefault(
            (game) => ByteConverter.ByteArrayToObject<GameConfigurationData>(game.Configuration.Data.ToByteArray()).GameSaveVersion ==
            MonoSingleton<SaveGameManager>.Instance.GameSaveVersioning.CurrentSaveVersion);

        if (onlineGame != null)
        {
            // Joins first, then opens the creation screen with that game's details.
            ServerConnectionHandler.JoinGame(onlineGame.GameId);
            GameCreationData data = new GameCreationData(
                ECreationPanel.GameSettings,
                true,
                false,
                new CommonGameDetails(onlineGame)
            );
            MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.GameCreationScreenOnline, "", data);
            MonoSingleton<ScreenManager>.Instance.HideScreen(this, true);
        }
        else
        {
            // No compatible game was found, so a new public game is created instead.
            OnCreatePublicGameClick();
        }

        // Set after either branch, so both joining and creating are tagged as matchmaking
        // launches.
        ServerConnectionHandler.GameInfo.LaunchMethod = ELaunchMethod.matchmaking;
    }

    public void OnJoinGameClick()
    {
        MonoSingleton<ScreenManager>.Instance.HideScreen(this, true);
        MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.ServerBrowserScreen);
    }

    public void OnChatClick()
    {
        MonoSingleton<ScreenManager>.Instance.HideScreen(this, true);

        // The returned screen is cast to ChatScreen and initialized after it is shown.
        var screen = MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.ChatScreen) as ChatScreen;
        screen.Initialize();
    }

    public void OnLeaderboardClick()
    {
        MonoSingleton<ScreenManager>.Instance.HideScreen(this, true);
        ShowScreen(EScreen.LeaderboardScreen);
    }

    /// <summary>
    /// Hides this screen and shows the given one.
    /// </summary>
    private void ShowScreen(EScreen aScreen)
    {
        MonoSingleton<ScreenManager>.Instance.HideScreen(this, true);
        MonoSingleton<ScreenManager>.Instance.ShowScreen(aScreen);
    }
}
