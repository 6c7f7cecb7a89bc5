/*
 * Fills a scrolling leaderboard in batches. Start clears the container, fetches the ranking list,
 * caches avatar URLs for all its user ids and then builds the first batch. Each batch runs as a
 * coroutine that creates up to ITERATION_SHOWED rows, one per frame, and reveals them together
 * when the batch is done. Scrolling near the bottom asks for the next batch, and
 * InstantiateNextIteration lets only one coroutine run at a time. The signed-in user's entry fills
 * CurrentPlayerInfo instead of a list row.
 */
using System.Collections;
using System.Collections.Generic;
using TorsaNix.Foundation;
using DG.Tweening;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using LorvaTor.EltaVio;
using UnityEngine;
using UnityEngine.UI;

public class CommunityHubLeaderboard : MonoBehaviour
{
	public GameObject LeaderboardPlayerInfoPrefab;
	public Transform LeaderboardPlayerInfoContainer;
	public ScrollRect ScrollView;
	public LeaderboardPlayerInfo CurrentPlayerInfo;

	private  List<GameRanksFetchData> m_LeaderboardUserData;
	/// <summary>
	/// Index of the first entry not yet handled; m_MaxShowed is the end of the batch being built,
	/// and both only grow.
	/// </summary>
	private int m_CurrentlyShowed;
	private int m_MaxShowed;
	private const int ITERATION_SHOWED = 50;
	private Coroutine m_LeaderboardInstantiationCoroutine;
	/// <summary>
	/// Set only while the scroll animation before a later batch is running.
	/// </summary>
	private Tween m_ActiveTween;
	
	// Use this for initialization
	void Start ()
	{
		foreach (Transform child in LeaderboardPlayerInfoContainer.transform)
		{
			GameObject.Destroy(child.gameObject);
		}
		
		var rankingsEndpoint = new GameRanksFetchEndpoint("TerraformingMars", RankingType.established, 0, 20);
		rankingsEndpoint.Execute((result, webError) =>
		{
			if (webError != null)
				return;
			
			m_LeaderboardUserData = new List<GameRanksFetchData>(result.Elements);
			int iterationCount = m_LeaderboardUserData.Count;
			if (iterationCount > 0)
			{
				int[] userIds = new int[iterationCount];
				for (int i = 0; i < iterationCount; i++)
				{
					userIds[i] = m_LeaderboardUserData[i].Id;
				}
				// The cache result is ignored, so rows are built whether caching succeeded or not.
				CoreApplication.Instance.AvatarManager.CacheURLForUserIds(userIds, cacheSucceeded =>
				{
					InstantiateNextIteration();
				} );
			}
			else
			{
				InstantiateNextIteration();
			}
		});
		

		CurrentPlayerInfo.SetPlayer(AsmodeeManager.Instance.ServerConnectionHandler.ConnectedPlayer.DowPlayer);
	}

	void InstantiateNextIteration()
	{
		// Returns while a batch is being built, before the fetch has arrived, or once every entry
		// is shown.
		if (m_LeaderboardInstantiationCoroutine != null || m_LeaderboardUserData == null || m_CurrentlyShowed >= m_LeaderboardUserData.Count)
			return;

		m_LeaderboardInstantiationCoroutine = StartCoroutine(InstantiateNextIteration_Coroutine());
	}

	IEnumerator InstantiateNextIteration_Coroutine()
	{
		WaitForEndOfFrame waitEndOfFrame = new WaitForEndOfFrame();

		// Later batches first wait a frame, then animate the scroll to the bottom over half a
		// second and wait for it to finish before adding rows.
		if (m_CurrentlyShowed != 0)
		{
			yield return waitEndOfFrame;
			m_ActiveTween = DOTween.Sequence()
				.Append(
					DOTween.To(a => { ScrollView.verticalNormalizedPosition = a; },
						ScrollView.verticalNormalizedPosition, 0f, 0.5f));
			yield return new WaitForSeconds(0.5f);
			m_ActiveTween = null;
		}
		
		m_MaxShowed += ITERATION_SHOWED;
		// The batch end is clamped to the list size: with 20 entries, m_MaxShowed becomes 50 and
		// then 20, and the next call returns early because all 20 are shown.
		if (m_MaxShowed > m_LeaderboardUserData.Count)
			m_MaxShowed = m_LeaderboardUserData.Count;
		
		List<GameObject> createdGameObjects = new List<GameObject>();

		for (int i = m_CurrentlyShowed; i < m_MaxShowed; i++)
		{
			if (m_LeaderboardUserData[i].Id == CoreApplication.Instance.OAuthGate.UserDetails.UserId)
			{
				CurrentPlayerInfo.Initialize(m_LeaderboardUserData[i]);
			}
			else
			{
				GameObject newGameObject = GameObject.Instantiate(LeaderboardPlayerInfoPrefab);
				LeaderboardPlayerInfo leaderboardPlayerInfo = newGameObject.GetComponent<LeaderboardPlayerInfo>();
				// Parenting keeps the world position, so z and local scale are reset afterwards to
				// sit flat at unit scale inside the container.
				leaderboardPlayerInfo.transform.SetParent(LeaderboardPlayerInfoContainer, true);
				RectTransform rectTransform = leaderboardPlayerInfo.GetComponent<RectTransform>();
				rectTransform.anchoredPosition3D = new Vector3(rectTransform.anchoredPosition3D.x, rectTransform.anchoredPosition3D.y, 0f);
				rectTransform.localScale = Vector3.one;
				leaderboardPlayerInfo.Initialize(m_LeaderboardUserData[i]);
				// Rows stay hidden until the whole batch exists, then all appear at once.
				leaderboardPlayerInfo.gameObject.SetActive(false);
				createdGameObjects.Add(leaderboardPlayerInfo.gameObject);
				yield return waitEndOfFrame;
			}
		}

		// Set only after the loop, so a batch's entries count as shown only once the batch
		// completes.
		m_CurrentlyShowed = m_MaxShowed;
		
		foreach (GameObject gameObj in createdGameObjects)
		{
			gameObj.SetActive(true);
		}

		m_LeaderboardInstantiationCoroutine = null;
	}

	public void OnScrollValueChanged(Vector2 aScrollValue)
	{
		// A vertical position below 0.1 is near the bottom of the list, where the next batch is
		// requested.
		if (aScrollValue.y < 0.1f)
		{
			InstantiateNextIteration();
		}

		if (m_ActiveTween != null)
		{
			DOTween.Kill(m_ActiveTween);
		}
	}
}
