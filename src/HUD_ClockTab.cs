/*
 * Shows a player's clock inside a colored tab. SetColors tints the background with the player's
 * main color. SetExtended sets the animator state and recolors the clock. UpdateClock refreshes
 * the text and the two warning levels from the remaining time. Because the collapsed state copies
 * the background's current color, SetColors should run before SetExtended(false) for the clock to
 * take the player's color.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using LorvaTor.EltaVio;

public class HUD_ClockTab : MonoBehaviour
{
    [SerializeField]
    private Image BackgroundImage;

    [SerializeField]
    private Image ClockImage;

    [SerializeField]
    private TextMeshProUGUI ClockText;

    [SerializeField]
    private Animator Animator;
    
    [SerializeField]
    private Animator WarningsAnimator;

    private bool FirstWarningEnabled;
    private bool SecondWarningEnabled;

    private bool IsExtended;
    
    public void SetColors(EPlayerColor aPlayerColor)
    {
        var playerColor = GameManager.Instance.DataSet.ColorBank.GetPlayerColorDefinition(aPlayerColor);

        if (BackgroundImage != null)
        {
            BackgroundImage.color = playerColor.MainColor;
        }
    }

    public void SetExtended(bool isExtended)
    {
        IsExtended = isExtended;
        Animator.SetBool("Extended",IsExtended);

        if (!IsExtended)
        {
            if (ClockImage != null)
            {
                // When collapsed, the clock icon takes the tab color and the text turns black;
                // when extended, both are white.
                ClockImage.color = BackgroundImage.color;
            }

            if (ClockText != null)
            {
                ClockText.color = Color.black;
            }
        }
        else
        {
            if (ClockImage != null) { ClockImage.color = Color.white; }
            if (ClockText != null) { ClockText.color = Color.white; }
        }
    }

    public void UpdateClock(TM_Player player)
    {
        // Players without a clock, and tabs that are inactive in the hierarchy, are skipped and
        // keep the last values shown.
        if (player.Clock != null && gameObject.activeInHierarchy)
        {
            long clockDuration = player.Clock.Duration;
            long clockRemainingTime = player.Clock.Remaining;

            // With a duration of 1200, the first warning starts below 300 remaining and the second
            // below 200; since a quarter is larger than a sixth, reaching the second means the
            // first was also reached.
            long firstWarningTreshold = clockDuration / 4;
            long secondWarningTreshold = clockDuration / 6;

            FirstWarningEnabled = firstWarningTreshold > clockRemainingTime;
            SecondWarningEnabled = secondWarningTreshold > clockRemainingTime;

            // Only one warning animates at a time: the first is switched off once the second
            // applies.
            WarningsAnimator.SetBool("FirstWarning", FirstWarningEnabled && !SecondWarningEnabled); 
            WarningsAnimator.SetBool("SecondWarning", SecondWarningEnabled);

            ClockText.text = player.GetClockString(LorvaTor.NordadexModule.EClockStringType.DayHourMinSecThreeHighest);
        }
    }
}
