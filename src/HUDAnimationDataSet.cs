/*
 * Asset that holds the HUD's resource counter prefab and the timing values for its resource
 * animations: counter changes, energy-to-heat transfer, resources won and production. Every timing
 * is a ScaledFloat built from a default value and the same
 * ApplicationManager.FeedbackDurationScaler. The values given here are only the defaults for a new
 * asset; values serialized in an existing asset replace them.
 */
using UnityEngine;

public class HUDAnimationDataSet : ScriptableObject
{
    [Header("Prefab")]
    public GameObject ResourceCounterPrefab;

    [Header("Resource Counter Animation")]
    public ScaledFloat ResourceParticleSystemDelay = new ScaledFloat(0.4f, ApplicationManager.FeedbackDurationScaler);
    public ScaledFloat ResourceQuantityChangePostDelay = new ScaledFloat(0.5f, ApplicationManager.FeedbackDurationScaler);

    [Header("Energy to Heat Transfer Animation")]
    public ScaledFloat EnergyToHeatTransferPreDelay = new ScaledFloat(2, ApplicationManager.FeedbackDurationScaler);
    public ScaledFloat EnergyToHeatTransferPostDelay = new ScaledFloat(2, ApplicationManager.FeedbackDurationScaler);
    /// <summary>
    /// The name states a per-unit rate, unlike the fixed delays around it, so the total ticker time
    /// depends on how many units change.
    /// </summary>
    public ScaledFloat ResourceTickerAnimationSecondsPerUnit = new ScaledFloat(0.33f, ApplicationManager.FeedbackDurationScaler);

    [Header("Show Resource Won")]
    public ScaledFloat ShowResourceAnimationLength = new ScaledFloat(1f, ApplicationManager.FeedbackDurationScaler);
    public ScaledFloat TimeResourceWonShown = new ScaledFloat(1.5f, ApplicationManager.FeedbackDurationScaler);
    public ScaledFloat DelayBetweenResourceWonAnimation = new ScaledFloat(0.25f, ApplicationManager.FeedbackDurationScaler);

    [Header("Show Resource Production Animation")] 
    public ScaledFloat MaxRandomDelayBeforeProduction = new ScaledFloat(0.33f, ApplicationManager.FeedbackDurationScaler);
}
