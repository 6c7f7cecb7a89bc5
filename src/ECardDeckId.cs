/*
 * Numbers card decks 1 to 9, one value per deck; no member is 0.
 */
using System;

[Flags]
public enum ECardDeckId
{
    ActionCardsDeck = 1,
    VerticalSliceDeck = 2,
    AllCardsDeck = 3,
    BaseDeck = 4,
    CorporateDeck = 5,
    TutorialDeck = 6,
    PAXDeck = 7,
    PreludeDeck = 8,
    PromotionDeck = 9,
}
