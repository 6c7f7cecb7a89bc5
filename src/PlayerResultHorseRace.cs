/*
 * Shows one player's bar in the race. Grow adds a category's points to a running total and sets a
 * slider to that total as a fraction of the shared highest score, either instantly or tweened with
 * a counting label and a reward badge. Update copies the tweened counter into the label while the
 * counter is non-negative. After ranking, FillWithColor slides the fill bar and then fades in a
 * solid overlay in the player's color.
 */
using DG.Tweening;
using LorvaTor;
using LorvaTor.Audio;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerResultHorseRace : BasePlayerResult
{
    [Header("Bar")]
    [SerializeField]
    private Slider ScoreSlider;
    [SerializeField]
    private Image FillBar;
    [SerializeField]
    private Image ColorBar;
    [SerializeField]
    private Image Deco;
    [SerializeField]
    private TextMeshProUGUI Score;
    [SerializeField]
    private Image FilledImage;
    [SerializeField]
    private GameObject ParticleSystem;

    [Header("Reward")]
    [SerializeField]
    private CanvasGroup Reward;
    [SerializeField]
    private Image Icon;
    [SerializeField]
    private TextMeshProUGUI Value;

    [SerializeField]
    private float FadeSpeed = 0.2f;
    private EScoreType m_CurrentType;
    private PlayerScoreData m_ScoreData;
    private int m_CurrentScore;
    private int m_HighestScore;
    /// <summary>
    /// -1 means no count is running, so Update leaves the label alone.
    /// </summary>
    private int m_ScoreValue = -1;
    private PlayerColorDefinition m_Color;

    private void Awake()
    {
        Reward.alpha = 0;
    }

    private void Update()
    {
        if(m_ScoreValue >= 0)
        {
            Score.text = m_ScoreValue.ToString();
        }
    }

    public void Initialize(PlayerScoreData aPlayerScoreData, PlayerColorDefinition aColor)
    {
        gameObject.SetActive(true);

        m_Color = aColor;
        m_ScoreData = aPlayerScoreData;
        ColorBar.color = aColor.MainColor;
        Deco.color = aColor.MainColor;
        FilledImage.enabled = false;
        Score.text = "0";
    }

    public void SetHighestScore(int aHighestScore)
    {
        m_HighestScore = aHighestScore;
    }

    public void Grow(EScoreType aType, float aDuration, Ease aEasing)
    {
        int score = m_ScoreData.GetScorePerType(aType);
        m_CurrentScore += score;
        // Example: 30 accumulated points against a highest score of 60 give a slider value of 0.5.
        float percent = (float)m_CurrentScore / (float)m_HighestScore;

        TorsaNix.Utils.AsmoLogger.Debug("ResultScreen", "Horse Race(" + m_ScoreData.PlayerLocalId + ") : " + aType + " = " + percent);

        if (aDuration > 0)
        {
            ParticleSystem.SetActive(true);
            // The sound only starts if it isn't already playing, so staggered players don't stack
            // it.
            if(!AudioInterface.IsPlaying("SFX_ENDGAME_TRINCREASE"))
            {
                AudioInterface.PlaySound("SFX_ENDGAME_TRINCREASE");
            }
            ScoreSlider.DOValue(percent, aDuration).SetEase(aEasing);

            // The counter starts from the number currently shown, so it counts up from the
            // previous category's total.
            m_ScoreValue = int.Parse(Score.text);

            // OnComplete resets the counter to -1, which stops Update's per-frame writes.
            DOTween.To(() => m_ScoreValue, x => m_ScoreValue = x, m_CurrentScore, aDuration)
                .SetEase(aEasing).OnComplete(() =>
            {
                m_ScoreValue = -1;
            });
        }
        else
        {
            m_ScoreValue = -1;
            ScoreSlider.value = percent;
            Score.text = m_CurrentScore.ToString();
        }

        // Runs on both paths, so even the instant initial category shows its badge.
        ShowReward(aType, score);
    }

    private void ShowReward(EScoreType aType, int aAddedScore)
    {
        Reward.DOFade(1, FadeSpeed);
        Value.text = aAddedScore.ToString();
        Icon.sprite = MonoSingleton<GameManager>.Instance.DataSet.ScreenResourceDataSet.GetScoreCategoryIcon(aType);
    }

    public void HideReward()
    {
        Reward.DOFade(0, FadeSpeed);
    }

    public void FillWithColor(float aDuration, Ease aEasing)
    {
        FillBar.rectTransform.DOAnchorPosX(1, aDuration).SetEase(aEasing)
            .OnComplete(OnFillComplete);
    }

    private void OnFillComplete()
    {
        FilledImage.enabled = true;
        // The overlay starts fully transparent in the player's color and fades to opaque over
        // FadeDuration.
        FilledImage.color = new Color(m_Color.MainColor.r, m_Color.MainColor.g, m_Color.MainColor.b, 0);
        FilledImage.DOFade(1, FadeDuration);
    }
}
