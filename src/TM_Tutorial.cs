using LorvaTor.TutorialModule;
using UnityEngine;

/// <summary>
/// Custom tutorial.
/// </summary>
public class TM_Tutorial : Tutorial
{
    /// <summary>
    /// The index of the player associated with the human player.
    /// </summary>
    [HideInInspector]
    public int HumanPlayerId = 1;

    /// <summary>
    /// The time of the game.
    /// </summary>
    [HideInInspector]
    public int GameTime = 1800;

    /// <summary>
    /// The title localization.
    /// </summary>
    [HideInInspector]
    public string TitleLocalization = string.Empty;

    /// <summary>
    /// The tutorial game setup.
    /// </summary>
    [HideInInspector]
    public LocalGameSave TutorialGameSetup = new LocalGameSave();

    /// <summary>
    /// The setup data.
    /// </summary>
    [HideInInspector]
    public TutorialSetup Setup;

    /// <summary>
    /// The save data.
    /// </summary>
    [HideInInspector]
    public TextAsset Save;

    /// <summary>
    /// The custom setup data.
    /// </summary>
    [HideInInspector]
    public TM_CustomSetupData CustomSetupData;

    /// <summary>
    /// Gets the current step.
    /// </summary>
    public TM_TutorialStep CurrentTMStep
    {
        get
        {
            if (this.CurrentStep == null)
            {
                return null;
            }
            // Null when the current step is not a TM_TutorialStep.
            return this.CurrentStep as TM_TutorialStep;
        }
    }
}
