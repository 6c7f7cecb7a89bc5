/*
 * Sets up the game's global parameter displays from a data set: two bars, two counters and an
 * optional objective popup. The bars and the ocean counter get their limits before any value is
 * set, because SetLevel depends on the widgets and step count that the bar's Initialize caches.
 */
using LorvaTor;
using UnityEngine;

public class HUD_GlobalParameters : MonoBehaviour
{
    [Header("Generation Level")]
    public HUD_GlobalParameterCounter GenerationLevelCounter;

    [Header("Oxygen Level")]
    public HUD_GlobalParameterBar OxygenBar;

    [Header("Temperature Level")]
    public HUD_GlobalParameterBar TemperatureBar;

    [Header("Ocean Level")]
    public HUD_GlobalParameterCounterWithMaximum OceanTileCounter;
    
    [Header("Objective Info")]
    public HUD_ObjectivePopup ObjectivePopup;
    
    public void Initialize(TM_GameDataSet aGameDataSet)
    {
        TemperatureBar.Initialize(aGameDataSet.TemperatureData.MinValue, aGameDataSet.TemperatureData.MaxValue, aGameDataSet.TemperatureData.IncreaseMultiplier);
        OxygenBar.Initialize(aGameDataSet.OxygenData.MinValue, aGameDataSet.OxygenData.MaxValue, aGameDataSet.OxygenData.IncreaseMultiplier);
        OceanTileCounter.Initialize(aGameDataSet.OceanData.MaxValue);

        // Uses the delayed overload, so the generation text changes after the counter's pre-change
        // delay.
        GenerationLevelCounter.SetCounter(aGameDataSet.InitialGenerationLevel);
        // SetLevel is called without animation, so the bar jumps to the starting amount but still
        // finishes through the sequence's delays.
        TemperatureBar.SetLevel(aGameDataSet.TemperatureData.InitialAmount);
        OceanTileCounter.SetCounter(aGameDataSet.OceanData.InitialAmount);
        OxygenBar.SetLevel(aGameDataSet.OxygenData.InitialAmount);

        InitializeTooltips();
    }

    private void InitializeTooltips()
    {
        TooltipTrigger generationLevelTooltipTrigger = GenerationLevelCounter.GetComponent<TooltipTrigger>();
        if (generationLevelTooltipTrigger != null)
        {
            // The generation tooltip works only outside solo mode, while the objective popup is
            // shown only in solo mode.
            generationLevelTooltipTrigger.enabled = !GameManager.Instance.Game.GameInfo.IsSoloModeGame();
        }

        if (ObjectivePopup != null)
        {
            ObjectivePopup.gameObject.SetActive(GameManager.Instance.Game.GameInfo.IsSoloModeGame());
            // Expand by default
            ObjectivePopup.GetComponent<TorsaNix.UserInterface.ToggleButton>().IsOn = true;
        }
    }
}
