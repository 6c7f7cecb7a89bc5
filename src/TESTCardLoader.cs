/*
 * Fills two scroll views with view-only previews of every card in the all-cards deck, one with
 * small cards and one with big cards. It then lets buttons switch between the two containers. Both
 * layouts are built in Awake, and the big container is hidden afterwards, so the small layout
 * shows first.
 */
using UnityEngine;

public class TESTCardLoader : MonoBehaviour
{
    public GameObject SmallCardsContainer;
    public GameObject BigCardsContainer;

    public GameObject PlayerCardPrefab_Small;
    public GameObject GridViewPrefab_Small;
    public GameObject PlayerCardPrefab_Big;
    public GameObject GridViewPrefab_Big;

    public Transform ScrollContainer_Small;
    public Transform ScrollContainer_Big;

    private void Awake()
    {
        // The deck is looked up through the game manager's deck map, so GameManager.Instance must
        // exist before this Awake runs.
        ECardDeckId card_deck_id = ECardDeckId.AllCardsDeck;
        CardDeck card_deck = GameManager.Instance.DeckMap.GetCardDeckById(card_deck_id);

        SetupSmallCards(card_deck);
        SetupBigCards(card_deck);

        // Hiding the big container only after setup lets both layouts be instantiated while
        // active.
        BigCardsContainer.SetActive(false);
    }

    private void SetupBigCards(CardDeck aCardDeck)
    {
        Debug.Log("====Setup Big Cards====");

        // Index 0 always passes the modulo test, so a grid exists before the first card is placed.
        GameObject grid_container = null;
        // For 5 cards this loop creates grids at i = 0, 2 and 4, which hold 2 + 2 + 1 cards.
        for (int i = 0; i < aCardDeck.CardIds.Count; i++)
        {
            // Spawn up to 2 cards in each grid (from the left).
            if (i % 2 == 0)
                grid_container = Instantiate(GridViewPrefab_Big, ScrollContainer_Big);

            GameObject scrollview_cardprefab = Instantiate(PlayerCardPrefab_Big, grid_container.transform);

            BaseCardPreview card_preview = scrollview_cardprefab.GetComponent<BaseCardPreview>();
            // Each spawned prefab must carry a BaseCardPreview, or GetComponent returns null and
            // this call throws.
            card_preview.Initialize(-1, aCardDeck.CardIds[i], null, ECardState.ViewOnly, null, null, null);
        }
    }

    private void SetupSmallCards(CardDeck aCardDeck)
    {
        Debug.Log("====Setup Small Cards====");

        GameObject grid_container = null;
        // For 10 cards this loop creates grids at i = 0 and 8, which hold 8 + 2 cards.
        for (int i = 0; i < aCardDeck.CardIds.Count; i++)
        {
            // Spawn up to 8 cards in each grid (from the left).
            if (i % 8 == 0)
                grid_container = Instantiate(GridViewPrefab_Small, ScrollContainer_Small);

            GameObject scrollview_cardprefab = Instantiate(PlayerCardPrefab_Small, grid_container.transform);

            BaseCardPreview card_preview = scrollview_cardprefab.GetComponent<BaseCardPreview>();
            card_preview.Initialize(-1, aCardDeck.CardIds[i], null, ECardState.ViewOnly, null, null, null);
        }
    }

    /// <summary>
    /// Only one of the two containers is active at a time.
    /// </summary>
    public void ShowSmallCards()
    {
        SmallCardsContainer.SetActive(true);
        BigCardsContainer.SetActive(false);
    }

    public void ShowBigCards()
    {
        SmallCardsContainer.SetActive(false);
        BigCardsContainer.SetActive(true);
    }
}
