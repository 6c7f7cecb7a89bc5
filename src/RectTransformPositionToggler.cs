/*
 * Moves a RectTransform between its Awake-time anchored position and a toggled position, either by
 * setting ToApply as the position or by adding it as an offset. SetToggle ignores calls that would
 * not change the state, which keeps the additive mode balanced.
 */
using UnityEngine;

public class RectTransformPositionToggler : MonoBehaviour
{
    public enum ACTION
    {
        SET_ANCHOR_POS,
        ADD_OFFSET
    }

    public Vector2 ToApply = Vector2.zero;

    public ACTION Action;

    private RectTransform m_Transform = null;
    private Vector2 m_InitialPosition = Vector2.zero;
    private bool m_IsToggled = false;

    private void Awake()
    {
        m_Transform = GetComponent<RectTransform>();
        // Captured once, and used only when SET_ANCHOR_POS mode is toggled off.
        m_InitialPosition = m_Transform.anchoredPosition;
    }

    public void SetToggle(bool isToggle)
    {
        if (m_IsToggled == isToggle)
        {
            return;
        }

        m_IsToggled = isToggle;

        switch (Action)
        {
            case ACTION.SET_ANCHOR_POS:
                m_Transform.anchoredPosition = m_IsToggled ? ToApply : m_InitialPosition;
                break;
            case ACTION.ADD_OFFSET:
                // E.g. start (10,0) with ToApply (0,50): turning on gives (10,50), and turning off
                // subtracts back to (10,0).
                m_Transform.anchoredPosition += ToApply * (m_IsToggled ? 1 : -1);
                break;
            default:
                break;
        }
    }

    public void Toggle()
    {
        SetToggle(!m_IsToggled);
    }
}
