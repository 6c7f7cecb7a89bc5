using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Audio;
using LorvaTor.Config;
using LorvaTor.Localization;
using LorvaTor.UI.Components;
using com.zenmerix.@async;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InvitePlayerPanel : MonoBehaviour
{
	[SerializeField]
	private GameObject NoFriendsInfo;

	public void Start()
	{
		// The hint is shown only when the friend list is empty, checked once at start.
		NoFriendsInfo.SetActive(AsmodeeManager.Instance.ServerConnectionHandler.FriendList.Count == 0);
	}
}
