/*
 * Numbers prelude decks 1 to 9, using the same names and values as ECardDeckId.
 */
using System;

[Flags]
public enum EPreludeCardDeckId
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
