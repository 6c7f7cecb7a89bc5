using LorvaTor;
using LorvaTor.EltaVio;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using LorvaTor.Localization;
using LorvaTor.Audio;
using LorvaTor.Assets;
using LorvaTor.UI.Components;

/// <summary>
/// Holds no behaviour; both Unity callbacks are empty.
/// </summary>
public class SelectAIPanel : MonoBehaviour {

	private void Start()
	{
	}

	private void Update()
	{
	}
}
