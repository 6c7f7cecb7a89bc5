/*
 * Drives one resource row of the player-tab HUD. It keeps the displayed stock and production
 * numbers, toggles highlight, protection and glow widgets, and builds DOTween sequences that
 * animate changes. Callers either write values directly through SetValue and SetProduction, or
 * take a sequence from a Get…Sequence method. Those sequences play particles, animator triggers
 * and sounds, write the end value, then wait configured delays. In the quantity-change and ticker
 * sequences, a reloading game or the skip setting for the acting player reduces those delays to
 * zero while the numbers are still written. Start caches the RectTransform and resting bracket
 * colour that the show/hide tweens use, so it has to run before them.
 */
using System;
using DG.Tweening;
using LorvaTor;
using LorvaTor.Audio;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HUD_PlayerTabResource : MonoBehaviour
{
    [Header("Animation")]
    [SerializeField]
    Animator GainGlowAnimator;

    [SerializeField]
    Animator LossGlowAnimator;

    [SerializeField]
    Animator MissingRequirementGlowAnimator;

    [SerializeField]
    private Animator m_InventoryAnimator;

    [SerializeField]
    private Animator m_ProductionAnimator;

    /// <summary>
    /// Trigger names used in the full quantity-change sequence; the same pair is sent to the
    /// inventory animator for stock changes and to the production animator for production changes.
    /// </summary>
    [SerializeField]
    private string m_GainAnimationTrigger;

    [SerializeField]
    private string m_LossAnimationTrigger;

    [SerializeField]
    private TextMeshProUGUI m_TxtInventoryAnimAmount;

    [SerializeField]
    private TextMeshProUGUI m_TxtProductionAnimAmount;

    [SerializeField]
    private GameObject ProdResourceParticleSystem;

    [SerializeField]
    private GameObject ResourceParticleSystem;

    /// <summary>
    /// Heights (sizeDelta.y) that the row is tweened to when a won or production panel is shown or
    /// hidden; the width stays as it was when the tween was built.
    /// </summary>
    [SerializeField]
    float TargetExpandYPos;

    [SerializeField]
    float TargetContractYPos;

    [Header("Resource Info")]
    [SerializeField]
    private EResourceType _ResourceType;
    public EResourceType ResourceType => _ResourceType;

    [SerializeField]
    Image ResourceIcon;

    [SerializeField]
    TextMeshProUGUI ResourceWonQuantity;

    [SerializeField]
    GameObject ResourceWonContainer;

    [Header("Texts")]
    [SerializeField]
    TextMeshProUGUI Txt_Production;

    [SerializeField]
    TextMeshProUGUI Txt_Value;

    [SerializeField]
    TextMeshProUGUI Txt_TerraformingRating;

    [SerializeField]
    TextMeshProUGUI m_Txt_FeedbackQuantity;

    [Header("Production")]
    [SerializeField]
    Image ProductionGlow;

    [SerializeField]
    Transform ProductionChangeContainer;

    [SerializeField]
    TextMeshProUGUI ProductionChangequantity;

    [SerializeField]
    CanvasGroup ProductionPhaseIndicator;

    [SerializeField]
    GameObject IncreaseByTerraformingRatingContainer;

    [Header("Other")]
    [SerializeField]
    Image LeftBracket;

    [SerializeField]
    Image RightBracket;

    [SerializeField]
    Color HighlightedBracketColor;

    [SerializeField]
    GameObject IconProtected;

    [SerializeField]
    GameObject IconProtectedProduction;

    [Header("Resource Highlight")]
    [SerializeField]
    Image m_HighlightGain;
    [SerializeField]
    Image m_HighlightLoss;

    [SerializeField]
    Image m_ProductionHighlightGain;
    [SerializeField]
    Image m_ProductionHighlightLoss;

    [SerializeField]
    Image m_ProductionHighlightMissingReq;

    [SerializeField]
    GameObject m_ResourceMissingReq;

    /// <summary>
    /// Both are set in Start: the size tweens read RectTransform, and the unhighlight callback
    /// restores BaseBracketColor, so show/hide calls made before Start have neither.
    /// </summary>
    RectTransform RectTransform;
    Color BaseBracketColor;

    /// <summary>
    /// Last values passed to SetProduction and SetValue; m_Quantity is where the ticker starts and
    /// what the terraforming-rating bonus is added to.
    /// </summary>
    int m_ProductionQuantity;
    int m_Quantity;

    void Start()
    {
        RectTransform = GetComponent<RectTransform>();
        BaseBracketColor = LeftBracket.color;

        // The production glow starts hidden; SetProductionGlow and ShowProductionChange turn it
        // on.
        ProductionGlow.gameObject.SetActive(false);
    }


    public void SetProduction(int aValue)
    {
        m_ProductionQuantity = aValue;
        Txt_Production.text = m_ProductionQuantity.ToString();
    }

    public void SetValue(int aValue)
    {
        m_Quantity = aValue;
        Txt_Value.text = m_Quantity.ToString();
    }

    public void SetProtectedStatus(bool isProtected, bool isProductionProtected)
    {
        if (IconProtected)
        {
            IconProtected.SetActive(isProtected);
        }
        if (IconProtectedProduction)
        {
            IconProtectedProduction.SetActive(isProductionProtected);
        }
    }

    /// <summary>
    /// The colour is set before the visibility, so even a hide call repaints it: yellow when
    /// isPositive, red otherwise.
    /// </summary>
    public void SetProductionGlow(bool aValue, bool isPositive = true)
    {
        if(isPositive)
        {
            ProductionGlow.color = new Color32(255, 238, 153, 255);
        }
        else
        {
            ProductionGlow.color = new Color32(255, 34, 34, 255);
        }
        
        ProductionGlow.gameObject.SetActive(aValue);
    }

    /// <summary>
    /// The first callback shows the container and writes a label such as "+3" for quantity 3. The
    /// row then grows to TargetExpandYPos while the brackets are highlighted at the same moment
    /// (Join).
    /// </summary>
    public void ShowResourceWon(int quantity)
    {
        Sequence sequence = DOTween.Sequence().AppendCallback(() =>
        {
            ResourceWonContainer.SetActive(true);
            ResourceWonQuantity.text = "+" + quantity.ToString();
        }).Append(GetExpandResourceContainerSequence()).Join(GetHighlightBracketSequence());
    }

    /// <summary>
    /// The activeSelf guard skips the contract tween when nothing is shown. Otherwise the container
    /// hides at once, the row shrinks, and the brackets go back to their base colour only after the
    /// shrink ends.
    /// </summary>
    public void HideResourceWon()
    {
        if(ResourceWonContainer.activeSelf)
        {
            DOTween.Sequence().AppendCallback(() => ResourceWonContainer.SetActive(false)).Append(GetContractResourceContainerSequence()).Append(GetUnhighlightBracketSequence());
        }
    }

    public void ShowResourceProduction()
    {
        // The expand, the fade-in of the production indicator and the bracket highlight start
        // together; the first two last ShowResourceAnimationLength.
        DOTween.Sequence().Append(GetExpandResourceContainerSequence()).Join(ProductionPhaseIndicator.DOFade(1, MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ShowResourceAnimationLength)).Join(GetHighlightBracketSequence());
    }

    public void HideResourceProduction()
    {
        // Indicator alpha above zero serves as the shown flag. The fade to 0 runs alongside the
        // shrink, and the brackets reset afterwards.
        if (ProductionPhaseIndicator.alpha > 0)
        {
            DOTween.Sequence().Append(GetContractResourceContainerSequence()).Join(ProductionPhaseIndicator.DOFade(0, MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ShowResourceAnimationLength)).Append(GetUnhighlightBracketSequence());
        }
    }

    /// <summary>
    /// Opens the gain glow along with the bonus label; HideAddTerraformingRatingToResource sends
    /// the matching Close trigger.
    /// </summary>
    public void ShowAddTerraformingRatingToResource(int aTerraformingRating)
    {
        DOTween.Sequence().AppendCallback(() =>
        {
            IncreaseByTerraformingRatingContainer.SetActive(true);
            Txt_TerraformingRating.text = aTerraformingRating.ToString();
            GainGlowAnimator.SetTrigger("Open");


        }).Join(GetHighlightBracketSequence());
    }

    public void HideAddTerraformingRatingToResource()
    {
        // Guarded by the container being active, so Close is only triggered after a matching show.
        if (IncreaseByTerraformingRatingContainer.activeSelf)
        {
            DOTween.Sequence().AppendCallback(
            () =>
            {
                IncreaseByTerraformingRatingContainer.SetActive(false);
                GainGlowAnimator.SetTrigger("Close");
            }).Append(GetUnhighlightBracketSequence());
        }
    }

    /// <summary>
    /// Height-only size tween built from the width at call time; its duration comes from the HUD
    /// animation data set.
    /// </summary>
    Sequence GetExpandResourceContainerSequence()
    {
        Sequence sequence = DOTween.Sequence().Append(RectTransform.DOSizeDelta(new Vector2(RectTransform.sizeDelta.x, TargetExpandYPos), MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ShowResourceAnimationLength));
        return sequence;
    }

    Sequence GetContractResourceContainerSequence()
    {
        Sequence sequence = DOTween.Sequence().Append(RectTransform.DOSizeDelta(new Vector2(RectTransform.sizeDelta.x, TargetContractYPos), MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ShowResourceAnimationLength));
        return sequence;
    }

    /// <summary>
    /// The colour change is wrapped in a callback, so it happens at its place in the outer sequence
    /// rather than when this method is called.
    /// </summary>
    Sequence GetHighlightBracketSequence()
    {
        Sequence sequence = DOTween.Sequence().AppendCallback(
            () =>
            {
                LeftBracket.color = HighlightedBracketColor;
                RightBracket.color = HighlightedBracketColor;
            });
        return sequence;
    }

    Sequence GetUnhighlightBracketSequence()
    {
        Sequence sequence = DOTween.Sequence().AppendCallback(
             () =>
             {
                 LeftBracket.color = BaseBracketColor;
                 RightBracket.color = BaseBracketColor;
             });
        return sequence;
    }

    /// <summary>
    /// Production marks the requirement by enabling an image, while stock toggles a separate
    /// object; in both cases the glow animator receives Open or Close.
    /// </summary>
    public void HighlightMissingRequirement(bool aHighlight, bool aIsProduction)
    {
        string aTrigger = (aHighlight ? "Open" : "Close");
        if (aIsProduction)
        {
            m_ProductionHighlightMissingReq.enabled = aHighlight;
        }
        else
        {
            m_ResourceMissingReq.SetActive(aHighlight);
        }

        MissingRequirementGlowAnimator.SetTrigger(aTrigger);
    }

    /// <summary>
    /// At most one of gain and loss is enabled: with aHighlight false both turn off, otherwise
    /// aIsNegative picks loss over gain. Only the row chosen by aIsProduction is touched.
    /// </summary>
    public void HighlightResource(bool aHighlight, bool aIsProduction, bool aIsNegative)
    {
        if (aIsProduction)
        {
            m_ProductionHighlightGain.enabled = !aIsNegative && aHighlight;
            m_ProductionHighlightLoss.enabled = aIsNegative && aHighlight;
        }
        else
        {
            m_HighlightGain.enabled = !aIsNegative && aHighlight;
            m_HighlightLoss.enabled = aIsNegative && aHighlight;
        }
    }

    /// <summary>
    /// Puts "+" before the value and turns on the production glow in its positive colour.
    /// </summary>
    public void ShowProductionChange(int value)
    {
        ProductionChangeContainer.gameObject.SetActive(true);
        ProductionChangequantity.text = "+" + value.ToString();
        SetProductionGlow(true);
    }

    public void HideProductionChange()
    {
        ProductionChangeContainer.gameObject.SetActive(false);
        SetProductionGlow(false);
    }

    /// <summary>
    /// Runs aCallback once the short sequence, including its post delay, has finished; a null
    /// callback is allowed.
    /// </summary>
    public void TriggerResourceQuantityChangeAnimation(bool aIsProduction, int aEndValue, int aIncreaseQuantity, Action aCallback)
    {
        GetResourceQuantityChangeSequenceShort(aIsProduction, aEndValue, aIncreaseQuantity).AppendCallback(() =>
        {
            aCallback?.Invoke();
        });
    }

    /// <summary>
    /// Lighter variant of the full sequence: no animator triggers, no sounds, and no wait between
    /// the effect and the value update. The production branch only plays particles, while the stock
    /// branch also pulses a glow and fills the amount text.
    /// </summary>
    public Sequence GetResourceQuantityChangeSequenceShort(bool aIsProduction, int aEndValue, int aIncreaseQuantity)
    {
        // The acting player is the owner of the action being handled, or the current player when
        // no action is in progress. Animations are skipped during a reload or when the settings
        // ask to skip for that player.
        bool isInHotSeatReload = (MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame);
        bool isOpponentMadeChange = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(MonoSingleton<GameManager>.Instance.Game.GetGameActionEventPlayer().CurrentlyHandledAction?.PlayerLocalID ?? MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId).IsOpponent();
        bool shouldSkipAnimations = isInHotSeatReload || LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponentMadeChange);

        // When skipping, postDelay stays 0, so the trailing interval adds no wait.
        float postDelay = 0f;
        if (!shouldSkipAnimations)
        {
            postDelay = MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ResourceQuantityChangePostDelay;
        }

        var sequence = DOTween.Sequence().AppendCallback(
            () =>
            {
                if (!shouldSkipAnimations)
                {
                    // A change of zero counts as a gain.
                    bool isMinus = (aIncreaseQuantity < 0);

                    if (aIsProduction)
                    {
                        ProdResourceParticleSystem.GetComponent<ParticleSystem>().Play();
                    }
                    else
                    {
                        ResourceParticleSystem.GetComponent<ParticleSystem>().Play();

                        if (isMinus)
                        {
                            LossGlowAnimator.SetTrigger("Pulse");
                        }
                        else
                        {
                            GainGlowAnimator.SetTrigger("Pulse");
                        }

                        m_TxtInventoryAnimAmount.text = aIncreaseQuantity.ToString();
                    }
                }
            })
            .AppendCallback(() =>
            {
                // The end value is written whether or not animations were skipped, so the
                // displayed number always ends correct.
                if (aIsProduction)
                {
                    SetProduction(aEndValue);
                }
                else
                {
                    SetValue(aEndValue);
                }
            })
            .AppendCallback(() =>
            {
                // A "+N" panel left open by ShowResourceWon is closed once the new value is shown.
                if (ResourceWonContainer.activeSelf)
                {
                    HideResourceWon();
                }
            })
            .AppendInterval(postDelay);

        return sequence;
    }

    /// <summary>
    /// Uses the same skip rule as the short variant, but adds animator triggers, sounds and two
    /// waits. The number changes particleDelay after the burst, and the won panel closes
    /// timeResourceWon after that. For delays of 0.5, 1 and 0.2 seconds, the sequence lasts 1.7
    /// seconds.
    /// </summary>
    public Sequence GetResourceQuantityChangeSequenceFull(bool aIsProduction, int aEndValue, int aIncreaseQuantity)
    {
        bool isInHotSeatReload = (MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame);
        bool isOpponentMadeChange = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(MonoSingleton<GameManager>.Instance.Game.GetGameActionEventPlayer().CurrentlyHandledAction?.PlayerLocalID ?? MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId).IsOpponent();
        bool shouldSkipAnimations = isInHotSeatReload || LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponentMadeChange);
        
        float particleDelay = 0f;
        float timeResourceWon = 0f;
        float postDelay = 0f;
        if (!shouldSkipAnimations)
        {
            particleDelay = MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ResourceParticleSystemDelay;
            timeResourceWon = MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.TimeResourceWonShown;
            postDelay = MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ResourceQuantityChangePostDelay;
        }

        var sequence = DOTween.Sequence().AppendCallback(
            () =>
            {
                if (!shouldSkipAnimations)
                {
                    bool isMinus = (aIncreaseQuantity < 0);

                    if (aIsProduction)
                    {
                        // For production, both the feedback text and the production animation text
                        // receive the signed change.
                        m_Txt_FeedbackQuantity.text = aIncreaseQuantity.ToString();
                        ProdResourceParticleSystem.GetComponent<ParticleSystem>().Play();

                        if (isMinus)
                        {
                            LossGlowAnimator.SetTrigger("Pulse");
                            m_ProductionAnimator.SetTrigger(m_LossAnimationTrigger);
                            AudioInterface.PlaySound("SFX_RESOURCE_PRODDECREASE");
                        }
                        else
                        {
                            GainGlowAnimator.SetTrigger("Pulse");
                            m_ProductionAnimator.SetTrigger(m_GainAnimationTrigger);
                            AudioInterface.PlaySound("SFX_RESOURCE_PRODINCREASE");
                        }

                        m_TxtProductionAnimAmount.text = aIncreaseQuantity.ToString();
                    }
                    else
                    {
                        ResourceParticleSystem.GetComponent<ParticleSystem>().Play();

                        if (isMinus)
                        {
                            LossGlowAnimator.SetTrigger("Pulse");
                            m_InventoryAnimator.SetTrigger(m_LossAnimationTrigger);
                            AudioInterface.PlaySound("SFX_RESOURCE_DECREASE");
                        }
                        else
                        {
                            GainGlowAnimator.SetTrigger("Pulse");
                            m_InventoryAnimator.SetTrigger(m_GainAnimationTrigger);
                            // Stock gains play a per-resource sound, whereas stock losses share
                            // one decrease sound.
                            PlayResourceGainSound();
                        }

                        m_TxtInventoryAnimAmount.text = aIncreaseQuantity.ToString();
                    }
                }
            })
            .AppendInterval(particleDelay)
            .AppendCallback(() =>
            {
                if (aIsProduction)
                {
                    SetProduction(aEndValue);
                }
                else
                {
                    SetValue(aEndValue);
                }
            })
            .AppendInterval(timeResourceWon)
            .AppendCallback(() =>
            {
                if (ResourceWonContainer.activeSelf)
                {
                    HideResourceWon();
                }
            })
            .AppendInterval(postDelay);

        return sequence;
    }

    /// <summary>
    /// Resource types without a case play nothing.
    /// </summary>
    void PlayResourceGainSound()
    {
        switch (ResourceType)
        {
            case EResourceType.MegaCredit:
                {
                    AudioInterface.PlaySound("SFX_RESOURCE_GAIN_MEGACREDIT");
                    break;
                }
            case EResourceType.Steel:
                {
                    AudioInterface.PlaySound("SFX_RESOURCE_GAIN_STEEL");
                    break;
                }
            case EResourceType.Titanium:
                {
                    AudioInterface.PlaySound("SFX_RESOURCE_GAIN_TITANIUM");
                    break;
                }
            case EResourceType.Plant:
                {
                    AudioInterface.PlaySound("SFX_RESOURCE_GAIN_PLANT");
                    break;
                }
            case EResourceType.Energy:
                {
                    AudioInterface.PlaySound("SFX_RESOURCE_GAIN_ENERGY");
                    break;
                }
            case EResourceType.Heat:
                {
                    AudioInterface.PlaySound("SFX_RESOURCE_GAIN_HEAT");
                    break;
                }
        }
    }

    /// <summary>
    /// Production-phase animation: particle burst, production indicator shown, new stock written, a
    /// hold for TimeResourceWonShown, then hide and post delay; it does not check the skip
    /// settings. With aWithRandomDelay, a random pause between 0 and the post delay (for 0.4,
    /// somewhere in 0 to 0.4 s) is put in front, so rows started together are staggered.
    /// </summary>
    public Sequence GetResourceProductionSequence(int aEndValue, bool aWithRandomDelay)
    {
        ScaledFloat postDelay = MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ResourceQuantityChangePostDelay;
        
        var sequence = DOTween.Sequence().AppendCallback(
            () =>
            {
                ResourceParticleSystem.GetComponent<ParticleSystem>().Play();
                ShowResourceProduction();
            })
            .AppendInterval(MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ResourceParticleSystemDelay)
            .AppendCallback(() => SetValue(aEndValue))
            .AppendInterval(MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.TimeResourceWonShown)
            .AppendCallback(() => HideResourceProduction())
            .AppendInterval(postDelay);

        if (aWithRandomDelay)
        {
            float randomDelay = MonoSingleton<GameManager>.Instance.Game.GetRandomGeneratorService().LocalRandom.NextInRange(0, postDelay);
            sequence.PrependInterval(randomDelay);
        }

        return sequence;
    }

    /// <summary>
    /// aEndValue is the bonus, not a total: it fills the rating label and is added to m_Quantity
    /// when the stock is written. m_Quantity is read when that callback runs, so stock 5 with bonus
    /// 3 becomes 8.
    /// </summary>
    public Sequence GetAddTerraformingRatingToResourceSequence(int aEndValue)
    {
        var sequence = DOTween.Sequence()
            .AppendCallback(
            () =>
            {
                ResourceParticleSystem.GetComponent<ParticleSystem>().Play();
                ShowAddTerraformingRatingToResource(aEndValue);
            })
            .AppendInterval(MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ResourceParticleSystemDelay)
            .AppendCallback(() => SetValue(aEndValue + m_Quantity))
            .AppendInterval(MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.TimeResourceWonShown)
            .AppendCallback(() => HideAddTerraformingRatingToResource());

        return sequence;
    }
    /// <summary>
    /// Counts the stock from its current value to aEndValue, taking
    /// ResourceTickerAnimationSecondsPerUnit per unit of difference (0.1 s per unit from 2 to 7
    /// gives 0.5 s); when skipping, the duration is 0. Flooring while rising and ceiling while
    /// falling keep the shown numbers from passing the target.
    /// </summary>
    public Sequence GetChangeResourceQuantityTickerSequence(int aEndValue)
    {
        // Captured at call time, so SetValue calls made by the running tween do not move the
        // start.
        var startValue = m_Quantity;
        var duration = 0f;

        bool isInHotSeatReload = (MonoSingleton<GameManager>.Instance.Game.GameFlow.IsReloadingGame);
        bool isOpponentMadeChange = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(MonoSingleton<GameManager>.Instance.Game.GetGameActionEventPlayer().CurrentlyHandledAction?.PlayerLocalID ?? MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId).IsOpponent();
        bool shouldSkipAnimations = isInHotSeatReload || LorvaTor.MonoSingleton<ApplicationManager>.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponentMadeChange);
        if (!shouldSkipAnimations)
        {
            duration = MonoSingleton<GameManager>.Instance.DataSet.HUDAnimationDataSet.ResourceTickerAnimationSecondsPerUnit * System.Math.Abs(aEndValue - startValue);
        }

        var sequence = DOTween.Sequence().Join(DOTween.To((quantity) => SetValue(startValue < aEndValue ? Mathf.FloorToInt(quantity) : Mathf.CeilToInt(quantity)), startValue, aEndValue, duration));

        return sequence;
    }
}
