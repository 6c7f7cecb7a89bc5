/*
 * Fills one entry in a list of online games from its GameDetails and routes its buttons.
 * SetupGameInfo writes the name, time limit, player count, friend marker, variant icons and karma
 * dots. It also decides whether the game can be joined, needs a purchase, or is incompatible with
 * this rules engine version. The join button hands the details to the callback kept from setup.
 * The buy button lists the extensions collected in m_MissingExtensions before offering the shop.
 * The info button opens the online game creation screen on its GameInfoOnline panel for this game.
 */
using System;
using System.Collections.Generic;
using LorvaTor;
using TorsaNix.Store;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using com.zenmerix.async;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using TorsaNix.Foundation;

public class GameInfoUI : MonoBehaviour
{
    /// <summary>
    /// Extensions the displayed game needs but the player lacks; rebuilt on each setup and read by
    /// OnBuy for the popup text.
    /// </summary>
    private List<TMGameExtension> m_MissingExtensions = new List<TMGameExtension>();

    #region Inspector
    [Header("References")]
    [SerializeField] private Image Avatar;
    [SerializeField] private GameObject FavoriteIcon;
    [SerializeField] private TextMeshProUGUI TxtGameName;
    [SerializeField] private TextMeshProUGUI TxtPlayerQuantity;
    [SerializeField] private TextMeshProUGUI TxtGameTime;
    [SerializeField] private GameObject BtnJoin;
    [SerializeField] private GameObject BtnBuy;
    [SerializeField] private GameObject BtnNotAvailable;
    [SerializeField] private GameObject PreludeIcon;
    [SerializeField] private GameObject CorporateEraIcon;
    [SerializeField] private GameObject DraftIcon;
    [SerializeField] private GameObject LockIcon;
    [SerializeField] private GameObject RankedIcon;
    [SerializeField] private GameObject AISubIcon;
    [SerializeField] private List<Image> KarmaDots;
    [SerializeField] private Color KarmaColorOn;
    [SerializeField] private Color KarmaColorOff;
    [SerializeField] private GameObject AvailableBackground;
    [SerializeField] private GameObject UnavailableBackground;
    #endregion

    private GameDetails m_GameDetails;
    private Action<GameDetails> m_Callback;

    public void SetupGameInfo(GameDetails aGameDetails, Action<GameDetails> aCallback = null)
    {
        m_GameDetails = aGameDetails;
        // A null callback leaves any earlier one in place, so re-running setup only to refresh the
        // display keeps the join action.
        if (aCallback != null)
        {
            m_Callback = aCallback;
        }

        TxtGameName.text = aGameDetails.Configuration.Name;
        string toPrintValueType = aGameDetails.Configuration.Timeout >= OnlineGameParameters.TIME_ONE_DAY ? LocalizationInterface.GetLocalizedText("Menus/DaysAbbreviation") :
            aGameDetails.Configuration.Timeout >= OnlineGameParameters.TIME_ONE_HOUR ? LocalizationInterface.GetLocalizedText("Menus/HoursAbbreviation") : LocalizationInterface.GetLocalizedText("Menus/MinutesAbbreviation");
        // The unit suffix uses the same day and hour thresholds as the time setting row, applied
        // here to the game's timeout.
        TxtGameTime.text = OnlineGameParameters.GetTimeStringFromValue(aGameDetails.Configuration.Timeout) + toPrintValueType;

        SetPlayerQuantity();

        bool containsFavoriteFriend = false;
        // Stops at the first player who is a friend of the local user, since the icon only needs
        // one.
        for (int i = 0; i < aGameDetails.Players.Count; i++)
        {
            if (MonoSingleton<LorvaTor.EltaVio.AsmodeeManager>.Instance.ServerConnectionHandler.IsFriend(aGameDetails.Players[i].WWWId))
            {
                containsFavoriteFriend = true;
                break;
            }
        }
        FavoriteIcon.SetActive(containsFavoriteFriend);

        var allowedToPlayGame = MonoSingleton<SaveGameManager>.Instance.GameSaveVersioning.IsAllowedToPlayGameWithVersion(
            aGameDetails.Configuration.RulesEngineVersion);

        // Defaults are owned and no variants, so an incompatible game shows no variant icons and
        // never reaches the purchase check.
        bool ownExtensions = true;
        m_MissingExtensions.Clear();
        bool preludeVariant = false;
        bool corporateVariant = false;
        bool draftVariant = false;

        if (allowedToPlayGame)
        {
            // The configuration data is nested: the outer bytes decode to GameConfigurationData,
            // whose GameInfoData bytes decode again to the game info holding the variant flags.
            TM_GameInfo.TM_GameInfoData gameInfoData = ByteConverter.ByteArrayToObject<TM_GameInfo.TM_GameInfoData>(
                ByteConverter.ByteArrayToObject<LorvaTor.EltaVio.GameConfigurationData>(
                    aGameDetails.Configuration.Data.ToByteArray()).GameInfoData);
            preludeVariant = gameInfoData.HasPreludeExtensionContent;
            corporateVariant = gameInfoData.HasCorporateEraVariant;
            draftVariant = gameInfoData.HasDraftVariant;
            
            if (preludeVariant)
            {
                TMGameExtension preludeExtension = TMStoreManagerHelper.GetExtension(StoreManager.Instance, EGameExtension.Prelude);
                if (!preludeExtension.IsUnlocked()) // If is not owned
                {
                    // Prelude is the only extension checked, so it is the only entry this list can
                    // hold.
                    m_MissingExtensions.Add(preludeExtension);
                    ownExtensions = false;
                }
            }
        }

        AvailableBackground.SetActive(allowedToPlayGame);
        UnavailableBackground.SetActive(!allowedToPlayGame);
        // Exactly one of join, buy and not available is shown. Join needs a compatible game with
        // every extension owned, buy needs a compatible game with an extension missing, and not
        // available covers any incompatible game.
        BtnJoin.SetActive(allowedToPlayGame && ownExtensions);
        BtnBuy.SetActive(allowedToPlayGame && !ownExtensions);
        BtnNotAvailable.SetActive(!allowedToPlayGame);
        LockIcon.SetActive(allowedToPlayGame && !ownExtensions);
        PreludeIcon.SetActive(preludeVariant);
        CorporateEraIcon.SetActive(corporateVariant);
        DraftIcon.SetActive(draftVariant);
        
        RankedIcon.SetActive(aGameDetails.Configuration.Rated);
        AISubIcon.SetActive(aGameDetails.Configuration.GameMode == GameConfiguration.Types.GameMode.Synchronous);

        // Lights one dot per 20 points of minimum karma, plus one, capped at five. MinKarma 45
        // gives 45/20+1 = 3 dots, MinKarma 100 gives 6 capped to 5, and 0 still lights one.
        int nbrKarmaDotOn = Mathf.Min(5, aGameDetails.Configuration.MinKarma / 20 + 1);
        for (int i = 0; i < KarmaDots.Count; i++)
        {
            if (i >= nbrKarmaDotOn)
            {
                KarmaDots[i].color = KarmaColorOff;
            }
            else
            {
                KarmaDots[i].color = KarmaColorOn;
            }
        }
    }

