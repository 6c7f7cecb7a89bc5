/*
 * Fetches the established ranking list and shows it in a scroll view in pages of 50 rows. Start
 * clears old rows, starts the fetch and fills the pinned own-player row; the fetch callback keeps
 * the records and builds the first page. Scrolling near the bottom asks for the next page, and a
 * single coroutine builds it one row per frame, with m_CurrentlyShowed and m_MaxShowed marking the
 * records already placed. The connected user's record goes to the pinned row instead of the list.
 */
using TorsaNix.Foundation;
using TorsaNix.Network.RestApi;
using System.Collections;
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LeaderboardScreen : BaseScreen
{
    public GameObject LeaderboardPlayerInfoPrefab;
    public Transform LeaderboardPlayerInfoContainer;
    public GameObject LoadingIcon;
    public GameObject LoadingLeaderboardInfo;
    public GameObject EmptyLeaderboardMessage;
    [SerializeField]
    public ScrollRect ScrollView;
    public LeaderboardPlayerInfo CurrentPlayerInfo;


    List<GameRanksFetchData> m_LeaderboardUserData;
    /// <summary>
    /// Index of the first record not yet handled; after each page it is set equal to m_MaxShowed.
    /// </summary>
    int m_CurrentlyShowed = 0;
    int m_MaxShowed = 0;

    const int ITERATION_SHOWED = 50;

    Coroutine m_LeaderboardInstantiationCoroutine;
    Tween m_ActiveTween;

    void Start()
    {

        foreach (Transform child in LeaderboardPlayerInfoContainer.transform)
        {
            // Keeps the loading and empty-message placeholders, which share this container, and
            // destroys every other child.
            if (child != LoadingLeaderboardInfo.transform && child != EmptyLeaderboardMessage.transform)
                Destroy(child.gameObject);
        }
        GameRanksFetchEndpoint ep = new GameRanksFetchEndpoint("TerraformingMars", RankingType.established);
        ep.Execute((result, webError) =>
        {
            // On a web error nothing is stored, so later page requests return early because the
            // data list stays null.
            if (webError != null)
                return;
            m_LeaderboardUserData = new List<GameRanksFetchData>(result.Elements);

            InstantiateNextIteration();
        });
        CurrentPlayerInfo.SetPlayer(AsmodeeManager.Instance.ServerConnectionHandler.ConnectedPlayer.DowPlayer);

    }

    private void InstantiateNextIteration()
    {
        // Only one page is built at a time; scroll requests that arrive during a build are
        // dropped, not queued.
        if (m_LeaderboardInstantiationCoroutine != null)
            return;

        if (m_LeaderboardUserData == null)
            return;

        if (m_CurrentlyShowed >= m_LeaderboardUserData.Count)
            return;


        m_LeaderboardInstantiationCoroutine = StartCoroutine(InstantiateNextIteration_Coroutine());
    
    }

    private IEnumerator InstantiateNextIteration_Coroutine()
    {
        WaitForEndOfFrame waitEndOfFrame = new WaitForEndOfFrame();
        // The first page skips the loading indicator. Later pages move it to the bottom, wait a
        // frame for layout, then tween the scroll to the bottom over 0.5 seconds so the indicator
        // comes into view.
        if (m_CurrentlyShowed != 0)
        {
            LoadingLeaderboardInfo.SetActive(true);
            LoadingLeaderboardInfo.transform.SetAsLastSibling();
            yield return waitEndOfFrame;
            m_ActiveTween = DOTween.Sequence().Append(DOTween.To(
            a => ScrollView.verticalNormalizedPosition = a, ScrollView.verticalNormalizedPosition, 0f, 0.5f));
            yield return new WaitForSeconds(0.5f);
            m_ActiveTween = null;
        }
        // Clamps the page end to the record count, e.g. with 120 records the pages cover 0–50,
        // 50–100 and 100–120.
        m_MaxShowed += ITERATION_SHOWED;
        if (m_MaxShowed > m_LeaderboardUserData.Count)
            m_MaxShowed = m_LeaderboardUserData.Count;

        List<GameObject> createdGameObjects = new List<GameObject>();
        for (int i = m_CurrentlyShowed; i < m_MaxShowed; i++)
        {
            // The current user's record fills the pinned row and gets no list entry, so that page
            // has one row fewer.
            if (m_LeaderboardUserData[i].Id == CoreApplication.Instance.OAuthGate.UserDetails.UserId)
            {
                CurrentPlayerInfo.Initialize(m_LeaderboardUserData[i]);
                continue;
            }

            GameObject go = Instantiate(LeaderboardPlayerInfoPrefab) as GameObject;
            LeaderboardPlayerInfo leaderboardPlayerInfo = go.GetComponent<LeaderboardPlayerInfo>();

            go.transform.SetParent(LeaderboardPlayerInfoContainer, true);
            RectTransform rt = go.GetComponent<RectTransform>();
            // After parenting with world position kept, zeroes the z offset and resets the scale
            // so the row sits flat at unit scale in the container.
            rt.anchoredPosition3D = new Vector3(rt.anchoredPosition3D.x, rt.anchoredPosition3D.y, 0);
            rt.localScale = Vector3.one;

            leaderboardPlayerInfo.Initialize(m_LeaderboardUserData[i]);
            // New rows stay hidden until the whole page is built and are then shown together
            // below.
            leaderboardPlayerInfo.gameObject.SetActive(false);
            createdGameObjects.Add(leaderboardPlayerInfo.gameObject);
            yield return waitEndOfFrame;
        }
        m_CurrentlyShowed = m_MaxShowed;
        LoadingLeaderboardInfo.SetActive(false);
        foreach (GameObject go in createdGameObjects)
        {
            go.gameObject.SetActive(true);
        }

        m_LeaderboardInstantiationCoroutine = null;
    }

    public void OnBackButtonTriggered()
    {
        ScreenManager.Instance.ShowScreen(EScreen.MainMenuScreen);
        ScreenManager.Instance.HideScreen(this);
    }

    public void OnScrollValueChanged(Vector2 aScrollValue)
    {
        // A vertical position under 0.1 means the view is within the bottom tenth, which requests
        // the next page.
        if (aScrollValue.y < 0.1f)
        {
            InstantiateNextIteration();
        }

        // Kills the auto-scroll tween whenever a scroll change arrives while it is set.
        if (m_ActiveTween != null)
        {
           DOTween.Kill(m_ActiveTween);
        }
    }
}
