/*
 * Shows one line of callout text that fades in, with an optional player-color tint. The line
 * destroys itself after fading out or whenever it is disabled. Initialize must run before Show so
 * that the fade starts from zero alpha.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HUD_CalloutLine : MonoBehaviour {
	[SerializeField] private CanvasGroup CanvasGroup = null;
	[SerializeField] private float BackgroundAlpha = 0.5f;
	[SerializeField] private Image ImgBackground = null;
	[SerializeField] private Image ImgDarken = null;
	[SerializeField] private TextMeshProUGUI TxtMessage = null;
	[SerializeField] private Vector2 BackgroundSizeBuffer = new Vector2(60, 0);

	private System.Action m_Callback = null;

    public void Initialize(string aMessage) {
		CanvasGroup.alpha = 0;
		TxtMessage.text = aMessage;
	}

	public void Show(float aFadeSpeed, EPlayerColor aColor = EPlayerColor.None) {
		CanvasGroup.DOFade(1, aFadeSpeed);
		// The background grows with the text: for example, a 200x40 text plus the 60x0 buffer
		// gives a 260x40 background.
		ImgBackground.rectTransform.sizeDelta = TxtMessage.rectTransform.sizeDelta + BackgroundSizeBuffer;
		ImgDarken.gameObject.SetActive(aColor != EPlayerColor.None);
		PlayerColorDefinition ColorDef = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(aColor);
		// With no player color the background stays fully opaque; any color uses BackgroundAlpha,
		// which is 0.5 by default.
		ImgBackground.color = new Color(ColorDef.MainColor.r, ColorDef.MainColor.g, ColorDef.MainColor.b, aColor == EPlayerColor.None ? 1 : BackgroundAlpha);
	}

	public void Hide(float aFadeSpeed) {
		if (this.gameObject != null)
			StartCoroutine(DestroyIn(aFadeSpeed));
    }

	void OnDisable() {
		if (this.gameObject != null)
			Destroy(this.gameObject);
	}

    private IEnumerator DestroyIn(float aFadeSpeed) {
		CanvasGroup.DOFade(0, aFadeSpeed);
		yield return new WaitForSeconds(aFadeSpeed);
		if (this.gameObject != null)
			Destroy(this.gameObject);
	}
}
