/*
 * A component whose Unity Start and Update callbacks run but do no work.
 */
using LorvaTor;
using LorvaTor.EltaVio;
using UnityEngine;

public class ChatPanel : MonoBehaviour {

	private void Start()
	{
	}

	private void Update()
	{
	}
}