    private void SetPlayerQuantity()
    {
        int currentPlayers = 0;
        // Counts only non-null slots, so empty seats are not counted as players.
        for (int i = 0; i < m_GameDetails.Players.Count; i++)
        {
            if (m_GameDetails.Players[i] != null)
            {
                currentPlayers++;
            }
        }
        TxtPlayerQuantity.text = $"<color=#5CF5CC>{currentPlayers}</color> / {m_GameDetails.Configuration.MaxPlayers}";
    }

    public void OnInfo()
    {
        MonoSingleton<ScreenManager>.Instance.HideScreen(EScreen.ServerBrowserScreen, true);
        // Wraps the details in CommonGameDetails and opens the creation screen on its
        // GameInfoOnline panel after hiding the browser.
        GameCreationData data = new GameCreationData(ECreationPanel.GameInfoOnline, true, false, new CommonGameDetails(m_GameDetails));

        MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.GameCreationScreenOnline, data: data);
    }

    public void OnJoin()
    {
        // Requires that some SetupGameInfo call supplied a callback.
        m_Callback(m_GameDetails);
    }

    public void OnBuy()
    {
        GenericPopupInfo info = new GenericPopupInfo()
        {
            YesButtonCallback = () =>
            {
                CommunityHubScreen.HideCommunityHub();
                MonoSingleton<ScreenManager>.Instance.HideScreen(EScreen.ServerBrowserScreen, true);
                MonoSingleton<ScreenManager>.Instance.ShowScreen(EScreen.Shop);
            }
        };
        // Missing extension titles are localized and joined with commas, then inserted into the
        // MissingExpansions format string.
        string missingExtensionText = string.Join(",", m_MissingExtensions.Select(e => LocalizationInterface.GetLocalizedText(e.TitleLocalisationKey)).ToArray());
        GenericPopup.Show(EGenericPopupPreset.YesNo, LocalizationInterface.GetLocalizedText("Menus/Shop"),
            string.Format(LocalizationInterface.GetLocalizedText("Menus/MissingExpansions"), missingExtensionText) + "\n\n" +
            LocalizationInterface.GetLocalizedText("Menus/GoToTheShop"), info);
    }

    public void OnNotAvailable()
    {
        GenericPopup.Show(
            EGenericPopupPreset.YesOnly,
            LocalizationInterface.GetLocalizedText("ErrorMsg/Error"),
            LocalizationInterface.GetLocalizedText("ErrorMsg/IncompatibleGame"),
            new GenericPopupInfo()
        );
    }
}
