/*
 * Shows frames per second averaged over roughly each second of unscaled time, and offers a debug
 * toggle that shows or hides the counter through its CanvasGroup.
 */
using TMPro;
using UnityEngine;

public class DebugFPSCounter : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI FPSText;

    [SerializeField]
    private CanvasGroup CanvasGroup;
    
    private float m_ShowFPSTimer;
    private int m_FrameCount;
	
	private void Update ()
    {
        ++m_FrameCount;
        m_ShowFPSTimer += Time.unscaledDeltaTime;
        if(m_ShowFPSTimer > 1.0f)
        {
            // Average seconds per frame, then its inverse; 60 frames over 1.02 s gives about 58.8,
            // shown as 59.
            float current = m_ShowFPSTimer / m_FrameCount;
            float value = 1.0f / current;
            FPSText.text = value.ToString("0");
            m_ShowFPSTimer = 0;
            m_FrameCount = 0;
        }
	}

    public bool IsFPSActive()
    {
        return CanvasGroup.interactable;
    }

    public void ForceFPSToggle(bool aValue)
    {
        CanvasGroup.interactable = CanvasGroup.blocksRaycasts = aValue;
        CanvasGroup.alpha = aValue ? 1 : 0;
    }

    /// <summary>
    /// The toggle reads its state from IsFPSActive, which treats interactable as the visible flag.
    /// </summary>
    [Debug(EDebugType.Toggle, EDebugCategory.MainMenu, "Toggle FPS Counter", nameof(IsFPSActive))]
    public void ToggleFPSCounter(bool aValue)
    {
        CanvasGroup.interactable = CanvasGroup.blocksRaycasts = aValue;
        CanvasGroup.alpha = aValue ? 1 : 0;
    }
}
