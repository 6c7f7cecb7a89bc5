/*
 * Plays a solo game, or a local one against an AI, through its UI. StartSoloGame boots on a new
 * data folder and clicks through the menus to the human's first action. Each test then sets
 * resources and hand cards directly on the board data, and acts only by clicking named objects and
 * tapping highlighted tiles. After each confirming Yes it waits with Until, either for Ready, when
 * the HUD takes the human's next action, or for the screen the action opens. Only then does it
 * read resources, production and global levels, since actions complete over frames.
 */
using System;
using System.IO;
using System.Linq;
using LorvaTor;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestHost;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>A player's actions from the HUD of a solo game started as the start starts it.</summary>
    public class ActionTests
    {
        [Fact]
        public void StandardProjects()
        {
            TM_PlayerBoardData board = StartSoloGame();
            // Credits are read before the power plant. It costs 11 and selling one card afterwards
            // brings back 1, hence credits - 10 at the end.
            int credits = board.ResourceBank.MegaCredits.Quantity;
            Click("Standard projects");
            Click("PowerPlant/UseButton");
            Click("Yes");
            Until(Ready);
            Assert.Equal(credits - 11, board.ResourceBank.MegaCredits.Quantity);
            // A single power plant must leave energy production at 2.
            Assert.Equal(2, board.ResourceBank.Energy.ProductionQuantity);

            int cards = board.HandCards.Count;
            SellACard();
            Assert.Equal(cards - 1, board.HandCards.Count);
            Assert.Equal(credits - 10, board.ResourceBank.MegaCredits.Quantity);
        }

        [Fact]
        public void CardsWithARequirementMetOrNot()
        {
            TM_PlayerBoardData board = StartSoloGame();
            // Twenty extra M€ so that card 57 can be paid.
            board.ResourceBank.MegaCredits.IncrementQuantityValue(20);
            // Our cards 57 (energy production at least 1: met, energy production +2) and 3 (temperature at least -24: not met)
            foreach (int card in new[] { 57, 3 }) if (!board.HandCards.Contains(card)) board.AddCardToHand(card);
            int credits = board.ResourceBank.MegaCredits.Quantity, production = board.ResourceBank.Energy.ProductionQuantity;

            Click("CardHand");
            // Card 3's requirement is not met, so its expanded view must hide the use button.
            Click(Preview<CardPreview>(3), "Expand");
            Assert.False(Preview<BigCardPreview>(3).transform.Find("m_BtnUse").gameObject.activeSelf);
            Click(Preview<BigCardPreview>(57), "m_BtnUse");
            Click("Yes");
            Until(Ready);
            Assert.DoesNotContain(57, board.HandCards);
            Assert.Contains(3, board.HandCards);
            // By this assertion card 57 costs 12. Card 3 stays in hand because it could not be
            // played.
            Assert.Equal(credits - 12, board.ResourceBank.MegaCredits.Quantity);
            Assert.Equal(production + 2, board.ResourceBank.Energy.ProductionQuantity);

            // Our blue card 66, then its action from the tray's blue cards: steel +1
            if (!board.HandCards.Contains(66)) board.AddCardToHand(66);
            Click("CardHand");
            Click(Preview<CardPreview>(66), "Expand");
            Click(Preview<BigCardPreview>(66), "m_BtnUse");
            Click("Yes");
            Until(Ready);
            // Steel is read after card 66 is played, so only its action's +1 is measured.
            int steel = board.ResourceBank.Steel.Quantity;
            Click("BlueCards");
            // m_ActiveButton starts the blue card's action from the tray, and it is confirmed like
            // any other action.
            Click("m_ActiveButton");
            Click("Yes");
            Until(Ready);
            Assert.Equal(steel + 1, board.ResourceBank.Steel.Quantity);
        }

        [Fact]
        public void TilesOnATappedBoardTileWithTheirBonus()
        {
            TM_PlayerBoardData board = StartSoloGame();
            board.ResourceBank.MegaCredits.IncrementQuantityValue(30);
            Click("Standard projects");
            Click("Greenery/UseButton");
            Click("Yes");
            TM_GameBoardData boardData = GameManager.Instance.Game.GameData.BoardData;
            // After the greenery project the board highlights the legal tiles over some frames, so
            // the test waits until any tile is highlighted.
            Until(() => Object.FindObjectsOfType<HexagonalBoardTile>().Any(t => t.IsHighlighted()));
            // Takes the first highlighted tile whose placement bonuses include plants. First
            // throws if no legal tile has a plant bonus.
            HexagonalBoardTile tile = Object.FindObjectsOfType<HexagonalBoardTile>().Where(t => t.IsHighlighted())
                .First(t => boardData.GetGridElementByID(t.BoardTileID).GetPlacementBonusesCounts().ContainsKey(EBonusType.Plant));
            int plants = board.ResourceBank.Plant.Quantity;
            // The tile's plant bonus is read before the tap, because the plant count must rise by
            // exactly that amount.
            int bonus = boardData.GetGridElementByID(tile.BoardTileID).GetPlacementBonusesCounts()[EBonusType.Plant];
            Tap(tile);
            Until(Ready);
            // IsOwned(1) checks that player 1 now owns the tile. Oxygen is expected at 1 after
            // this single greenery.
            Assert.True(boardData.GetGridElementByID(tile.BoardTileID).IsOwned(1));
            Assert.Equal(plants + bonus, board.ResourceBank.Plant.Quantity);
            Assert.Equal(1, GameManager.Instance.Game.GameData.OxygenLevel.Value);
        }

        [Fact]
        public void EcolinesGreeneryCostsOnePlantLess()
        {
            TM_PlayerBoardData board = StartSoloGame();
            // The corporation's first effect is built as a passive effect for player 1. CardID -1
            // ties it to no card.
            PlayerPassiveEffect ecoline = GameManager.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(ECorporationType.Ecoline)
                .Effects[0].CreatePassiveEffect(new PlayerActionCreationArgs { PlayerID = 1, CardID = -1 });
            // The effect is added to the bank before Initialize. Player 1's plant conversion must
            // then cost 7, one plant less, as the test's name states.
            board.PassiveEffectBank.AddPassiveEffect(ecoline);
            ecoline.Initialize();
            Assert.Equal(7, GameManager.Instance.Game.GetPlayerConversionCost(1, EResourceType.Plant));
        }

        [Fact]
        public void MilestonesAndAwards()
        {
            TM_PlayerBoardData board = StartSoloGame(true);
            board.AddCardsToHand(GameManager.Instance.Game.GameData.DrawActionCards(2)); // 12 cards: our Planner milestone
            // The expected total is the current credits plus the 20 added next. The milestone and
            // the award together then take 16.
            int credits = board.ResourceBank.MegaCredits.Quantity + 20;
            board.ResourceBank.MegaCredits.IncrementQuantityValue(20);
            Click("Milestones");
            Click("UseButton");
            Click("Yes");
            Until(Ready);
            // A purchased milestone makes PurchasedAchievements nonzero.
            Assert.NotEqual(0, GameManager.Instance.Game.GameData.MilestonesData.PurchasedAchievements);
            Click("Awards");
            Click("UseButton");
            Click("Yes");
            Until(() => board.ResourceBank.MegaCredits.Quantity == credits - 16); // the turn's second action: no action left
            Assert.NotEqual(0, GameManager.Instance.Game.GameData.AwardsData.PurchasedAchievements);
            Assert.Equal(credits - 16, board.ResourceBank.MegaCredits.Quantity);
        }

        [Fact]
        public void ConversionsOfPlantsAndHeat()
        {
            TM_PlayerBoardData board = StartSoloGame();
            // Eight of each are added. The heat conversion spends exactly 8 heat, and 8 more
            // plants are on hand for the greenery.
            board.ResourceBank.Plant.IncrementQuantityValue(8);
            board.ResourceBank.Heat.IncrementQuantityValue(8);
            int plants = board.ResourceBank.Plant.Quantity, heat = board.ResourceBank.Heat.Quantity;
            SellACard(); // an action: the tray's conversion buttons follow the playability it recomputes
            Click("HeatConversion");
            Click("Yes");
            Until(Ready);
            Assert.Equal(heat - 8, board.ResourceBank.Heat.Quantity);
            // After the heat conversion the assertion expects temperature at -28.
            Assert.Equal(-28, GameManager.Instance.Game.GameData.TemperatureLevel.Value);
            Click("PlantConversion");
            Click("Yes");
            // The plant conversion places a greenery, so the test waits for highlighted tiles and
            // taps the first one.
            Until(() => Object.FindObjectsOfType<HexagonalBoardTile>().Any(t => t.IsHighlighted()));
            Tap(Object.FindObjectsOfType<HexagonalBoardTile>().First(t => t.IsHighlighted()));
            Until(Ready);
            // Only a drop in plants is checked, not its size.
            Assert.True(board.ResourceBank.Plant.Quantity < plants);
            Assert.Equal(1, GameManager.Instance.Game.GameData.OxygenLevel.Value);
        }

        [Fact]
        public void AnAwardFundedByACardAndAProductionStolen()
        {
            TM_PlayerBoardData board = StartSoloGame(true);
            TM_PlayerBoardData opponent = GameManager.Instance.Game.GameData.PlayerBoardData.Values.First(b => b != board);
            board.ResourceBank.MegaCredits.IncrementQuantityValue(20);
            // The opponent gets 2 M€ production so that there is production to steal from it.
            opponent.ResourceBank.MegaCredits.IncrementProductionQuantityValue(2);
            // Our card 64 (its action funds an award for 0 M€), then our card 50 (steals 1 M€ production, kept)
            foreach (int card in new[] { 64, 50 }) if (!board.HandCards.Contains(card)) board.AddCardToHand(card);
            int credits = board.ResourceBank.MegaCredits.Quantity;
            // PlayCard only confirms the card. Its action then opens FundAwards, where UseButton
            // funds the award.
            PlayCard(64);
            Until(() => Shown(EScreen.FundAwards));
            Click("UseButton");
            Until(Ready);
            Assert.NotEqual(0, GameManager.Instance.Game.GameData.AwardsData.PurchasedAchievements);
            // The award is funded for 0 M€, so the whole drop of 10 comes from playing card 64.
            Assert.Equal(credits - 10, board.ResourceBank.MegaCredits.Quantity);

            int production = board.ResourceBank.MegaCredits.ProductionQuantity, theirs = opponent.ResourceBank.MegaCredits.ProductionQuantity;
            PlayCard(50);
            Until(() => Shown(EScreen.StealResourceScreen));
            Click("Confirm");
            // Waits on the production change itself. The steal moves 1 from the opponent's M€
            // production to ours.
            Until(() => board.ResourceBank.MegaCredits.ProductionQuantity != production);
            Assert.Equal(production + 1, board.ResourceBank.MegaCredits.ProductionQuantity);
            Assert.Equal(theirs - 1, opponent.ResourceBank.MegaCredits.ProductionQuantity);
        }

        [Fact]
        public void AnAIsBlueCardActionRevealsACardAndTheTurnGoesOn()
        {
            TM_PlayerBoardData board = StartSoloGame(true);
            TM_PlayerBoardData ai = GameManager.Instance.Game.GameData.PlayerBoardData.Values.First(b => b != board);
            // Our card 62 (its action reveals the deck's top card) played by the AI, with no cards and only the M€ that its AI asks for a draw
            ai.AddCardToUsedCards(62);
            // The blue-card action goes among the AI's available actions so that its turn can take
            // it.
            ai.PlayerActionBank.AddAction(new BlueCardPlayerAction(ai.PlayerLocalID, 62), PlayerActionBank.EPlayerActionCategory.AvailableActions);
            ai.ClearCardsFromHand();
            // Increments by the difference, leaving the AI with exactly CardPurchaseCost. For
            // example, 40 M€ with a cost of 3 gives an increment of -37.
            ai.ResourceBank.MegaCredits.IncrementQuantityValue(GameManager.Instance.Game.GameData.CardPurchaseCost - ai.ResourceBank.MegaCredits.Quantity);
            int shown = 0;
            // Counts each showing of ShowOpponentCardScreen; every other screen adds 0.
            MonoSingleton<ScreenManager>.Instance.OnScreenShown += (screen, action) => shown += screen == EScreen.ShowOpponentCardScreen ? 1 : 0;

            // The human's action and end of turn; the AI's blue-card display completes by showing the revealed card on the
            // same screen, then the human's turn comes again
            SellACard();
            Click("Skip");
            Click("Yes");
            Until(Ready);
            // Two showings: the AI's blue-card display, then the revealed card on the same screen.
            Assert.Equal(2, shown);
        }

        [Fact]
        public void ASpaceCardPaidWithTitaniumTakesOnlyTheTitaniumItNeeds()
        {
            TM_PlayerBoardData board = StartSoloGame();
            // Our card 16 (space, 8 M€) with 3 M€ and 10 titanium at 3 M€ each: 2 titanium and 2 M€ pay it
            board.ResourceBank.MegaCredits.IncrementQuantityValue(3 - board.ResourceBank.MegaCredits.Quantity);
            board.ResourceBank.Titanium.IncrementQuantityValue(10 - board.ResourceBank.Titanium.Quantity);
            if (!board.HandCards.Contains(16)) board.AddCardToHand(16);
            PlayCard(16);
            Until(Ready);
            Assert.DoesNotContain(16, board.HandCards);
            // Worked example: 8 M€ = 2 titanium × 3 + 2 M€. Titanium goes from 10 to 8 and M€ from
            // 3 to 1, since a third titanium would overpay.
            Assert.Equal(8, board.ResourceBank.Titanium.Quantity);
            Assert.Equal(1, board.ResourceBank.MegaCredits.Quantity);
        }

        /// <summary>
        /// Opens the hand, expands the card, uses it from the big preview and confirms. It does not
        /// wait, so callers wait for Ready or for the screen the card opens.
        /// </summary>
        private static void PlayCard(int aCardId)
        {
            Click("CardHand");
            Click(Preview<CardPreview>(aCardId), "Expand");
            Click(Preview<BigCardPreview>(aCardId), "m_BtnUse");
            Click("Yes");
        }

        [Fact]
        public void ChoicesAndCardResources()
        {
            TM_PlayerBoardData board = StartSoloGame();
            // Thirty M€ so that both cards can be paid.
            board.ResourceBank.MegaCredits.IncrementQuantityValue(30);
            // Our cards 70 (animals; played, an animal on itself) and 63 (microbes; action: a microbe, or 2 microbes for an animal on another card)
            foreach (int card in new[] { 70, 63 })
            {
                if (!board.HandCards.Contains(card)) board.AddCardToHand(card);
                Click("CardHand");
                Click(Preview<CardPreview>(card), "Expand");
                Click(Preview<BigCardPreview>(card), "m_BtnUse");
                Click("Yes");
                // Only card 70 opens PlayerCardResourceScreen when played, to place its animal on
                // itself.
                if (card == 70)
                {
                    Until(() => Shown(EScreen.PlayerCardResourceScreen));
                    Click("ConfirmButton");
                }
                Until(Ready);
            }
            // Item2 of a card's entry is its resource count: 1 animal on card 70 once it is
            // played.
            Assert.Equal(1, board.ResourcesOnCards[70].Item2);
            // Two microbes go straight onto card 63, enough for the choice that spends 2.
            board.AddResourceToCard(63, EResourceType.Microbe, 2);

            Click("BlueCards");
            // Several CardActionElement objects may exist, so only the shown one for card 63 is
            // clicked.
            Click(Object.FindObjectsOfType<CardActionElement>().First(e => e.gameObject.activeInHierarchy && e.CardId == 63), "m_ActiveButton");
            Click("Yes");
            Until(() => Shown(EScreen.ChooseCardActionCardScreen));
            // Picks among the CardActionChoice clones. After ConfirmChoice, the two resource
            // screens that follow belong to the microbes-for-an-animal choice.
            Click("CardActionChoice(Clone)", 2);
            Click("ConfirmChoice");
            Until(() => Shown(EScreen.PlayerCardResourceScreen));
            Click("ConfirmButton"); // the 2 microbes spent from this card
            Until(() => Shown(EScreen.PlayerCardResourceScreen));
            Click("ConfirmButton"); // the animal onto card 70, the only animal card
            Until(Ready);
            // Microbes on card 63 go from 2 to 0, and animals on card 70 from 1 to 2.
            Assert.Equal(0, board.ResourcesOnCards[63].Item2);
            Assert.Equal(2, board.ResourcesOnCards[70].Item2);
        }

        [Fact]
        public void ConvertedAndCopiedProduction()
        {
            TM_PlayerBoardData board = StartSoloGame();
            board.ResourceBank.MegaCredits.IncrementQuantityValue(30);
            var bank = board.ResourceBank;
            // Production levels are read before any card is played.
            int heat = bank.Heat.ProductionQuantity, energy = bank.Energy.ProductionQuantity, steel = bank.Steel.ProductionQuantity;
            // Our cards 39 (heat production into energy production), 1 (building, steel production +1), 185 (copies a building card's production)
            foreach (int card in new[] { 39, 1, 185 })
            {
                if (!board.HandCards.Contains(card)) board.AddCardToHand(card);
                Click("CardHand");
                Click(Preview<CardPreview>(card), "Expand");
                Click(Preview<BigCardPreview>(card), "m_BtnUse");
                Click("Yes");
                // Card 39 opens the conversion screen and card 185 the copy screen, each confirmed
                // with its own button. Card 1 opens neither, so it waits only for Ready.
                if (card == 39) Until(() => Shown(EScreen.ChooseResourceToConvertCardScreen));
                if (card == 185) Until(() => Shown(EScreen.CopyProductionScreen));
                if (card != 1) Click(card == 39 ? "ConfirmConversion" : "ConfirmButton");
                Until(Ready);
            }
            Assert.Equal(heat - 1, bank.Heat.ProductionQuantity);
            Assert.Equal(energy + 1, bank.Energy.ProductionQuantity);
            // Card 1 is played before 185, so the copied production is card 1's steel +1. Steel
            // production therefore ends 2 above the start.
            Assert.Equal(steel + 2, bank.Steel.ProductionQuantity);
        }

        /// <summary>Solo → Play (or Local against an AI) → the first corporation → the starting cards → the action phase; the human's board.</summary>
        internal static TM_PlayerBoardData StartSoloGame(bool aAgainstAnAI = false)
        {
            // A new data folder before booting means a first start, with its tutorial question.
            // That is why No is clicked when the popup shows.
            NewDataFolder();
            Boot();
            // Waits until the main menu has been shown, then lets 60 more frames pass before the
            // first click.
            Until(() => MainMenuScreen.HasBeenShown && Shown(EScreen.MainMenuScreen));
            Frames(60);
            if (Shown(EScreen.GenericPopup)) Click("No"); // the first start's tutorial question
            if (aAgainstAnAI)
            {
                Click("Local");
                Click("Add player");
                Click("AI easy");
                // The game seed is forced to 12 before Create, so games against the AI start the
                // same way each run.
                LorvaTor.EltaVio.AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.ForceGameSeed(12);
                Click("Create");
            }
            else
            {
                Click("Solo");
                Click("Play");
            }
            Until(() => Shown(EScreen.CorporationSelectionPopup));
            Click("Confirm");
            Until(() => Shown(EScreen.CardSelectionScreen));
            Click("DoneButton");
            // Ready alone is not enough here; the card selection screen must also be gone.
            Until(() => Ready() && !Shown(EScreen.CardSelectionScreen));
            // Returns the board of the current player once setup ends. Ready has just required
            // that player to be human.
            return GameManager.Instance.Game.GameData.GetPlayerBoardData(GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId);
        }

        /// <summary>The shown card view of that card.</summary>
        private static T Preview<T>(int aCardId) where T : BaseCardPreview
        {
            // Only previews shown in the hierarchy count. First throws when the card has no shown
            // preview.
            return Object.FindObjectsOfType<T>().First(p => p.gameObject.activeInHierarchy && p.CardId == aCardId);
        }

        /// <summary>
        /// Sells one hand card through the Sell patents project and waits for Ready. Tests use it
        /// as an action that gains 1 M€ and makes the tray recompute what is playable.
        /// </summary>
        private static void SellACard()
        {
            Click("Standard projects");
            Click("SellPatents/UseButton");
            Click("m_BtnSelect");
            Click("SellButton");
            Until(Ready);
        }

        /// <summary>The human may act: the HUD's action buttons take clicks again.</summary>
        private static bool Ready()
        {
            // Every condition must hold: the top action button takes clicks, the game action event
            // player is not playing, a requested player has at least one action left, and that
            // player's agent is human. If no player has the requested id, ?? 0 fails the count
            // test, so && never reaches the second lookup.
            TM_Game game = GameManager.Instance.Game;
            var requested = game.GetRequestedPlayerToPlay();
            return game.HUD.TopActionButtons.GetComponentInChildren<Button>().interactable && !game.GetGameActionEventPlayer().IsPlaying
                && requested != null && (game.GameInfo.GetPlayerWithLocalId(requested.PlayerID)?.NbActionsLeft ?? 0) > 0
                && game.GameInfo.GetPlayerWithLocalId(requested.PlayerID).Agent is TM_HumanAgent;
        }

        private static void Until(Func<bool> aDone)
        {
            // Frames gets up to 3000 frames and aDone. If aDone is still false afterwards, the
            // assertion fails with the active screens' enum values, comma-joined, as its message.
            Frames(3000, aDone);
            Assert.True(aDone(), string.Join(",", MonoSingleton<ScreenManager>.Instance.GetActiveScreens().Select(s => s.ScreenEnumValue)));
        }
    }
}
